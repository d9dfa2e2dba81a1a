/*
 * Modifies an application set through /orghome/info/modify. It mirrors the creation request
 * without the organization number: name and introduction go into JSON biz_content, and the two
 * images go through GetFileParameters.
 */
using System.Collections.Generic;
using SopSDK.Response;
using ScsSDK.Utils;

namespace SopSDK.Request
{
	/// <summary>
	/// 应用集信息修改
	/// </summary>
	public class OrghomeInfoModifyRequest : SopRequest<OrghomeInfoModifyResponse>
	{
		/// <summary>
		/// 应用集名称
		/// </summary>
		private string orghome_name;

		/// <summary>
		/// 背景图片文件，字符串类型，最大支持2M的jpg、gif、png格式图片，宽高764*300（长宽比必须为 191:75）
		/// </summary>
		private FileItem back_pic_file;

		/// <summary>
		/// 应用集头像文件，字符串类型，最大支持2M的jpg、gif、png格式图片，宽高128*128（正方形正方形）
		/// </summary>
		private FileItem head_pic_file;

		/// <summary>
		/// 应用集简介
		/// </summary>
		private string introduction;
		
		public OrghomeInfoModifyRequest()
		{
			Method = "/orghome/info/modify";
		}

		/// <summary>
		/// 应用集名称
		/// </summary>
		public string OrghomeName
		{
      		get { return orghome_name; }
      		set { orghome_name = value; }
    	}

		/// <summary>
		/// 背景图片文件，字符串类型，最大支持2M的jpg、gif、png格式图片，宽高764*300（长宽比必须为 191:75）
		/// </summary>
		public FileItem BackPicFile
		{
      		get { return back_pic_file; }
      		set { back_pic_file = value; }
    	}

		/// <summary>
		/// 应用集头像文件，字符串类型，最大支持2M的jpg、gif、png格式图片，宽高128*128（正方形正方形）
		/// </summary>
		public FileItem HeadPicFile
		{
      		get { return head_pic_file; }
      		set { head_pic_file = value; }
    	}

		/// <summary>
		/// 应用集简介
		/// </summary>
		public string Introduction
		{
      		get { return introduction; }
      		set { introduction = value; }
    	}

		public override IDictionary<string, string> GetParameters()
		{
			// The payload is built once. A BizContent set beforehand, or left over from an earlier
			// call, is sent instead of the current property values.
			if(string.IsNullOrEmpty(BizContent))
			{
				IDictionary<string, string> dicBiz = new Dictionary<string, string>();
				// The keys are added even for unset properties, which then pass null into the
				// serializer.
				dicBiz.Add("orghome_name", orghome_name);
				dicBiz.Add("introduction", introduction);
				BizContent = Json.ToJson(dicBiz);
			}
			return GetBaseParameters();
		}

		public override IDictionary<string, FileItem> GetFileParameters()
		{
		    IDictionary<string, FileItem> dicFiles = new Dictionary<string, FileItem>();
		    // Both image keys are always present, holding null for any image not assigned.
		    dicFiles.Add("back_pic_file", back_pic_file);
		    dicFiles.Add("head_pic_file", head_pic_file);
		    return dicFiles;
		}
	}
}
