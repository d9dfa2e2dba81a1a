namespace ScsSDK
{
    /// <summary>
    /// All values are public static fields, so changing one affects every client and request in the
    /// process.
    /// </summary>
    public class ScsSdkConfig
    {
        public ScsSdkConfig()
        {
        }

        /// <summary>
        /// api访问的基本url
        /// </summary>
        public static string BASE_URL = "https://api.schooladmin.example/service";
        /// <summary>
        /// 公钥
        /// </summary>
        public static string PUBLIC_KEY = @"YOUR_PUBLIC_KEY";
        /// <summary>
        /// 私钥
        /// </summary>
        public static string PRIVATE_KEY = @"YOUR_PRIVATE_KEY";
        /// <summary>
        /// 公司代码
        /// </summary>
        public static string CP_CODE = "YOUR_CP_CODE";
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
