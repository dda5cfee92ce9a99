namespace UI.Candidate.ResumeBuilder.SelfProfiling
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using BrilaBex.CommonClasses;

	/// <summary>
	/// Summary description for CandidateSummary.
	/// </summary>
	public class CandidateSummary : BrilaBex.UI.Candidate.BaseCandidate
	{
		protected BrilaBex.UI.Candidate.SummaryTest resumeSummary;
		#region Constructors

		#endregion

		#region Protected Members
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected Button btnNext;
		protected com.brilabex.template.ContentRegion body;
		protected com.brilabex.template.MasterPage MPContainer;

		#endregion

		#region Web Form Designer generated code

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Adds a hidden field holding btnNext under the name in postEventSourceID, on every
			// request including postbacks.
			this.Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");
			//Controls Initialization 
			resumeSummary.ShowHidePrintButton = true;
		}

		/// <summary>
		/// InitializeComponent runs before base.OnInit so the Click and Load handlers are attached
		/// before those events fire.
		/// </summary>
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
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// Passing false keeps the response from ending with a ThreadAbortException.
			Response.Redirect("~/UI/candidate/resumebuilder/SelfProfiling/PublishResume.aspx", false);
		}
	}
}
