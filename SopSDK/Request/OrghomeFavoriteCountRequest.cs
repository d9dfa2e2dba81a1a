/*
 * Calls /orghome/favorite/count with only the base signing fields and any BizContent the caller
 * has set.
 */
using System.Collections.Generic;
using SopSDK.Response;
using ScsSDK.Utils;

namespace SopSDK.Request
{
	/// <summary>
	/// 应用集收藏数
	/// </summary>
	public class OrghomeFavoriteCountRequest : SopRequest<OrghomeFavoriteCountResponse>
	{
		
		public OrghomeFavoriteCountRequest()
		{
			Method = "/orghome/favorite/count";
		}

		public override IDictionary<string, string> GetParameters()
		{
			return GetBaseParameters();
		}
	}
}
