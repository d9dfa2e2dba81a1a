/*
 * Sets where the application set is shown through /orghome/reveal/set, sending the two display
 * flags as JSON biz_content.
 */
using System.Collections.Generic;
using SopSDK.Response;
using ScsSDK.Utils;

namespace SopSDK.Request
{
	/// <summary>
	/// 应用集展示设置
	/// </summary>
	public class OrghomeRevealSetRequest : SopRequest<OrghomeRevealSetResponse>
	{
		/// <summary>
		/// 是否在掌银生活显示
		/// </summary>
		private bool cmblife_show;

		/// <summary>
		/// 是否在掌银app显示
		/// </summary>
		private bool cmbapp_show;
		
		public OrghomeRevealSetRequest()
		{
			Method = "/orghome/reveal/set";
		}

		/// <summary>
		/// 是否在掌银生活显示
		/// </summary>
		public bool CmblifeShow
		{
      		get { return cmblife_show; }
      		set { cmblife_show = value; }
    	}

		/// <summary>
		/// 是否在掌银app显示
		/// </summary>
		public bool CmbappShow
		{
      		get { return cmbapp_show; }
      		set { cmbapp_show = value; }
    	}

		public override IDictionary<string, string> GetParameters()
		{
			if(string.IsNullOrEmpty(BizContent))
			{
				IDictionary<string, string> dicBiz = new Dictionary<string, string>();
				// bool.ToString yields "True" or "False", so the flags are sent as those strings,
				// not as JSON booleans. Unset flags default to false and go out as "False".
				dicBiz.Add("cmblife_show", cmblife_show.ToString());
				dicBiz.Add("cmbapp_show", cmbapp_show.ToString());
				BizContent = Json.ToJson(dicBiz);
			}
			return GetBaseParameters();
		}
	}
}
