/*
 * Reply to the attendance message call; its business result needs no parsing.
 */
using System;

namespace ScsSDK.Response
{
    [Serializable]
    public class WechatAttendMessageResponse : ScsResponse
    {
        public override void BuildBizResult()
        {
        }
    }
}
