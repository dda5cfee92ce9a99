using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.UI.Candidate;
using BrilaBex.CommonClasses;

namespace UI.Candidate.ResumeBuilder.SelfProfiling
{
	/// <summary>
	/// Summary description for ResumeSample.
	/// </summary>
	public class ResumeSample : BrilaBex.UI.Candidate.BaseCandidate
	{
		protected BrilaBex.UI.Candidate.SummaryTest resumeSummary;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.ContentRegion body;
		protected com.brilabex.template.MasterPage MPContainer;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Registers a hidden field named by postEventSourceID with the value "btnNext".
			Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");

			// The sample is shown without the print button but with the sample section; both flags
			// are set on every load, postbacks included.
			this.resumeSummary.ShowHidePrintButton = false;
			this.resumeSummary.ShowResumeSamplePart = true;
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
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
