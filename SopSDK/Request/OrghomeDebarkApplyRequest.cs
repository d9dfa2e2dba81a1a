/*
 * Calls /orghome/debark/apply with only the base signing fields and any BizContent the caller has
 * set.
 */
using System.Collections.Generic;
using SopSDK.Response;
using ScsSDK.Utils;

namespace SopSDK.Request
{
	/// <summary>
	/// 应用集下架
	/// </summary>
	public class OrghomeDebarkApplyRequest : SopRequest<OrghomeDebarkApplyResponse>
	{
		
		public OrghomeDebarkApplyRequest()
		{
			Method = "/orghome/debark/apply";
		}

		public override IDictionary<string, string> GetParameters()
		{
			return GetBaseParameters();
		}
	}
}
