/*
 * Uploads a single image to /common/image/upload. It has no business fields, so GetParameters
 * sends only the base signing fields, and the image goes out through GetFileParameters under the
 * key upload_image.
 */
using System.Collections.Generic;
using SopSDK.Response;
using ScsSDK.Utils;
using SopSDK.BizContent;

namespace SopSDK.Request
{
	/// <summary>
	/// 通用图片上传
	/// </summary>
	public class CommonImageUploadRequest : SopRequest<CommonImageUploadResponse>
	{
		/// <summary>
		/// 上传图片，最大支持2M的jpg、gif、png格式图片，上传图片的宽度仅限于图文适用：
		///首页图 1200×507（长宽比必须为 120:50），
		///正文大图 800×507（长宽比必须为 80:50），
		///正文小图 120×120（变形框长宽比需要设为1:1，图片长宽比可以不是1:1）
		/// </summary>
		private FileItem upload_image;
		
		public CommonImageUploadRequest()
		{
			Method = "/common/image/upload";
		}

		/// <summary>
		/// 上传图片，最大支持2M的jpg、gif、png格式图片，上传图片的宽度仅限于图文适用：
		///首页图 1200×507（长宽比必须为 120:50），
		///正文大图 800×507（长宽比必须为 80:50），
		///正文小图 120×120（变形框长宽比需要设为1:1，图片长宽比可以不是1:1）
		/// </summary>
		public FileItem UploadImage
		{
      		get { return upload_image; }
      		set { upload_image = value; }
    	}

		public override IDictionary<string, string> GetParameters()
		{
			// No BizContent is built here, so biz_content carries whatever the caller set, or
			// null.
			return GetBaseParameters();
		}

		public override IDictionary<string, FileItem> GetFileParameters()
		{
		    IDictionary<string, FileItem> dicFiles = new Dictionary<string, FileItem>();
		    dicFiles.Add("upload_image", upload_image);
		    return dicFiles;
		}
	}
}
