/*
 * Calls /message/content/recall with ContentID as the only business field, serialized into
 * biz_content.
 */
using System.Collections.Generic;
using SopSDK.Response;
using ScsSDK.Utils;

namespace SopSDK.Request
{
	/// <summary>
	/// 通用消息内容撤回
	/// </summary>
	public class MessageContentRecallRequest : SopRequest<MessageContentRecallResponse>
	{
		/// <summary>
		/// 消息ID
		/// </summary>
		private string content_id;
		
		public MessageContentRecallRequest()
		{
			Method = "/message/content/recall";
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public string ContentID
		{
      		get { return content_id; }
      		set { content_id = value; }
    	}

		public override IDictionary<string, string> GetParameters()
		{
			// As in the other requests, a preset BizContent is sent unchanged and the dictionary
			// is built only once.
			if(string.IsNullOrEmpty(BizContent))
			{
				IDictionary<string, string> dicBiz = new Dictionary<string, string>();
				dicBiz.Add("content_id", ContentID);
				BizContent = Json.ToJson(dicBiz);
			}
			return GetBaseParameters();
		}
	}
}
