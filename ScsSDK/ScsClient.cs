/*
 * Sends any ScsRequest and returns its typed reply. The request's string parameters are signed
 * with the client's private key, and the signature is added as the sign parameter. The map, plus
 * any file parts, is posted to BASE_URL followed by the request's Method. The reply body is
 * deserialized into the response type, which then parses its own business result.
 */
using System.Collections.Generic;
using ScsSDK.Utils;

namespace ScsSDK
{
    public class ScsClient : IScsClient
    {
        private string privateKeyPem;

        private WebUtils webUtils;

        private bool keyFromFile = false;

        public ScsClient()
        {   
            this.privateKeyPem = ScsSdkConfig.PRIVATE_KEY;
            this.keyFromFile = false;
            webUtils = new WebUtils();
        }

        public ScsClient(string privateKeyPem, bool isKeyFromFile)
        {
            this.privateKeyPem = privateKeyPem;
            this.keyFromFile = isKeyFromFile;
            webUtils = new WebUtils();
        }

        public T Execute<T>(ScsRequest<T> request) where T : ScsResponse
        {
            IDictionary<string, string> parameters = request.GetParameters();
            // Only the string parameters are signed and file parts are left out. GetParameters
            // must run first because it fills BizContent, which is part of what gets signed.
            string sign = Rsa2Util.RSASign(parameters, this.privateKeyPem, "utf-8", this.keyFromFile, ScsSdkConfig.SIGN_TYPE);
            parameters.Add("sign", sign);
            var fileParameters = request.GetFileParameters();
            var serverUrl = ScsSdkConfig.BASE_URL + request.Method;
            string body = null;
            if (fileParameters != null)
            {
                body = this.webUtils.DoPost(serverUrl, parameters, fileParameters, ScsSdkConfig.CHARSET);
            }
            else
            {
                body = this.webUtils.DoPost(serverUrl, parameters, ScsSdkConfig.CHARSET);
            }
            
            T rsp = default(T);
            // An empty body yields a null response. BuildBizResult is skipped when the reply
            // carries no biz_result, so typed fields stay unset.
            if (!string.IsNullOrEmpty(body))
            {
                rsp = Json.ToObject<T>(body);
                rsp.body = body;
                if (!string.IsNullOrEmpty(rsp.BizResult))
                {
                    rsp.BuildBizResult();
                }
            }

            return rsp;
        }
    }
}
