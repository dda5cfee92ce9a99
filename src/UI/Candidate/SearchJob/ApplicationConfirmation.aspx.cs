/*
 * Confirmation page for a job application; its back button returns to the job search results. It
 * also has progress helpers: GetScript builds a script tag that opens ProgressBar.aspx with the
 * session id, and DisplayScore steps an application-wide value from 0 to 100 under a key tied to
 * that session.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using com.brilabex.template;

namespace UI.Candidate.SearchJob
{
	public class ApplicationConfirmation : System.Web.UI.Page
	{
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.Button btnBack;
		protected com.brilabex.template.MasterPage MPContainer;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

        private string GetScript()
        {
            // Window features for a 200 by 100 popup with no toolbar, menu, scrollbars or
            // resizing.
            string strFeatures = "toolbar=no," +
                                "directories=no," +
                                "menubar=no," +
                                "scrollbars=no," +
                                "resizable=no," +
                                "height=100," +
                                "width=200";
            return string.Format("<script language=\"javascript\">window.open" + 
                                "('../ProgressBar/ProgressBar.aspx?id={0}', " + 
                                "'Progress','{1}');</script>",Session.SessionID, strFeatures);
        }

		private void DisplayScore()
		{
			// 101 steps, 30 ms apart, take about three seconds and block the request thread. The
			// session id in the key keeps concurrent sessions from overwriting each other's value.
			for(int i=0;i<=100;i++)
			{
				System.Threading.Thread.Sleep(30);
				Application["progress_"+Session.SessionID] = i;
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			// Passing false lets the page lifecycle finish instead of ending the response here.
			Response.Redirect("~/UI/Candidate/SearchJob/CandidateJobSearchResults.aspx", false);
		}
	}
}
