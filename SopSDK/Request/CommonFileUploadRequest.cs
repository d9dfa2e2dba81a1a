/*
 * Describes a multipart call to /common/file/upload. The folder name travels as JSON in
 * biz_content, and the file itself is handed over separately by GetFileParameters under the key
 * upload_file. A sender uses both methods: GetParameters builds and keeps BizContent, then adds
 * the shared signing fields from the base class.
 */
using System.Collections.Generic;
using SopSDK.Response;
using ScsSDK.Utils;
using SopSDK.BizContent;

namespace SopSDK.Request
{
	/// <summary>
	/// 通用文件上传(资源库)
	/// </summary>
	public class CommonFileUploadRequest : SopRequest<CommonFileUploadResponse>
	{
		/// <summary>
		/// 上传资源，最大支持2M的jpg、gif、png格式图片，
		/// 上传图片的宽度仅限于图文适用：
		/// 首页图 1200×507（长宽比必须为 120:50），
		/// 正文大图  800×507（长宽比必须为 80:50），
		/// 正文小图  120×120（变形框长宽比需要设为1:1，图片长宽比可以不是1:1）
		/// </summary>
		private FileItem upload_file;

		/// <summary>
		/// 文件夹名称
		/// </summary>
		private string folder_name;
		
		public CommonFileUploadRequest()
		{
			Method = "/common/file/upload";
		}

		/// <summary>
		/// 上传资源，最大支持2M的jpg、gif、png格式图片，
		/// 上传图片的宽度仅限于图文适用：
		/// 首页图 1200×507（长宽比必须为 120:50），
		/// 正文大图  800×507（长宽比必须为 80:50），
		/// 正文小图  120×120（变形框长宽比需要设为1:1，图片长宽比可以不是1:1）
		/// </summary>
		public FileItem UploadFile
		{
      		get { return upload_file; }
      		set { upload_file = value; }
    	}

		/// <summary>
		/// 文件夹名称
		/// </summary>
		public string FolderName
		{
      		get { return folder_name; }
      		set { folder_name = value; }
    	}

		public override IDictionary<string, string> GetParameters()
		{
			// BizContent is built only while it is still empty. A caller-supplied BizContent is
			// therefore sent as is, and FolderName changes made after the first call are not
			// picked up.
			if(string.IsNullOrEmpty(BizContent))
			{
				IDictionary<string, string> dicBiz = new Dictionary<string, string>();
				dicBiz.Add("folder_name", folder_name);
				BizContent = Json.ToJson(dicBiz);
			}
			return GetBaseParameters();
		}

		public override IDictionary<string, FileItem> GetFileParameters()
		{
		    IDictionary<string, FileItem> dicFiles = new Dictionary<string, FileItem>();
		    // The key is added even when UploadFile was never set, so the dictionary always holds
		    // one entry, possibly null.
		    dicFiles.Add("upload_file", upload_file);
		    return dicFiles;
		}
	}
}
