/*
 * Carries only the common response fields; BuildBizResult is empty, so nothing is read from
 * BizResult.
 */
using System;
using ScsSDK.Utils;
using SopSDK.BizContent;
using Newtonsoft.Json.Linq;

namespace SopSDK.Response
{
	/// <summary>
	/// 应用集上架响应
	/// </summary>
	[Serializable]
	public class OrghomeAboardApplyResponse : SopResponse
	{
        public override void BuildBizResult()
        {
        }
	}
}
