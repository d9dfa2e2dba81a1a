/*
 * Builds the status query for an organisation application. GetParameters wraps the org number in a
 * one-key JSON body, stores it in BizContent, and returns the shared base parameters that carry
 * that body.
 */
using System.Collections.Generic;
using SopSDK.Response;
using ScsSDK.Utils;

namespace SopSDK.Request
{
	/// <summary>
	/// 机构创建状态
	/// </summary>
	public class OrganizationCreateStatusRequest : SopRequest<OrganizationCreateStatusResponse>
	{
		/// <summary>
		/// 机构编号
		/// </summary>
		private string org_no;
		
		public OrganizationCreateStatusRequest()
		{
			Method = "/organization/create/status";
		}

		/// <summary>
		/// 机构编号
		/// </summary>
		public string OrgNo
		{
      		get { return org_no; }
      		set { org_no = value; }
    	}

		public override IDictionary<string, string> GetParameters()
		{
			// A preset BizContent is sent as it is, and OrgNo is then never read; a null OrgNo
			// still adds the key.
			if(string.IsNullOrEmpty(BizContent))
			{
				IDictionary<string, string> dicBiz = new Dictionary<string, string>();
				// OrgNo is the value returned in OrganizationCreateApplyResponse.
				dicBiz.Add("org_no", OrgNo);
				BizContent = Json.ToJson(dicBiz);
			}
			return GetBaseParameters();
		}
	}
}
