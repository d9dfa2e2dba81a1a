/*
 * Calls /orghome/menu/get with only the base signing fields and any BizContent the caller has set.
 */
using System.Collections.Generic;
using SopSDK.Response;
using ScsSDK.Utils;

namespace SopSDK.Request
{
	/// <summary>
	/// 应用集菜单获取
	/// </summary>
	public class OrghomeMenuGetRequest : SopRequest<OrghomeMenuGetResponse>
	{
		
		public OrghomeMenuGetRequest()
		{
			Method = "/orghome/menu/get";
		}

		public override IDictionary<string, string> GetParameters()
		{
			return GetBaseParameters();
		}
	}
}
