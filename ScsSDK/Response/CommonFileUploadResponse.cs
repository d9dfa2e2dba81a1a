/*
 * Holds the file upload reply. BuildBizResult parses the BizResult JSON text and copies its
 * file_url into FileUrl, and throws if that key is absent.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ScsSDK.Utils;

namespace ScsSDK.Response
{
    [Serializable]
    public class CommonFileUploadResponse : ScsResponse
    {
        private string file_url;
        public string FileUrl
        {
            get { return file_url; }
            set { file_url = value; }
        }

        public override void BuildBizResult()
        {
            var json = Json.ToJObject(this.BizResult);
            this.FileUrl = json.GetValue("file_url").ToString();
        }
    }
}
