/*
 * Shows a candidate's reward balance and membership credential links, and lets the candidate issue
 * rewards. On the first request the candidate id is read from the candidate session, kept in view
 * state for the later button click, and passed to the RewardBalance user control. The balance
 * section is hidden when there is no reward record, or when no membership credential record exists
 * for the candidate's RTP; in the second case only the input link is shown. Issuing rewards
 * updates the candidate's job status records and redirects to a thank-you page.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using com.brilabex.template;

using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using Brilabex.Admin.Biz.Entity;

namespace UI.Candidate.Rewards
{
	/// <summary>
	/// Summary description for RewardsBalance.
	/// </summary>
    public class RewardsBalance : System.Web.UI.Page
    {

        #region General Objects for page
        protected ContentRegion title;
        protected System.Web.UI.WebControls.Image imgQuestion;
        protected MasterPage MPContainer;
        protected ContentRegion leftpanel;
        protected System.Web.UI.HtmlControls.HtmlGenericControl reconcile;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnIssueRewards;
        protected System.Web.UI.WebControls.Label lblBalance;
        protected System.Web.UI.HtmlControls.HtmlTableRow updateMembership;
        protected System.Web.UI.HtmlControls.HtmlTableRow inputMembership;
        protected System.Web.UI.HtmlControls.HtmlAnchor updateLink;
        protected System.Web.UI.HtmlControls.HtmlAnchor inputLink;
        protected System.Web.UI.HtmlControls.HtmlTableRow balance;
        protected System.Web.UI.HtmlControls.HtmlGenericControl txtCurrentBalance;
        protected UI.UserControls.RewardBalance RewardBalance1;

        private void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (!this.IsPostBack)
                {
                    // Convert.ToInt32 turns a missing (null) session value into 0, so candidateid
                    // is 0 when no candidate is in session.
                    int candidateid = System.Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
                    // The id is kept as a string in view state, so btnIssueRewards_ServerClick can
                    // recover it on postback without reading the session.
                    this.ViewState["candidateID"] = candidateid.ToString();

                    RewardBalance1.CandidateID = candidateid;


                    System.Collections.ArrayList arrBalance = OpenJobStatusDBUtil.GetCandidateReward(candidateid, false);
                    // Only the first reward record is shown. With no records, the balance reads 0
                    // and every balance control is hidden.
                    if (arrBalance.Count > 0)
                    {
                        RewardBalance rewardBalance = (RewardBalance)arrBalance[0];
                        lblBalance.Text = rewardBalance.Balance;
                    }
                    else
                    {
                        lblBalance.Text = "0";
                        RewardBalance1.Visible = false;
                        reconcile.Visible = false;
                        txtCurrentBalance.Visible = false;
                        lblBalance.Visible = false;
                    }

                    string RTPName = BrilaBexCommonSession.BrilaBexSession.GetCandidateRTPSession();
                    int recordExist = 0;
                    string inputURL = "";

                    // NORTP is compared case-insensitively. For that value no credential lookup is
                    // made, so recordExist stays 0 and the input branch below runs with an empty
                    // link.
                    if (RTPName.ToUpper() != "NORTP")
                    {
                        recordExist = MembershipCredentialsDBUtil.CheckMembershipCredentials(candidateid, RTPName);
                        // For example, an RTP name of X gives the relative path
                        // ..\X\XMemberCredentials.aspx.
                        inputURL = "..\\" + RTPName + "\\" + RTPName + "MemberCredentials.aspx";
                    }
                    bool recExists = true;
                    // Any nonzero result from CheckMembershipCredentials counts as an existing
                    // record.
                    if (recordExist == 0)
                    {
                        recExists = false;
                    }

                    if (recExists == true)
                    {
                   
                        updateLink.HRef = inputURL;
                        updateMembership.Visible = true;
                        inputMembership.Visible = false;
                    }
                    else
                    {
                       
                        // Without credentials, the whole balance row is hidden as well, leaving
                        // only the link to enter them.
                        inputLink.HRef = inputURL;
                        inputMembership.Visible = true;
                        updateMembership.Visible = false;

                        RewardBalance1.Visible = false;
                        reconcile.Visible = false;
                        balance.Visible = false;
                        txtCurrentBalance.Visible = false;
                        lblBalance.Visible = false;
                    }
                }

            }
            catch (Exception ex) { ErrorHandler.HandleError(ex); }

        }

        #endregion END OF PAGE OBJECTS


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
			this.btnIssueRewards.ServerClick += new System.EventHandler(this.btnIssueRewards_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
        
        #region - Operation Controls -- NEW.
        private void btnIssueRewards_ServerClick(object sender, System.EventArgs e)
        {
            try
            {
                // If the view state lacks candidateID, the ToString call throws and the error is
                // logged, so there is no update and no redirect.
                int candidateid = int.Parse(this.ViewState["candidateID"].ToString());
                RewardBalance1.CandidateID = candidateid;

                BrilaBex.DBUtils.OpenJobStatusDBUtil.OpenJobStatus_Update(candidateid, false);

                // This is a relative URL, resolved against this page's folder.
                Response.Redirect("RewardRedeemThanks.aspx", false);
           }
            catch (Exception ex) { ErrorHandler.HandleError(ex); }
        }
        #endregion End of the functions
    }
}
