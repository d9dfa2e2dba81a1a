/*
 * Describes the image upload call. No business fields are filled, only the base parameters are
 * sent, and the picture goes as a single file part named upload_image.
 */
using System.Collections.Generic;
using ScsSDK.Response;
using ScsSDK.Utils;

namespace ScsSDK.Request
{
    public class CommonImageUploadRequest : ScsRequest<CommonImageUploadResponse>
    {
        private FileItem upload_image;
        public CommonImageUploadRequest()
        {
            this.Method = "/common/image/upload";
        }

        public FileItem UploadImage
        {
            get { return upload_image; }
            set { upload_image = value; }
        }
        
        /// <summary>
        /// 获取请求参数的集合
        /// </summary>
        /// <returns></returns>
        public override IDictionary<string, string> GetParameters()
        {
            // BizContent is not filled here, so it stays null unless the caller sets it before
            // Execute.
            return GetBaseParameters();
        }

        /// <summary>
        /// 获取文件上传请求的参数集合
        /// </summary>
        /// <returns></returns>
        public override IDictionary<string, FileItem> GetFileParameters()
        {
            // A non-null map here makes the request go as multipart.
            IDictionary<string, FileItem> parameters = new Dictionary<string, FileItem>();
            parameters.Add("upload_image", upload_image);
            return parameters;
        }
    }
}
