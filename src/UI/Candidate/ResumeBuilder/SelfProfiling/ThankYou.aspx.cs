/*
 * Finishes self-profiling registration. On every load it first marks the session candidate as
 * submitted, then shows a thank-you message. If the raw session holds a positive POSITION_SID, it
 * looks that position up and, unless the status is "Close", shows the position name in the first
 * box. btnStart sends the candidate on to the experience-title step.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

namespace UI.Candidate.ResumeBuilder.SelfProfiling
{
	/// <summary>
	/// Summary description for ThankYou.
	/// </summary>
	public class ThankYou : System.Web.UI.Page
	{
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected System.Web.UI.HtmlControls.HtmlAnchor A1;
		protected System.Web.UI.HtmlControls.HtmlAnchor A3;
		protected System.Web.UI.HtmlControls.HtmlAnchor A4;
		protected System.Web.UI.HtmlControls.HtmlAnchor A5;
		protected System.Web.UI.HtmlControls.HtmlAnchor A6;
		protected System.Web.UI.HtmlControls.HtmlAnchor A2;
		protected System.Web.UI.HtmlControls.HtmlGenericControl frame1;
		protected System.Web.UI.WebControls.Panel pnlWithPositionID;
		protected System.Web.UI.WebControls.Panel pnlFirstBox;
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.Button btnStart;
		protected System.Web.UI.WebControls.Label lblPositionName;

		private void Page_Load(object sender, System.EventArgs e)
		{
			int canSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));


			// There is no IsPostBack check, so the submit also runs again on the postback from
			// btnStart, before its redirect.
			SubmitResume();
			DisplayInformation();

		}
		#region private methods
		
		private void DisplayInformation()
		{
			// Default state: the position panel is shown, the first box is hidden, and the title
			// uses the Rx2030 resource text.
			pnlWithPositionID.Visible = true;
			pnlFirstBox.Visible = false;				
			String registerDisplay = "Thank you for completing your registration with "+ (string)GetGlobalResourceObject("Resources","Rx2030") +"<SUP class=small_text> </SUP>";
			lblTitle.Text = registerDisplay; 
			// Reads the Session key directly rather than through BrilaBexSession; only values
			// above zero lead to a lookup.
			if(Session["POSITION_SID"] !=null)
			{
				int posSid = Convert.ToInt32(Session["POSITION_SID"].ToString());
				if(posSid>0)
				{
					SetUpInformationByPositionDetail(posSid,this.GetGlobalResourceObject("Resources","Lingo").ToString());
				}
			}
		}
		/// <summary>
		/// Uses only the first position returned. The status must equal "Close" exactly to hide the
		/// position details.
		/// </summary>
		private void SetUpInformationByPositionDetail(int positionSid, string lingo)
		{			
			if (positionSid<=0)
			{				
				return;
			}						
			ArrayList positionList = CompanyDBUtil.retrievePosition(positionSid,lingo); 
			if ( null != positionList)
			{
				if(positionList.Count >0)
				{
					Brilabex.Admin.Biz.Entity.Position thePosition =(Brilabex.Admin.Biz.Entity.Position) positionList[0];
					bool isClose =  (thePosition.Status !=null && thePosition.Status =="Close")?true:false;
					ArrayList companyList;
					companyList =  CompanyDBUtil.RetrieveCompany(thePosition.CompanySid,lingo); 
					if ( !isClose)
					{
						Brilabex.Admin.Biz.Entity.Company  theCompany = (Brilabex.Admin.Biz.Entity.Company)companyList[0];					
						lblPositionName.Text = thePosition.positionName;
						lblTitle.Text = "Thank You for Registering";
						pnlFirstBox.Visible = true;
						pnlWithPositionID.Visible = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Does nothing when there is no candidate in session. Otherwise it sets status to 1, saves
		/// the candidate, and flags RESUME_PUBLISHED.
		/// </summary>
		private void SubmitResume()
		{
			if(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE", Session)!=null)   
			{
				Brilabex.Admin.Biz.Entity.Candidate candidate = (Brilabex.Admin.Biz.Entity.Candidate) BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE", Session);
				candidate.status = 1;				
				CandidateDBUtil.UpdateCandidate(candidate);
				// Set Resume Status to Ready for the Advanced Resume
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("RESUME_PUBLISHED", Session, 1);
			}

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
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnStart_Click(object sender, System.EventArgs e)
		{			
			// Passing true ends the current response once the redirect is sent.
			Response.Redirect("~/UI/candidate/resumebuilder/ProfessionalExperience/ExperienceTitle.aspx", true);

		}
	}
}
