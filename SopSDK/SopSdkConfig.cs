namespace SopSDK
{
	/// <summary>
	/// Like ScsSdkConfig, public static fields shared by every client and request in the process.
	/// </summary>
	public class SopSdkConfig
	{
		/// <summary>
		/// api访问的基本url
		/// </summary>
		public static string BASE_URL = "https://api.openplatform.example/sop";
		/// <summary>
		/// 字符集编码
		/// </summary>
		public static string CHARSET = "utf-8";
		/// <summary>
		/// 签名算法
		/// </summary>
		public static string SIGN_TYPE = "RSA2";
		/// <summary>
		/// sdk版本号
		/// </summary>
		public static string SDK_VERSION = "1.0";
	}
}
