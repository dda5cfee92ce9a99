using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;


namespace UI.Request
{
	/// <summary>
	/// Summary description for SearchRequestPageInfo.
	/// </summary>
	public class SearchRequestPageInfo : System.Web.UI.Page
	{
		/// <summary>
		/// Runs on every load, postbacks included, so the control receives the Sid before it
		/// renders.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			string strCandiateSid = BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session).ToString();

			// An empty Sid leaves the control's candidateSid unset. Text that is not numeric
			// throws in Convert.ToInt32.
			if(strCandiateSid != null && strCandiateSid.Length > 0)
			{
				int candidateSid = Convert.ToInt32(strCandiateSid);
				CandidateAppliedJobHistory1.candidateSid = candidateSid; 
			}
		}
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected UI.UserControls.CandidateAppliedJobHistory CandidateAppliedJobHistory1;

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
