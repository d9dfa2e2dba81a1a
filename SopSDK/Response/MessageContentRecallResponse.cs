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
	/// 通用消息内容撤回响应
	/// </summary>
	[Serializable]
	public class MessageContentRecallResponse : SopResponse
	{
        public override void BuildBizResult()
        {
        }
	}
}
