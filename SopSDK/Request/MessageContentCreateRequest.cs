/*
 * Creates message content via /message/content/create by packing the title, image URL, link URL
 * and send time into a JSON biz_content string before the base signing fields are added.
 */
using System;
using System.Collections.Generic;
using SopSDK.Response;
using ScsSDK.Utils;

namespace SopSDK.Request
{
	/// <summary>
	/// 通用消息内容创建
	/// </summary>
	public class MessageContentCreateRequest : SopRequest<MessageContentCreateResponse>
	{
		/// <summary>
		/// 标题文字，最长16个汉字
		/// </summary>
		private string title_text;

		/// <summary>
		/// 消息图片
		/// </summary>
		private string message_image_url;

		/// <summary>
		/// 链接URL
		/// </summary>
		private string link_url;

		/// <summary>
		/// 发送时间
		/// </summary>
		private DateTime send_time;
		
		public MessageContentCreateRequest()
		{
			Method = "/message/content/create";
		}

		/// <summary>
		/// 标题文字，最长16个汉字
		/// </summary>
		public string TitleText
		{
      		get { return title_text; }
      		set { title_text = value; }
    	}

		/// <summary>
		/// 消息图片
		/// </summary>
		public string MessageImageUrl
		{
      		get { return message_image_url; }
      		set { message_image_url = value; }
    	}

		/// <summary>
		/// 链接URL
		/// </summary>
		public string LinkUrl
		{
      		get { return link_url; }
      		set { link_url = value; }
    	}

		/// <summary>
		/// 发送时间
		/// </summary>
		public DateTime SendTime
		{
      		get { return send_time; }
      		set { send_time = value; }
    	}

		public override IDictionary<string, string> GetParameters()
		{
			// This is skipped when BizContent is already set, so properties assigned after the
			// first call, or a preset payload, decide what is sent.
			if(string.IsNullOrEmpty(BizContent))
			{
				IDictionary<string, string> dicBiz = new Dictionary<string, string>();
				dicBiz.Add("title_text", title_text);
				dicBiz.Add("message_image_url", message_image_url);
				dicBiz.Add("link_url", link_url);
				// SendTime is formatted with a 24-hour clock, so 3:05 pm becomes 15:05:00 in the
				// time part. An unset SendTime is DateTime.MinValue and is sent formatted the same
				// way.
				dicBiz.Add("send_time", SendTime.ToString("yyyy-MM-dd HH:mm:ss"));
				BizContent = Json.ToJson(dicBiz);
			}
			return GetBaseParameters();
		}
	}
}
