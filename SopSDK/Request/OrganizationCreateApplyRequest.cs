using System;
using System.Collections.Generic;
using SopSDK.Response;
using ScsSDK.Utils;

namespace SopSDK.Request
{
	/// <summary>
	/// 机构创建申请
	/// </summary>
	public class OrganizationCreateApplyRequest : SopRequest<OrganizationCreateApplyResponse>
	{
		/// <summary>
		/// 机构类型
		/// </summary>
		private string org_type;

		/// <summary>
		/// 机构名称
		/// </summary>
		private string org_name;

		/// <summary>
		/// 省份代码
		/// </summary>
		private string province_code;

		/// <summary>
		/// 城市代码
		/// </summary>
		private string city_code;

		/// <summary>
		/// 区县代码
		/// </summary>
		private string area_code;

		/// <summary>
		/// 联系人姓名
		/// </summary>
		private string contact_name;

		/// <summary>
		/// 联系电子邮箱
		/// </summary>
		private string contact_email;

		/// <summary>
		/// 联系人手机号
		/// </summary>
		private string contact_mobile;

		/// <summary>
		/// 备注
		/// </summary>
		private string remark_text;

		/// <summary>
		/// 代办人编号
		/// </summary>
		private string agent_no;

		/// <summary>
		/// 单位机构代码
		/// </summary>
		private string org_code;

		/// <summary>
		/// 机构代码证扫描件,字符串类型，最大支持2M的jpg、gif、png格式图片
		/// </summary>
		private FileItem org_code_file;

		/// <summary>
		/// 统一代码
		/// </summary>
		private string non_org_code;

		/// <summary>
		/// 营业执照扫描件,字符串类型，最大支持2M的jpg、gif、png格式图片
		/// </summary>
		private FileItem non_org_code_file;

		/// <summary>
		/// 联系地址
		/// </summary>
		private string address_text;

		/// <summary>
		/// 业务范围
		/// </summary>
		private string scope_text;

		/// <summary>
		/// 营业期
		/// </summary>
		private DateTime limit_date;

		/// <summary>
		/// 长期营业期
		/// </summary>
		private bool long_term_flag;

		/// <summary>
		/// 开户行名称
		/// </summary>
		private string bank_name;

		/// <summary>
		/// 对公账户名
		/// </summary>
		private string bank_accout_name;

		/// <summary>
		/// 对公账户号
		/// </summary>
		private string bank_accout;

		/// <summary>
		/// 拟合作产品
		/// </summary>
		private string contract_products;

		/// <summary>
		/// 网站地址
		/// </summary>
		private string net_address;
		
		public OrganizationCreateApplyRequest()
		{
			Method = "/organization/create/apply";
		}

		/// <summary>
		/// 机构类型
		/// </summary>
		public string OrgType
		{
      		get { return org_type; }
      		set { org_type = value; }
    	}

		/// <summary>
		/// 机构名称
		/// </summary>
		public string OrgName
		{
      		get { return org_name; }
      		set { org_name = value; }
    	}

		/// <summary>
		/// 省份代码
		/// </summary>
		public string ProvinceCode
		{
      		get { return province_code; }
      		set { province_code = value; }
    	}

		/// <summary>
		/// 城市代码
		/// </summary>
		public string CityCode
		{
      		get { return city_code; }
      		set { city_code = value; }
    	}

		/// <summary>
		/// 区县代码
		/// </summary>
		public string AreaCode
		{
      		get { return area_code; }
      		set { area_code = value; }
    	}

		/// <summary>
		/// 联系人姓名
		/// </summary>
		public string ContactName
		{
      		get { return contact_name; }
      		set { contact_name = value; }
    	}

		/// <summary>
		/// 联系电子邮箱
		/// </summary>
		public string ContactEmail
		{
      		get { return contact_email; }
      		set { contact_email = value; }
    	}

		/// <summary>
		/// 联系人手机号
		/// </summary>
		public string ContactMobile
		{
      		get { return contact_mobile; }
      		set { contact_mobile = value; }
    	}
		/// <summary>
		/// 备注
		/// </summary>
		public string RemarkText
		{
      		get { return remark_text; }
      		set { remark_text = value; }
    	}
		/// <summary>
		/// 代办人编号
		/// </summary>
		public string AgentNo
		{
      		get { return agent_no; }
      		set { agent_no = value; }
    	}
		/// <summary>
		/// 单位机构代码
		/// </summary>
		public string OrgCode
		{
      		get { return org_code; }
      		set { org_code = value; }
    	}
		/// <summary>
		/// 机构代码证扫描件,字符串类型，最大支持2M的jpg、gif、png格式图片
		/// </summary>
		public FileItem OrgCodeFile
		{
      		get { return org_code_file; }
      		set { org_code_file = value; }
    	}

		/// <summary>
		/// 统一代码
		/// </summary>
		public string NonOrgCode
		{
      		get { return non_org_code; }
      		set { non_org_code = value; }
    	}
		/// <summary>
		/// 营业执照扫描件,字符串类型，最大支持2M的jpg、gif、png格式图片
		/// </summary>
		public FileItem NonOrgCodeFile
		{
      		get { return non_org_code_file; }
      		set { non_org_code_file = value; }
    	}

		/// <summary>
		/// 联系地址
		/// </summary>
		public string AddressText
		{
      		get { return address_text; }
      		set { address_text = value; }
    	}

		/// <summary>
		/// 业务范围
		/// </summary>
		public string ScopeText
		{
      		get { return scope_text; }
      		set { scope_text = value; }
    	}
		/// <summary>
		/// 营业期
		/// </summary>
		public DateTime LimitDate
		{
      		get { return limit_date; }
      		set { limit_date = value; }
    	}

		/// <summary>
		/// 长期营业期
		/// </summary>
		public bool LongTermFlag
		{
      		get { return long_term_flag; }
      		set { long_term_flag = value; }
    	}

		/// <summary>
		/// 开户行名称
		/// </summary>
		public string BankName
		{
      		get { return bank_name; }
      		set { bank_name = value; }
    	}

		/// <summary>
		/// 对公账户名
		/// </summary>
		public string BankAccoutName
		{
      		get { return bank_accout_name; }
      		set { bank_accout_name = value; }
    	}

		/// <summary>
		/// 对公账户号
		/// </summary>
		public string BankAccout
		{
      		get { return bank_accout; }
      		set { bank_accout = value; }
    	}
		/// <summary>
		/// 拟合作产品
		/// </summary>
		public string ContractProducts
		{
      		get { return contract_products; }
      		set { contract_products = value; }
    	}

		/// <summary>
		/// 网站地址
		/// </summary>
		public string NetAddress
		{
      		get { return net_address; }
      		set { net_address = value; }
    	}

		public override IDictionary<string, string> GetParameters()
		{
			// A preset BizContent is kept and none of the fields below are read.
			if(string.IsNullOrEmpty(BizContent))
			{
				IDictionary<string, string> dicBiz = new Dictionary<string, string>();
				dicBiz.Add("org_type", org_type);
				dicBiz.Add("org_name", org_name);
				dicBiz.Add("province_code", province_code);
				dicBiz.Add("city_code", city_code);
				dicBiz.Add("area_code", area_code);
				dicBiz.Add("contact_name", contact_name);
				dicBiz.Add("contact_email", contact_email);
				dicBiz.Add("contact_mobile", contact_mobile);
				dicBiz.Add("remark_text", remark_text);
				dicBiz.Add("agent_no", agent_no);
				dicBiz.Add("org_code", org_code);
				// Both org_code and non_org_code are always sent, whichever one the organisation
				// uses; an unset one goes out as null.
				dicBiz.Add("non_org_code", non_org_code);
				dicBiz.Add("address_text", address_text);
				dicBiz.Add("scope_text", scope_text);
				// LimitDate is always sent even when LongTermFlag is set; unset, it reads
				// 0001-01-01 00:00:00.
				dicBiz.Add("limit_date", limit_date.ToString("yyyy-MM-dd HH:mm:ss"));
				// Sent as "1" or "0", unlike the reveal flags, which go out as "True" or "False".
				dicBiz.Add("long_term_flag", long_term_flag?"1":"0");
				dicBiz.Add("bank_name", bank_name);
				dicBiz.Add("bank_accout_name", bank_accout_name);
				dicBiz.Add("bank_accout", bank_accout);
				dicBiz.Add("contract_products", contract_products);
				dicBiz.Add("net_address", net_address);
				BizContent = Json.ToJson(dicBiz);
			}
			return GetBaseParameters();
		}

		public override IDictionary<string, FileItem> GetFileParameters()
		{
		    // The scanned documents are sent as files, not in the JSON body; both keys are always
		    // present and may hold null.
		    IDictionary<string, FileItem> dicFiles = new Dictionary<string, FileItem>();
		    dicFiles.Add("org_code_file", org_code_file);
		    dicFiles.Add("non_org_code_file", non_org_code_file);
		    return dicFiles;
		}
	}
}
