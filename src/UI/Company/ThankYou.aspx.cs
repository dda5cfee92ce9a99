using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;

namespace UI.Company
{
	public class ThankYou : System.Web.UI.Page
	{
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.HyperLink lnkSearchCandidates;
		protected System.Web.UI.HtmlControls.HtmlAnchor A1;

		private void Page_Load(object sender, System.EventArgs e)
		{
            // The template reads this title in OnPreRender and removes it from the session.
            Session["currentPageTitle"] = "Publish Status";
            // Throws when POSITION_SID is absent from the company items, so this page requires a
            // position in the session.
            string strPositionSid = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session).ToString();

		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
