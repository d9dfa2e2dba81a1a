/*
 * Sends a template message through /template/message/send. GetParameters flattens the template ID,
 * title, remark, send time, target user and link into a JSON biz_content, and nests the item
 * values under paramValues as a second JSON string.
 */
using System;
using System.Collections.Generic;
using SopSDK.Response;
using ScsSDK.Utils;

namespace SopSDK.Request
{
	/// <summary>
	/// 模板消息发送
	/// </summary>
	public class MessageSingleSendRequest : SopRequest<MessageSingleSendResponse>
	{
		/// <summary>
		/// 模板ID
		/// </summary>
		private string template_id;

		/// <summary>
		/// 标题
		/// </summary>
		private string firstValue;

		/// <summary>
		/// 备注
		/// </summary>
		private string remarkValue;

		/// <summary>
		/// 消息项内容
		/// </summary>
		private List<String> valueList;

		/// <summary>
		/// 发送时间
		/// </summary>
		private DateTime send_time;

		/// <summary>
		/// 目标客户号，与用户证件号二选1
		/// </summary>
		private string to_user_id;

		/// <summary>
		/// 消息跳转链接
		/// </summary>
		private string link_url;
		
		public MessageSingleSendRequest()
		{
			Method = "/template/message/send";
		}

		/// <summary>
		/// 模板ID
		/// </summary>
		public string TemplateID
		{
      		get { return template_id; }
      		set { template_id = value; }
    	}

		/// <summary>
		/// 标题
		/// </summary>
		public string FirstValue
		{
      		get { return firstValue; }
      		set { firstValue = value; }
    	}

		/// <summary>
		/// 备注
		/// </summary>
		public string RemarkValue
		{
      		get { return remarkValue; }
      		set { remarkValue = value; }
    	}

		/// <summary>
		/// 消息项内容
		/// </summary>
		public List<String> ValueList
		{
      		// Creates the list on first read. Callers can therefore Add to ValueList directly, and
      		// GetParameters never iterates null, even after the setter was given null.
      		get {
				if(valueList == null)
				{
					valueList = new List<String>();
				}
				return valueList; 
			}
      		set { valueList = value; }
    	}

		/// <summary>
		/// 发送时间
		/// </summary>
		public DateTime SendTime
		{
      		get { return send_time; }
      		set { send_time = value; }
    	}

		/// <summary>
		/// 目标客户号，与用户证件号二选1
		/// </summary>
		public string ToUserID
		{
      		get { return to_user_id; }
      		set { to_user_id = value; }
    	}

		/// <summary>
		/// 消息跳转链接
		/// </summary>
		public string LinkUrl
		{
      		get { return link_url; }
      		set { link_url = value; }
    	}

		public override IDictionary<string, string> GetParameters()
		{
			// Only runs while BizContent is empty, so a preset payload is sent as is and later
			// property changes are ignored.
			if(string.IsNullOrEmpty(BizContent))
			{
				IDictionary<string, string> dicBiz = new Dictionary<string, string>();
				dicBiz.Add("template_id", TemplateID);
				dicBiz.Add("firstValue", FirstValue);
				dicBiz.Add("remarkValue", RemarkValue);
				dicBiz.Add("send_time", SendTime.ToString("yyyy-MM-dd HH:mm:ss"));
				dicBiz.Add("to_user_id", ToUserID);
				dicBiz.Add("link_url", LinkUrl);
				IDictionary<string, string> dicvalues = new Dictionary<string, string>();
				// Keys are numbered from 1 in list order, so ["a", "b"] becomes
				// {"value1":"a","value2":"b"}. An empty list gives an empty object.
				int num = 1;
				foreach(string value in ValueList)
				{
					dicvalues.Add("value"+(num++), value);
				}
				// paramValues is serialized on its own first. In biz_content it therefore appears
				// as a string holding escaped JSON, not as a nested object.
				dicBiz.Add("paramValues", Json.ToJson(dicvalues));
				BizContent = Json.ToJson(dicBiz);
			}
			return GetBaseParameters();
		}
	}
}
