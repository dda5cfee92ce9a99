/*
 * Code-behind for the English privacy policy page. It declares the localized text blocks and the
 * top and bottom template controls used by the markup, and does nothing on load.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace UI
{
	/// <summary>
	/// Summary description for PrivacyPolicyen_US.
	/// </summary>
	public class PrivacyPolicyen_US : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Localize resources3;
		protected BrilaBex.UI.Templates.Template_Top Template_Top1;
		protected System.Web.UI.WebControls.Localize resources3b;
		protected System.Web.UI.WebControls.Localize resources1a;
		protected System.Web.UI.WebControls.Localize resources1c;
		protected System.Web.UI.WebControls.Localize resources1d;
		protected BrilaBex.UI.Templates.Template_Bottom Template_Bottom1;
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
