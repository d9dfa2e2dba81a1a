/*
 * Holds the result of a file upload. BuildBizResult parses the BizResult JSON and copies its
 * attr_no and attr_url values into AttrNo and AttrUrl.
 */
using System;
using ScsSDK.Utils;
using SopSDK.BizContent;
using Newtonsoft.Json.Linq;

namespace SopSDK.Response
{
	/// <summary>
	/// 通用文件上传(资源库)响应
	/// </summary>
	[Serializable]
	public class CommonFileUploadResponse : SopResponse
	{
        /// <summary>
        /// 素材编号
        /// </summary>
		private string attr_no;

		/// <summary>
		/// 素材网址
		/// </summary>
		private string attr_url;

		/// <summary>
		/// 素材编号
		/// </summary>
		public string AttrNo
		{
			get { return attr_no; }
			set { attr_no = value; }
		}

		/// <summary>
		/// 素材网址
		/// </summary>
		public string AttrUrl
		{
			get { return attr_url; }
			set { attr_url = value; }
		}

        public override void BuildBizResult()
        {
            // Expects BizResult to be a JSON object containing both attr_no and attr_url.
            // JObject.GetValue returns null for a missing key, and the ToString call that follows
            // needs a value.
            JObject jsonObj = Json.ToJObject(BizResult);
			AttrNo = jsonObj.GetValue("attr_no").ToString();
			AttrUrl = jsonObj.GetValue("attr_url").ToString();
        }
	}
}
