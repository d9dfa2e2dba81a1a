/*
 * Base for every request type. It holds the common parameters each call sends, falling back to
 * ScsSdkConfig values when a field is unset, plus the business content as a JSON string.
 * Subclasses set Method in their constructor, build BizContent in GetParameters and then return
 * GetBaseParameters. Upload requests also override GetFileParameters. The type argument only ties
 * a request to its response type for ScsClient.Execute.
 */
using System;
using System.Collections.Generic;
using ScsSDK.Utils;

namespace ScsSDK
{
    public abstract class ScsRequest<T>
    {
        private string sign_type;
        private string charset;
        private string timestamp;
        private string cp_code;
        private string method;
        private string biz_content;
        protected string SignType
        {
            get
            {
                return string.IsNullOrEmpty(sign_type) ? ScsSdkConfig.SIGN_TYPE : sign_type;
            }
            set
            {
                sign_type = value;
            }
        }

        protected string Charset
        {
            get
            {
                return string.IsNullOrEmpty(charset) ? ScsSdkConfig.CHARSET : charset;
            }
            set
            {
                charset = value;
            }
        }

        protected string Timestamp
        {
            get
            {
                // With no explicit value, each read yields the current local time, so every
                // GetBaseParameters call stamps the moment it runs.
                return string.IsNullOrEmpty(timestamp) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : timestamp;
            }
            set
            {
                timestamp = value;
            }
        }

        public string CpNo
        {
            get { return string.IsNullOrEmpty(cp_code) ? ScsSdkConfig.CP_CODE : cp_code; }
            set { cp_code = value; }
        }

        /// <summary>
        /// Internal, so callers outside the SDK cannot change the endpoint path that Execute
        /// appends to BASE_URL.
        /// </summary>
        internal string Method
        {
            get { return method; }
            set { method = value; }
        }

        /// <summary>
        /// 业务请求参数的集合，用于拼装生成请求字符串的json格式数据
        /// </summary>
        public string BizContent
        {
            get { return biz_content; }
            set { biz_content = value; }
        }

        /// <summary>
        /// 获取基础请求参数的集合
        /// </summary>
        /// <returns></returns>
        internal IDictionary<string, string> GetBaseParameters()
        {
            // A new map is built on each call, so ScsClient can add sign without touching an
            // earlier result. BizContent must be set beforehand or null is sent.
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("sign_type", SignType);
            parameters.Add("charset", Charset);
            parameters.Add("timestamp", Timestamp);
            parameters.Add("cp_code", CpNo);
            parameters.Add("biz_content", BizContent);
            return parameters;
        }

        /// <summary>
        /// 获取文件上传请求的参数集合
        /// </summary>
        /// <returns></returns>
        public virtual IDictionary<string, FileItem> GetFileParameters()
        {
            return null;
        }

        /// <summary>
        /// 获取请求参数的集合
        /// </summary>
        /// <returns></returns>
        public abstract IDictionary<string, string> GetParameters();
    }
}
