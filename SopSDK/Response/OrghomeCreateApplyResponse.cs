/*
 * Holds the application-set number from a creation reply, copied from orghome_no in BizResult by
 * BuildBizResult.
 */
using System;
using ScsSDK.Utils;
using SopSDK.BizContent;
using Newtonsoft.Json.Linq;

namespace SopSDK.Response
{
	/// <summary>
	/// 应用集创建申请响应
	/// </summary>
	[Serializable]
	public class OrghomeCreateApplyResponse : SopResponse
	{
        /// <summary>
        /// 应用集编号
        /// </summary>
		private string orghome_no;

		/// <summary>
		/// 应用集编号
		/// </summary>
		public string OrghomeNo
		{
			get { return orghome_no; }
			set { orghome_no = value; }
		}

        public override void BuildBizResult()
        {
            JObject jsonObj = Json.ToJObject(BizResult);
			// The key must be present, because GetValue returns null for a missing one.
			OrghomeNo = jsonObj.GetValue("orghome_no").ToString();
        }
	}
}
