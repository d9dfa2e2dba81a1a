/*
 * Calls /orghome/menu/set with the OrghomeMenuItem list in biz_content under the key menus.
 */
using System.Collections.Generic;
using SopSDK.Response;
using ScsSDK.Utils;
using SopSDK.BizContent;

namespace SopSDK.Request
{
	/// <summary>
	/// 应用集菜单设置
	/// </summary>
	public class OrghomeMenuSetRequest : SopRequest<OrghomeMenuSetResponse>
	{
		/// <summary>
		/// 应用集菜单列表
		/// </summary>
		private List<OrghomeMenuItem> menus;
		
		public OrghomeMenuSetRequest()
		{
			Method = "/orghome/menu/set";
		}

		/// <summary>
		/// 应用集菜单列表
		/// </summary>
		public List<OrghomeMenuItem> Menus
		{
      		get { return menus; }
      		set { menus = value; }
    	}

		public override IDictionary<string, string> GetParameters()
		{
			if(string.IsNullOrEmpty(BizContent))
			{
				IDictionary<string, string> dicBiz = new Dictionary<string, string>();
				// The list is serialized to a string first and then wrapped again. menus therefore
				// arrives as a JSON-encoded string inside biz_content, not as a nested array.
				dicBiz.Add("menus", Json.ToJson(menus));
				BizContent = Json.ToJson(dicBiz);
			}
			return GetBaseParameters();
		}
	}
}
