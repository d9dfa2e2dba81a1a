/*
 * Parses the BizResult JSON of a message-content creation and exposes its content_id as ContentID.
 * BuildBizResult expects that key to be present.
 */
using System;
using ScsSDK.Utils;
using Newtonsoft.Json.Linq;

namespace SopSDK.Response
{
	/// <summary>
	/// 通用消息内容创建响应
	/// </summary>
	[Serializable]
	public class MessageContentCreateResponse : SopResponse
	{
        /// <summary>
        /// 消息ID
        /// </summary>
		private string content_id;

		/// <summary>
		/// 消息ID
		/// </summary>
		public string ContentID
		{
			get { return content_id; }
			set { content_id = value; }
		}

        public override void BuildBizResult()
        {
            JObject jsonObj = Json.ToJObject(BizResult);
			ContentID = jsonObj.GetValue("content_id").ToString();
        }
	}
}
