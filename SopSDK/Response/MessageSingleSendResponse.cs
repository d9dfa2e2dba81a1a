/*
 * Carries only the common response fields; BuildBizResult is empty, so nothing is read from
 * BizResult.
 */
using System;
using ScsSDK.Utils;
using Newtonsoft.Json.Linq;

namespace SopSDK.Response
{
	/// <summary>
	/// 模板消息发送响应
	/// </summary>
	[Serializable]
	public class MessageSingleSendResponse : SopResponse
	{
        public override void BuildBizResult()
        {
        }
	}
}
