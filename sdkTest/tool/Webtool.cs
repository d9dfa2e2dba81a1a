/*
 * Uploads one file with a secret key to a fixed upload endpoint and turns the JSON reply into a
 * FileUploadRsp. callUpload posts a multipart request and deserializes the reply text. When the
 * reply code is "200", it calls BuildBizResult to copy the file URL out of the nested result
 * object.
 */
using SopSDK.Response;
using ScsSDK.Utils;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;



namespace sdkTest.tool
{
    /// <summary>
    /// Reply model; JsonProperty on the private fields lets Json.ToObject fill them directly, and
    /// the properties expose them.
    /// </summary>
    public class FileUploadRsp
    {
        [JsonProperty]
        private string code;
        [JsonProperty]
	    private string errMsg;
        [JsonProperty]
        private string msg;
        [JsonProperty]
	    private JObject result;
	    /// <summary>
	    /// Also mapped from a top-level fileUrl key, so it can hold a value even before
	    /// BuildBizResult runs.
	    /// </summary>
	    [JsonProperty]
        private string fileUrl;

	    public string Code
	    {
		    set {
			    this.code = value;
		    }
		    get {
			    return this.code;
		    }
	    }

	    public string ErrMsg
	    {
		    set {
			    this.errMsg = value;
		    }
		    get {
			    return this.errMsg;
		    }
	    }

        public string Msg
        {
            set
            {
                this.msg = value;
            }
            get
            {
                return this.msg;
            }
        }

	    public JObject Result
	    {
		    set {
			    this.result = value;
		    }
		    get {
			    return this.result;
		    }
	    }

	    public string FileUrl
	    {
		    set {
			    this.fileUrl = value;
		    }
		    get {
			    return this.fileUrl;
		    }
	    }

        /// <summary>
        /// Overwrites FileUrl with result.fileUrl; result must be non-null and contain that key, or
        /// this throws.
        /// </summary>
        public void BuildBizResult()
        {
            FileUrl = result.GetValue("fileUrl").ToString();
        }

    }


    public class Webtool
    {

        /// <summary>
        /// Returns null when the reply body is null or empty; otherwise returns the parsed reply,
        /// with FileUrl rebuilt only for code "200".
        /// </summary>
        public static FileUploadRsp callUpload(string secret, FileItem file)
        {

            FileUploadRsp rsp = null;

            WebUtils webUtils = new WebUtils();

            IDictionary<String, FileItem> fileparams = new Dictionary<String, FileItem>();
            // The file travels as the multipart part named uploadFile, and the secret as the text
            // field secretKey.
            fileparams.Add("uploadFile", file);

            IDictionary<String, String> textParams = new Dictionary<String, String>();
            textParams.Add("secretKey", secret);

            string url = "https://upload-api.example/s3/fileUpload";

            string result = null;
            if (fileparams != null)
            {
                result = webUtils.DoPost(url, textParams, fileparams, "utf-8");
            }
            else
            {
                result = webUtils.DoPost(url, textParams, "utf-8");
            }

            if (!string.IsNullOrEmpty(result))
            {
                rsp = Json.ToObject<FileUploadRsp>(result);
                // For any other code, such as "500", ErrMsg and Msg hold whatever the reply sent,
                // and FileUrl is not rebuilt.
                if (!string.IsNullOrEmpty(rsp.Code) && "200" == rsp.Code)
                {
                    rsp.BuildBizResult();
                }
            }

            return rsp;
        }



    }
}
