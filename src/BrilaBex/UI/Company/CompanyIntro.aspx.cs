using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

namespace BrilaBex.UI.Company
{
	/// <summary>
	/// Summary description for CompanyIntro.
	/// </summary>
	public class CompanyIntro : BaseCompany
	{
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;

		/// <summary>
		/// Removing the current position on every load makes the next new-job flow start a fresh
		/// opening instead of editing the previous one.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
            BrilaBexCommonSession.BrilaBexSession.RemoveCompanyItem("POSITION", Session);
            BrilaBexCommonSession.BrilaBexSession.RemoveCompanyItem("POSITION_SID", Session);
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
