/*
 * Shows a progress bar for the current candidate's processing by reading a shared status value and
 * redrawing on a timer. Page_Load gets the candidate id from the session, and showProcess looks up
 * that id in Global.ScoreStatus, a dictionary that other code also reads. Values 1 to 9 draw a
 * partial bar and post the form again after two seconds, so the page polls itself. The value 10
 * sends the user on to the next page. The value 11 shows an error and moves on after five seconds.
 * Both of these remove the candidate's entry from the dictionary.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;
using KWLApp.REView;




namespace BrilaBex.UI.Candidate
{
	/// <summary>
	/// Summary description for ProcessBar.
	/// </summary>
	public class ProcessBar : System.Web.UI.Page
	{
		/// <summary>
		/// Status read from Global.ScoreStatus. It runs from 1 to 9 while work is in progress, 10
		/// when finished and 11 on error. Any other value draws nothing.
		/// </summary>
		int state =0;
        int candidateSid = 0;

		#region Controls
        protected System.Web.UI.WebControls.Label lblMessages;

        protected System.Web.UI.WebControls.Label lblPercent;
        protected System.Web.UI.WebControls.Panel panelProgress; 
        protected System.Web.UI.WebControls.Panel panelBarSide;

		#endregion

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web Form 设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

        #region Methods
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Turns off caching so that each two-second repost gets the current status from the
            // server.
            this.Context.Response.Cache.SetCacheability(HttpCacheability.NoCache);

            // The cast assumes the session holds an int under CANDIDATE_SID.
            candidateSid = (int)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session);
            showProcess();

        }

        private void showProcess()
        {  
            #region process
            // Adds a null placeholder the first time a candidate polls, so the indexer below
            // cannot throw KeyNotFoundException.
            if (!Global.ScoreStatus.ContainsKey(candidateSid))
                Global.ScoreStatus.Add(candidateSid, null);

            if (Global.ScoreStatus[candidateSid] != null)
            {
                state = Convert.ToInt32(Global.ScoreStatus[candidateSid].ToString());
            }
            else {
                // A candidate with no status yet is shown as 20% done.
                state = 2;
            }

            if (state > 0 && state < 10)
            {
                // Each step is 45 pixels wide and 10 percent of the total. For example, a state of
                // 4 gives a 180-pixel bar and the text "40%".
                panelProgress.Width = state * 45;
                lblPercent.Text = "Completion of processing is " + (state * 10) + "%";
                this.Page.ClientScript.RegisterStartupScript(
                    this.GetType(), "setTimeout",
                    "<script>window.setTimeout(\"window.document.forms[0].submit();\",2000);</script>");
            }

            //completed
            if (state == 10)
            {
                panelProgress.Width = state * 45;
                lblPercent.Text = "Completion of processing is " + (state * 10) + "%";
                
                // Removes the entry before redirecting, so the next run for this candidate starts
                // from an empty status.
                Global.ScoreStatus.Remove(candidateSid);
                Response.Redirect("~/UI/candidate/CandidateRegistrationSummarizeExperience.aspx");
            }

            //error
            if (state == 11)
            {
                // Draws a full 450-pixel bar (10 × 45) for the error state instead of 11 × 45.
                panelProgress.Width = (state - 1) * 45;
                lblPercent.Text = "Something wrong happened during the upload file.";
                // Keeps only the text after the last slash, which is the bare page name. The
                // script below navigates to that name relative to the current folder.
                string pn = "~/UI/candidate/CandidateRegistrationSummarizeExperience.aspx".Substring("~/UI/candidate/CandidateRegistrationSummarizeExperience.aspx".LastIndexOf("/") + 1);
                Global.ScoreStatus.Remove(candidateSid);
                this.Page.ClientScript.RegisterStartupScript(
                    this.GetType(), "setTimeout",
                    "<script>window.setTimeout('window.location=\"" + pn + "\";',5000);</script>");
            }

            #endregion
        }
        #endregion

        
	}
}
