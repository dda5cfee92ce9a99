using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace UI.Templates {
	/// <summary>
	///		Summary description for BrilaBexDashboard.
	/// </summary>
	public class BrilaBexDashboard : System.Web.UI.UserControl
	{
		/// <summary>
		/// Content regions filled by pages that use this template.
		/// </summary>
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.ContentRegion ManagementConsole;
		protected com.brilabex.template.ContentRegion Contentregion1;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;

		private void Page_Load(object sender, System.EventArgs e)
		{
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
			this.PlaceHolder1.PreRender += new System.EventHandler(this.PlaceHolder1_PreRender);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		/// <summary>
		/// Static, so shared by every request and user; changing it changes the breadcrumb title
		/// for all.
		/// </summary>
		public static string currentPageTitle = "Search Candidate";

		/// <summary>
		/// Builds a breadcrumb trail joined with " &gt; " under the current page title.
		/// </summary>
		public void ProcessBreadCrumbs()
		{
			LoudCarrot.WebControls.NavPath myNavPath = new LoudCarrot.WebControls.NavPath();

			myNavPath.PathSeparator = " > ";
			myNavPath.PageTitle = currentPageTitle;
         
			PlaceHolder1.Controls.Add(myNavPath);
		}

		/// <summary>
		/// Added at PreRender so the breadcrumb is built after page events have run.
		/// </summary>
		private void PlaceHolder1_PreRender(object sender, System.EventArgs e)
		{
			ProcessBreadCrumbs();

		}
	}
}
