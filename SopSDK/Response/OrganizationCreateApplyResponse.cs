/*
 * Reads the org_no value out of the BizResult JSON into OrgNo when BuildBizResult runs. The key
 * must be present, as GetValue returns null for a missing one.
 */
using System;
using ScsSDK.Utils;
using SopSDK.BizContent;
using Newtonsoft.Json.Linq;

namespace SopSDK.Response
{
	/// <summary>
	/// 机构申请信息录入响应
	/// </summary>
	[Serializable]
	public class OrganizationCreateApplyResponse : SopResponse
	{
        /// <summary>
        /// 机构编号
        /// </summary>
		private string org_no;

		/// <summary>
		/// 机构编号
		/// </summary>
		public string OrgNo
		{
			get { return org_no; }
			set { org_no = value; }
		}

        public override void BuildBizResult()
        {
            JObject jsonObj = Json.ToJObject(BizResult);
			OrgNo = jsonObj.GetValue("org_no").ToString();
        }
	}
}
