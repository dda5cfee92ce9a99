/*
 * A page that declares template, localization and purchase user control fields. Page_Load does
 * nothing, so all output comes from the markup and those controls.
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
	/// Summary description for Purchase.
	/// </summary>
	public class Purchase : System.Web.UI.Page
	{		
		protected System.Web.UI.WebControls.Localize resources1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected UI.Templates.CompanyTop Template_Top1;
		protected UI.UserControls.Purchase userAccount;
		protected BrilaBex.UI.Templates.Template_Bottom Template_Bottom1;

		private void Page_Load(object sender, System.EventArgs e)
		{	
		}
		
	}
}
