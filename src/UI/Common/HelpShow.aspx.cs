namespace UI.Common
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using BrilaBex.CommonClasses;
	/// <summary>
	/// Summary description for HelpShow.
	/// </summary>
	public class HelpShow : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblHelp;

		#region Event Handlers

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Both query string values are required; if either is missing, ToString on null throws
			// before the help lookup.
			lblHelp.Text = GeneralUtil.ShowHelpContents(this.Request.QueryString["PageName"].ToString(),this.Request.QueryString["ComponentName"].ToString());
		}
		#endregion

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
