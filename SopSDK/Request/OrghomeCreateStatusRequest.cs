/*
 * Builds the status query for an app collection application. GetParameters wraps the collection
 * number in a one-key JSON body held in BizContent and returns the base signing parameters
 * carrying it.
 */
using System.Collections.Generic;
using SopSDK.Response;
using ScsSDK.Utils;

namespace SopSDK.Request
{
	/// <summary>
	/// 应用集创建状态
	/// </summary>
	public class OrghomeCreateStatusRequest : SopRequest<OrghomeCreateStatusResponse>
	{
		/// <summary>
		/// 应用集编号
		/// </summary>
		private string orghome_no;
		
		public OrghomeCreateStatusRequest()
		{
			Method = "/orghome/create/status";
		}

		/// <summary>
		/// 应用集编号
		/// </summary>
		public string OrghomeNo
		{
      		get { return orghome_no; }
      		set { orghome_no = value; }
    	}

		public override IDictionary<string, string> GetParameters()
		{
			// The body is built only while BizContent is empty; a null OrghomeNo still adds the
			// key with a null value.
			if(string.IsNullOrEmpty(BizContent))
			{
				IDictionary<string, string> dicBiz = new Dictionary<string, string>();
				// OrghomeNo is the value returned in OrghomeCreateApplyResponse.
				dicBiz.Add("orghome_no", OrghomeNo);
				BizContent = Json.ToJson(dicBiz);
			}
			return GetBaseParameters();
		}
	}
}
