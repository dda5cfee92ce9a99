namespace UI.UserControls 
{
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Microsoft.ApplicationBlocks.Data;
	using BrilaBex.CommonClasses;
    using BrilaBex.DBUtils;

	/// <summary>
	/// Lists open jobs for the RTP named by RTPName. Set RTPName before Load, because the grid
	/// binds in Page_Load; an empty name is passed on as is.
	/// </summary>
	public class JobFeed : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataGrid dgOpenPositions;

		#region Instance Variables
		private string rtpName = "";
		#endregion

		#region Properties
		///<summary>
		/// Name of the RTP to pull the Jobs from
		///</summary>
		public string RTPName
		{
			set { this.rtpName = value;} 
			get { return rtpName;}
		}

		#endregion
		
		#region Intialization
		private void Page_Load(object sender, System.EventArgs e)
		{
            // The query and bind run on every request, postbacks included.
            System.Collections.ArrayList rtArr = CompanyDBUtil.RetrieveJobFeed(true, "", rtpName);
            dgOpenPositions.DataSource = rtArr;
            dgOpenPositions.DataBind();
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
