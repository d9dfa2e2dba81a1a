/*
 * Describes the general file upload call. It sends a folder name, packed as JSON into the business
 * content, together with one file sent as a multipart part named upload_file. ScsClient.Execute
 * turns the reply into a CommonFileUploadResponse.
 */
using System.Collections.Generic;
using ScsSDK.Response;
using ScsSDK.Utils;

namespace ScsSDK.Request
{
    public class CommonFileUploadRequest : ScsRequest<CommonFileUploadResponse>
    {
        private FileItem upload_file;
        private string folder_name;

        public CommonFileUploadRequest()
        {
            this.Method = "/common/file/upload";
        }

        public FileItem UploadFile
        {
            get { return upload_file; }
            set { upload_file = value; }
        }


        public string FolderName
        {
            get
            {
                return folder_name;
            }
            set
            {
                folder_name = value;
            }
        }

        /// <summary>
        /// 获取请求参数的集合
        /// </summary>
        /// <returns></returns>
        public override IDictionary<string, string> GetParameters()
        {
            // BizContent is built only while it is empty. Content set by the caller, or built by
            // an earlier call, is sent unchanged, and later FolderName changes are not picked up.
            if (string.IsNullOrEmpty(BizContent))
            {
                IDictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("folder_name", folder_name);
                BizContent = parameters.ToJson();
            }
            return GetBaseParameters();
        }

        /// <summary>
        /// 获取文件上传请求的参数集合
        /// </summary>
        /// <returns></returns>
        public override IDictionary<string, FileItem> GetFileParameters()
        {
            // Returning a non-null dictionary makes ScsClient.Execute choose the multipart DoPost
            // overload.
            IDictionary<string, FileItem> parameters = new Dictionary<string, FileItem>();
            parameters.Add("upload_file", upload_file);
            return parameters;
        }
    }
}
