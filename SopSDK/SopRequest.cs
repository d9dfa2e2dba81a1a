/*
 * Base class for every request. Each subclass sets Method in its constructor and builds BizContent
 * in GetParameters, then calls GetBaseParameters to wrap it with sign_type, charset, version,
 * timestamp, app_no and auth_token. An unset sign type, charset or version falls back to its
 * SopSdkConfig value, and an unset timestamp to the current local time. GetFileParameters returns
 * null unless a subclass has files to upload.
 */
using System;
using System.Collections.Generic;
using SopSDK.Response;
using ScsSDK.Utils;

namespace SopSDK
{
	/// <summary>
	/// SopSDk 的所有Request 需要实现的接口
	/// </summary>
	public abstract class SopRequest <T>
	{
		private String sign_type;
		private String charset;
		private String version;
		private String timestamp;

		protected String SignType
		{
			get
			{
				return String.IsNullOrEmpty(this.sign_type) ? SopSdkConfig.SIGN_TYPE : this.sign_type;
			}
			set
			{
				this.sign_type = value;
			}
		}

		protected String Charset
		{
			get
			{
				return String.IsNullOrEmpty(this.charset) ? SopSdkConfig.CHARSET : this.charset;
			}
			set
			{
				this.charset = value;
			}
		}

		protected String Version
		{
			get
			{
				return String.IsNullOrEmpty(this.version) ? SopSdkConfig.SDK_VERSION : this.version;
			}
			set
			{
				this.version = value;
			}
		}

		protected String Timestamp
		{
			get
			{
				// With no timestamp set, each read formats DateTime.Now afresh, so two calls to
				// GetBaseParameters can carry different timestamps.
				return String.IsNullOrEmpty(this.timestamp) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : this.timestamp;
			}
			set
			{
				this.timestamp = value;
			}
		}

		private String app_no;

		public string AppNo
		{
			get
			{
				return this.app_no;
			}
			set
			{
				this.app_no = value;
			}
		}

		private String auth_token;

		public string AuthToken
		{
			get
			{
				return this.auth_token;
			}
			set
			{
				this.auth_token = value;
			}
		}

		private String method;

		internal string Method
		{
			get
			{
				return this.method;
			}
			set
			{
				this.method = value;
			}
		}

		private String biz_content;

		public string BizContent
		{
			get
			{
				return this.biz_content;
			}
			set
			{
				this.biz_content = value;
			}
		}
		
		/// <summary>
		/// 获取签名基础各参数
		/// </summary>
		/// <returns></returns>
		internal IDictionary<string, string> GetBaseParameters()
		{
			// Every key is always added, so an AppNo, AuthToken or BizContent that was never set
			// appears with a null value.
			IDictionary<string, string> dicParams = new Dictionary<string, string>();

			dicParams.Add("sign_type", SignType);
			dicParams.Add("charset", Charset);
			dicParams.Add("version", Version);
			dicParams.Add("timestamp", Timestamp);
			dicParams.Add("app_no", AppNo);
			dicParams.Add("auth_token", AuthToken);
			dicParams.Add("biz_content", BizContent);

			return dicParams;
		}

		/// <summary>
		/// 获取各参数，用于发送参数
		/// </summary>
		/// <returns></returns>
		public abstract IDictionary<string, string> GetParameters();
		
		/// <summary>
		/// 获取文件参数，用于上传文件
		/// </summary>
		/// <returns></returns>
		public virtual IDictionary<string, FileItem> GetFileParameters()
		{
			// Null, not an empty dictionary, is the default for requests without files.
			return null;
		}
	}
}
