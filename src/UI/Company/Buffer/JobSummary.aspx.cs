namespace UI.Company.Buffer
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// Summary description for JobSummary.
	/// </summary>
	public class JobSummary : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btnApply;

		/// <summary>
		/// Reset on every request. Page_Load sets it again before the click handler runs, since
		/// Load fires before postback events.
		/// </summary>
		int jobSummaryID = 0;
		private void Page_Load(object sender, System.EventArgs e)
		{
			using (BrilaBex.CommonClasses.AddCopy acAddCopy = new BrilaBex.CommonClasses.AddCopy())
			{
				jobSummaryID = acAddCopy.GetPositionSid();
			}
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
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			// With no position id above zero, the button does nothing.
			if (jobSummaryID > 0)
			{
				Response.Redirect
					(
					System.Configuration.ConfigurationManager.AppSettings["SiteURL"] +
					"/en/UI/candidate/CandidateRegistration.aspx?positionSid=" +
					jobSummaryID 
					);
			}
		}
		
	}
}
