/*
 * Response whose BuildBizResult parses the BizResult JSON and copies its favorite_count value, as
 * text, into FavoriteCount.
 */
using System;
using ScsSDK.Utils;
using Newtonsoft.Json.Linq;

namespace SopSDK.Response
{
	/// <summary>
	/// 应用集收藏数响应
	/// </summary>
	[Serializable]
	public class OrghomeFavoriteCountResponse : SopResponse
	{
        /// <summary>
        /// 收藏数
        /// </summary>
		private string favorite_count;

		/// <summary>
		/// 收藏数
		/// </summary>
		public string FavoriteCount
		{
			get { return favorite_count; }
			set { favorite_count = value; }
		}

        public override void BuildBizResult()
        {
            JObject jsonObj = Json.ToJObject(BizResult);
			// GetValue gives null when favorite_count is absent, and the ToString call then
			// throws.
			FavoriteCount = jsonObj.GetValue("favorite_count").ToString();
        }
	}
}
