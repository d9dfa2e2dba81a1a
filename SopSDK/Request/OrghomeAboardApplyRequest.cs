/*
 * Calls /orghome/aboard/apply with only the base signing fields and any BizContent the caller has
 * set.
 */
using System.Collections.Generic;
using SopSDK.Response;
using ScsSDK.Utils;

namespace SopSDK.Request
{
	/// <summary>
	/// 应用集上架
	/// </summary>
	public class OrghomeAboardApplyRequest : SopRequest<OrghomeAboardApplyResponse>
	{
		
		public OrghomeAboardApplyRequest()
		{
			Method = "/orghome/aboard/apply";
		}

		public override IDictionary<string, string> GetParameters()
		{
			return GetBaseParameters();
		}
	}
}
