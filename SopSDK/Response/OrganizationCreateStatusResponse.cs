/*
 * Exposes the status code and reason text of an organization-creation status reply. BuildBizResult
 * parses both as strings from BizResult.
 */
using System;
using ScsSDK.Utils;
using SopSDK.BizContent;
using Newtonsoft.Json.Linq;

namespace SopSDK.Response
{
	/// <summary>
	///  机构创建状态响应
	/// </summary>
	[Serializable]
	public class OrganizationCreateStatusResponse : SopResponse
	{
        /// <summary>
        /// 状态码
        /// </summary>
		private string status_code;

        /// <summary>
        /// 原因
        /// </summary>
		private string reason_text;

		/// <summary>
		/// 状态码
		/// </summary>
		public string StatusCode
		{
			get { return status_code; }
			set { status_code = value; }
		}

		/// <summary>
		/// 原因
		/// </summary>
		public string ReasonText
		{
			get { return reason_text; }
			set { reason_text = value; }
		}

        public override void BuildBizResult()
        {
            JObject jsonObj = Json.ToJObject(BizResult);
			// Both keys are read unconditionally, so BizResult must contain reason_text as well as
			// status_code.
			StatusCode = jsonObj.GetValue("status_code").ToString();
			ReasonText = jsonObj.GetValue("reason_text").ToString();
        }
	}
}
