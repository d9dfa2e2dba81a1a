/*
 * Base class for every response. The JsonProperty attributes let Newtonsoft fill the private
 * envelope fields (code, msg, sub_code, sub_msg, biz_result, sign and the rest) when a reply is
 * deserialized into a subclass. BuildBizResult then parses BizResult into that subclass's typed
 * properties. Body holds the message body, which checkResponseSign parses again to verify the
 * signature.
 */
using System;
using ScsSDK.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace SopSDK
{
    /// <summary>
    /// 开放平台所有Response接口都需要继承该类
    /// </summary>
    [Serializable] //可序列化
    public abstract class SopResponse
    {
        /// <summary>
        /// JsonProperty on a private field makes Json.NET read and write it despite its visibility.
        /// </summary>
        [JsonProperty]
        private String sign_type;
        [JsonProperty]
        private String charset;
        [JsonProperty]
        private String version;
        [JsonProperty]
        private String code;
        [JsonProperty]
        private String msg;
        [JsonProperty]
        private String sub_code;
        [JsonProperty]
        private String sub_msg;
        [JsonProperty]
        private String biz_result;
        [JsonProperty]
        private String sign;
        /// <summary>
        /// body is internal and has no JsonProperty attribute. checkResponseSign reads it, so it
        /// must hold the full reply before that call.
        /// </summary>
        internal String body;

		protected String SignType
		{
			get
			{
				return this.sign_type;
			}
			set
			{
				this.sign_type = value;
			}
		}

		protected String Charset
		{
			get
			{
				return this.charset;
			}
			set
			{
				this.charset = value;
			}
		}

		protected String Version
		{
			get
			{
				return this.version;
			}
			set
			{
				this.version = value;
			}
		}

        public string Code
        {
            get
            {
                return this.code;
            }
            set
            {
                this.code = value;
            }
        }

        public string Msg
        {
            get
            {
                return this.msg;
            }
            set
            {
                this.msg = value;
            }
        }

        public string SubCode
        {
            get
            {
                return this.sub_code;
            }
            set
            {
                this.sub_code = value;
            }
        }

        public string SubMsg
        {
            get
            {
                return this.sub_msg;
            }
            set
            {
                this.sub_msg = value;
            }
        }

        public string Sign
        {
            get
            {
                return this.sign;
            }
            set
            {
                this.sign = value;
            }
        }

        public string BizResult
        {
            get
            {
                return this.biz_result;
            }
            set
            {
                this.biz_result = value;
            }
        }

        /// <summary>
        /// 报文主体
        /// </summary>
        public string Body
        {
            get
            {
                return this.body;
            }
            set
            {
                this.body = value;
            }
        }

        public bool IsError
        {
            get
            {
                // Only SubCode decides the error state. A response with a non-empty Code but an
                // empty SubCode counts as success here.
                return !String.IsNullOrEmpty(SubCode);
            }
        }
        
        /// <summary>
        /// 验证请求的签名正确性
        /// </summary>
        /// <param name="publicKeyPem"></param>
        /// <param name="isKeyFromFile"></param>
        /// <returns></returns>
        public bool checkResponseSign(string publicKeyPem,bool isKeyFromFile)
        {
            // The whole body is reparsed into a string-to-string map of its top-level fields. That
            // map goes to Rsa2Util.RSACheck with the key, charset utf-8 and sign type RSA2, and
            // the result is returned as is.
            IDictionary<string,string> signDictionary=Json.ToObject<IDictionary<string,string>>(body);
            return Rsa2Util.RSACheck(signDictionary,publicKeyPem,"utf-8","RSA2",isKeyFromFile);
        }

        /// <summary>
        /// Subclasses parse BizResult here into their own properties. Those with no business fields
        /// implement it as an empty method.
        /// </summary>
        public abstract void BuildBizResult();
    }
}
