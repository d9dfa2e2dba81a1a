using System.Collections.Generic;
using ScsSDK.Utils;

namespace SopSDK
{
	/// <summary>
	/// Signs, posts and parses SopSDK requests with one private key per client, as ScsClient does.
	/// </summary>
	public class SopClient
	{
		private string privateKeyPem;

		private bool keyFromFile;

		private WebUtils webUtils = new WebUtils();

		public SopClient(string privateKeyPem, bool isKeyFromFile)
		{
			this.privateKeyPem = privateKeyPem;
			this.keyFromFile = isKeyFromFile;
		}

		public T Execute<T>(SopRequest<T> request) where T : SopResponse
		{
			IDictionary<string, string> parameters = request.GetParameters();
			// The sign covers the parameters before it is added to them.
			string sign = Rsa2Util.RSASign(parameters, this.privateKeyPem, SopSdkConfig.CHARSET, this.keyFromFile, SopSdkConfig.SIGN_TYPE);
			parameters.Add("sign", sign);
			var fileParameters = request.GetFileParameters();
			var serverUrl = SopSdkConfig.BASE_URL + request.Method;
			string body = fileParameters != null
				? this.webUtils.DoPost(serverUrl, parameters, fileParameters, SopSdkConfig.CHARSET)
				: this.webUtils.DoPost(serverUrl, parameters, SopSdkConfig.CHARSET);

			T rsp = default(T);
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
