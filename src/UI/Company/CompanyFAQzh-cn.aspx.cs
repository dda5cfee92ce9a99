/*
 * Holds only the localized text controls and the top and bottom template controls declared in the
 * markup; its load handler does nothing.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace UI.Company
{
	/// <summary>
	/// Summary description for WebForm1.
	/// </summary>
	public class CompanyFAQzh_CN : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Localize resources3a;
		protected BrilaBex.UI.Templates.Template_Top Template_Top1;
		protected System.Web.UI.WebControls.Localize resources1q;
		protected System.Web.UI.WebControls.Localize resources3c;
		protected BrilaBex.UI.Templates.Template_Bottom Template_Bottom1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
