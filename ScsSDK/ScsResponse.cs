/*
 * Base for every reply. Json.ToObject fills the private fields straight from the matching keys of
 * the response JSON, and ScsClient then stores the raw text in body. Each subclass turns the
 * biz_result string into typed properties in BuildBizResult. The raw text is kept so the server
 * signature can be checked over the whole reply.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ScsSDK.Utils;

namespace ScsSDK
{
    [Serializable]
    public abstract class ScsResponse
    {
        [JsonProperty]
        private string sign_type;

        [JsonProperty]
        private string charset;

        [JsonProperty]
        private string version;

        [JsonProperty]
        private string code;

        [JsonProperty]
        private string msg;

        [JsonProperty]
        private string sub_code;

        [JsonProperty]
        private string sub_msg;

        [JsonProperty]
        private string biz_result;

        [JsonProperty]
        private string sign;

        /// <summary>
        /// ScsClient sets this after deserializing, so it holds the exact text the reply was parsed
        /// from.
        /// </summary>
        internal string body;

        protected string SignType
        {
            get { return sign_type; }
            set { sign_type = value; }
        }

        protected string Charset
        {
            get { return charset; }
            set { charset = value; }
        }

        protected string Version
        {
            get { return version; }
            set { version = value; }
        }

        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        public string Msg
        {
            get { return msg; }
            set { msg = value; }
        }

        public string SubCode
        {
            get { return sub_code; }
            set { sub_code = value; }
        }

        public string SubMsg
        {
            get { return sub_msg; }
            set { sub_msg = value; }
        }

       
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }

        public string BizResult
        {
            get { return biz_result; }
            set { biz_result = value; }
        }

        public string Body
        {
            get { return body; }
            set { body = value; }
        }

        /// <summary>
        /// 是否已错误
        /// </summary>
        public bool IsError
        {
            get
            {
                // Only sub_code decides, so a reply with a code but an empty sub_code counts as
                // success.
                return !string.IsNullOrEmpty(this.SubCode);
            }
        }

        public bool checkResponseSign(string publicKeyPem, bool isKeyFromFile)
        {
            // The whole raw body is read as a flat string map and handed to RSACheck with the
            // algorithm fixed to RSA2. If body was never set, the map is null.
            var dict = Json.ToObject<IDictionary<string, string>>(body);
            
            return Rsa2Util.RSACheck(dict, publicKeyPem, "utf-8", "RSA2", isKeyFromFile);
        }

        public abstract void BuildBizResult();
    }
}
