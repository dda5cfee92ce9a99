/*
 * Page made of localized text blocks between top and bottom template controls. Page_Load has no
 * logic, so everything it shows comes from markup and resources.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Entity;

using Gensx.Web.UI;

using BrilaBex.CommonClasses;

namespace UI.Company
{
	public class RegisterFinish : System.Web.UI.Page
	{


		protected System.Web.UI.WebControls.Localize resources1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected global::UI.Templates.CompanyTop Template_Top1;
		protected System.Web.UI.WebControls.Localize Localize3;
		protected System.Web.UI.WebControls.Localize Localize1;
		protected System.Web.UI.WebControls.Localize Localize4;
		protected System.Web.UI.WebControls.Localize Localize5;
		protected System.Web.UI.WebControls.Localize Localize6;
		protected System.Web.UI.WebControls.Localize Localize7;
		protected System.Web.UI.WebControls.Localize Localize8;
		protected System.Web.UI.WebControls.Localize Localize9;
		protected System.Web.UI.WebControls.Localize Localize10;
		protected System.Web.UI.WebControls.Localize Localize11;
		protected System.Web.UI.WebControls.Localize Localize2;
		protected global::BrilaBex.UI.Templates.Template_Bottom Template_Bottom1;
		
		/// <summary>
		/// Empty handler; the class also has no OnInit wiring, so the page's output depends on
		/// markup alone.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			
		}

	}
}
