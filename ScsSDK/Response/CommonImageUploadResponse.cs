/*
 * Holds the image upload reply. BuildBizResult parses the BizResult JSON text and copies its
 * image_url into ImageUrl, and throws if that key is absent.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ScsSDK.Utils;

namespace ScsSDK.Response
{
    [Serializable]
    public class CommonImageUploadResponse : ScsResponse
    {
        private string image_url;
        public string ImageUrl
        {
            get { return image_url; }
            set { image_url = value; }
        }

        public override void BuildBizResult()
        {
            var json = Json.ToJObject(this.BizResult);
            this.ImageUrl = json.GetValue("image_url").ToString();
        }
    }
}
