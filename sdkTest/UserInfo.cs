/*
 * Holds one shared set of login credentials and performs a two-step login against a remote
 * service. Callers set Account, Pwd and CosNum on the instance from getInstance, then call login.
 * login looks up a base URL for CosNum, posts the credentials to it, and on success stores the
 * returned UserName on that same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Security.Cryptography.X509Certificates;
using ScsSDK.Utils;
using Newtonsoft.Json.Linq;

namespace sdkTest
{
    class UserInfo
    {
        /// <summary>
        /// The single shared instance, created lazily on the first getInstance call.
        /// </summary>
        private static UserInfo info = null;
        private string account;
        private string pwd;
        private string cosNum;
        private string userName;

        /// <summary>
        /// Private, so instances come only from getInstance.
        /// </summary>
        private UserInfo()
        {     
        }

        /// <summary>
        /// Returns the same object on every call after the first, so values set through its
        /// properties are seen by every later caller.
        /// </summary>
        public static UserInfo getInstance()
        {
            if (info == null)
                info = new UserInfo();
            return info;
        }

        public string Account{
            get { return account; }
            set { account = value; }
        }

        public string Pwd
        {
            get { return pwd; }
            set { pwd = value; }
        }

        public string CosNum
        {
            get { return cosNum; }
            set { cosNum = value; }
        }

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        

        /// <summary>
        /// Returns true only when the login reply has ret equal to "1". Otherwise msg carries the
        /// server's msg text or, on any exception, a fixed message followed by the exception text.
        /// </summary>
        public bool login(out string msg)
        {
            bool result = false;
            msg = string.Empty;

            IDictionary<string, string> parameters = new Dictionary<string, string>();
            // All three values must be set beforehand; null values are added as they are.
            parameters.Add("userName", Account);
            parameters.Add("passWord", Pwd);
            parameters.Add("cosNum", CosNum);

            string cosPreUrl = string.Empty;
            WebUtils webUtils = new WebUtils();
            try
            {
                string cosAddressRsp = webUtils.DoGet("http://cos-center.example/CosCenter.aspx?method=getCosByCosNum&cosNum=" + CosNum, null, "utf-8");
                JObject jo = Json.ToJObject(cosAddressRsp);
                // F_CosUrl from the lookup reply is the base of the login URL; a missing key makes
                // ToString throw, which lands in the catch below.
                cosPreUrl = jo.GetValue("F_CosUrl").ToString();
                // Relay hosts need a per-number folder: with CosNum "123", "COS123/" is appended
                // to the base.
                if (cosPreUrl.Contains("cos-relay.example"))
                {
                    cosPreUrl += "COS" + CosNum + "/";
                }

                string loginRsp = webUtils.DoPost(cosPreUrl + "m_IntegratedMenu/CosApp.aspx?cosNum=" + CosNum + "&method=loginJP", parameters, "utf-8");
                JObject returnJo = Json.ToJObject(loginRsp);
                string retType = returnJo.GetValue("ret").ToString();
                if (retType == "1")
                {
                    UserName = returnJo.GetValue("userName").ToString();
                    result = true;
                }
                else
                {
                    msg = returnJo.GetValue("msg").ToString();
                }
            }
            catch (Exception e)
            {
                // Any failure in either request or in reading either reply ends here, and UserName
                // is left unchanged.
                msg = "ログインできません！ \r\n アカウント、パスワード及び學校番号をもう一度確認してください。\r\n " + e.Message;
                return false;
            }
          

            return result;
        }

    }


}
