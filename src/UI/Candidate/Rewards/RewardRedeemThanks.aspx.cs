namespace UI.Candidate.Rewards
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using com.brilabex.template;
	using Brilabex.Admin.Biz.Entity;
	
	/// <summary>
	/// Summary description for RewardRedeemThanks.
	/// </summary>
	public class RewardRedeemThanks : System.Web.UI.Page
	{
		protected ContentRegion title;
		protected System.Web.UI.WebControls.Image imgQuestion;
		protected MasterPage MPContainer;
		protected ContentRegion leftpanel;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Written on every request, postbacks included. The value stays in session for later
			// requests until another page overwrites it.
			Session["currentPageTitle"] = "Rewards Balance";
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
