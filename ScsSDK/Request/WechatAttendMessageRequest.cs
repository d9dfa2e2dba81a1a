/*
 * Builds the request for the attendance message endpoint. The child name, attendance time, mobile
 * number and cos_no go as JSON in the business content, and the reply carries no business fields.
 * Text fields start empty and the time defaults to the local time when the request is created.
 */
using System;
using System.Collections.Generic;
using ScsSDK.Response;
using ScsSDK.Utils;

namespace ScsSDK.Request
{
    public class WechatAttendMessageRequest : ScsRequest<WechatAttendMessageResponse>
    {
        private string chlidName = string.Empty;
        private DateTime attendTime = DateTime.Now;
        private string to_mobile = string.Empty;
        private string cos_no = string.Empty;

        public WechatAttendMessageRequest()
        {
            this.Method = "/wechat/message/attend";
        }

        public string ChlidName
        {
            get { return chlidName; }
            set { chlidName = value; }
        }

        public DateTime AttendTime
        {
            get { return attendTime; }
            set { attendTime = value; }
        }

        public string Mobile
        {
            get { return to_mobile; }
            set { to_mobile = value; }
        }

        public string CosNo
        {
            get { return cos_no; }
            set { cos_no = value; }
        }

        /// <summary>
        /// 获取请求参数的集合
        /// </summary>
        /// <returns></returns>
        public override IDictionary<string, string> GetParameters()
        {
            // Built only while BizContent is empty, so caller-set content or an earlier call's
            // result is sent as is.
            if (string.IsNullOrEmpty(BizContent))
            {
                IDictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("chlidName", ChlidName);
                // Formatted here because the value enters a string map and so bypasses the JSON
                // date converter. The pattern gives a 24-hour local time with no zone.
                parameters.Add("attendTime", AttendTime.ToString("yyyy-MM-dd HH:mm:ss"));
                parameters.Add("to_mobile", Mobile);
                parameters.Add("cos_no", CosNo);
                BizContent = parameters.ToJson();
            }
            return GetBaseParameters();
        }
    }
}
