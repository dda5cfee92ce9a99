/*
 * Code-behind for a purchase-completion page. It declares the template, content-region, left-panel
 * and localized-text controls and has an empty Page_Load, so it adds no server-side behaviour
 * beyond what the base Page class provides.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.UI.Templates;

namespace UI.Candidate
{
	public class PurchaseFinish : System.Web.UI.Page
	{
		protected com.brilabex.template.MasterPage MPContainer;
		protected com.brilabex.template.ContentRegion title;
		protected System.Web.UI.WebControls.Localize Localiz0e6;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected BrilaBex.UI.Templates.ResumeBuilder_LeftPanel ResumeBuilder_LeftPanel1;
		protected System.Web.UI.WebControls.Localize Localize6;
		protected System.Web.UI.WebControls.Localize Localize16;
		protected System.Web.UI.WebControls.Localize Localize26;

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
    }
}
