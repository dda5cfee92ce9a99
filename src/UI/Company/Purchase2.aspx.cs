/*
 * Page whose Page_Load does nothing; what it shows comes from the template regions and the
 * Purchase user control declared as fields.
 */
namespace UI.Company
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class Purchase2 : System.Web.UI.Page
	{
		protected com.brilabex.template.MasterPage MPContainer;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected BrilaBex.UI.Templates.CompanyTempNav ResumeBuilder_LeftPanel1;
		protected UI.UserControls.Purchase userAccount;

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
   
	}
}
