/*
 * Turns the menus entry of BizResult back into a list of OrghomeMenuItem for the Menus property.
 */
using System;
using System.Collections.Generic;
using ScsSDK.Utils;
using SopSDK.BizContent;
using Newtonsoft.Json.Linq;

namespace SopSDK.Response
{
	/// <summary>
	/// 应用集菜单获取响应
	/// </summary>
	[Serializable]
	public class OrghomeMenuGetResponse : SopResponse
	{
        /// <summary>
        /// 菜单列表
        /// </summary>
		private List<OrghomeMenuItem> menus;

		/// <summary>
		/// 菜单列表
		/// </summary>
		public List<OrghomeMenuItem> Menus
		{
			get { return menus; }
			set { menus = value; }
		}

        public override void BuildBizResult()
        {
            JObject jsonObj = Json.ToJObject(BizResult);
			// ToString gives JSON text for an array token and the raw text for a string token, so
			// either form of menus deserializes here.
			Menus = Json.ToObject<List<OrghomeMenuItem>>(jsonObj.GetValue("menus").ToString());
        }
	}
}
