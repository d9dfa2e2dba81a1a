/*
 * Holds the result of an image upload, copying image_url from the BizResult JSON into ImageUrl
 * when BuildBizResult runs.
 */
using System;
using ScsSDK.Utils;
using SopSDK.BizContent;
using Newtonsoft.Json.Linq;

namespace SopSDK.Response
{
	/// <summary>
	/// 通用图片上传响应
	/// </summary>
	[Serializable]
	public class CommonImageUploadResponse : SopResponse
	{
        /// <summary>
        /// 图片地址
        /// </summary>
		private string image_url;

		/// <summary>
		/// 图片地址
		/// </summary>
		public string ImageUrl
		{
			get { return image_url; }
			set { image_url = value; }
		}

        public override void BuildBizResult()
        {
            JObject jsonObj = Json.ToJObject(BizResult);
			// image_url must be present in BizResult, since GetValue yields null for a missing
			// key.
			ImageUrl = jsonObj.GetValue("image_url").ToString();
        }
	}
}
