/*
 * Adds one candidate to the long list of the position open in the company dashboard and, for a
 * candidate who did not apply, emails an invitation. The position sid comes from the
 * DASHBOARD_POSITION_SID company-session item and the candidate sid from session. Query values set
 * the Add button (shBtn), weighting (wt), applicant flag (isApplicant) and the candidate whose
 * address and mail language are used (canSid). A successful add marks the position Active, inserts
 * an open-job row and writes a window-closing script, then sends mail in the candidate's language.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;

using BrilaBex.CommonClasses;

using Brilabex.Admin.Biz.Entity;
using System.Data.SqlClient;
namespace BrilaBex.UI.Company
{
    using Candidate = Brilabex.Admin.Biz.Entity.Candidate;
    public class ConfirmLongList : BaseCompany
    {
        private void Page_Load(object sender, System.EventArgs e)
        {
            string candidateName = string.Empty;

            // On first load only: shBtn 0 shows the Add button and 1 hides it. Any other result,
            // including -1 from an empty value, leaves the markup setting.
            if (!IsPostBack)
            {
                int iShowAddButton = GetShowAddButtonFromQueryString();
                if (iShowAddButton == 0)
                {
                    btnAddToLongList.Visible = true;
                }
                else
                    if (iShowAddButton == 1)
                    {
                        btnAddToLongList.Visible = false;
                    }

                int candidateSid = GetCandidateSidFromSession();

                Candidate _Candidate = null;

                // Only the first name is shown, HTML-encoded because it goes into a label.
                _Candidate = (Candidate)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE", Session);

                if (null != _Candidate)
                {
                    candidateName = _Candidate.firstName;
                    lblCandidateName.Text = HttpUtility.HtmlEncode(candidateName);
                }

            }
        }
        private void btnAddToLongList_Click(object sender, System.EventArgs e)
        {
            string Lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
            bool bIsApplicant = false;

            string strConSubject = "";
            string strEmail = "";
            string strCanLanguage = string.Empty;
            try
            {

                Position _Position = null;
                // A missing isApplicant or canSid parameter makes ToString throw. The last catch
                // handles it, and nothing is written.
                bIsApplicant = Request.QueryString["isApplicant"].ToString() == "1";
                string CanSid = Request.QueryString["canSid"].ToString();
                // Only the first sid of a comma list is used: canSid=12,15 gives 12.
                if (CanSid.IndexOf(",") > -1)
                {
                    CanSid = CanSid.Substring(0, CanSid.IndexOf(","));
                }
                int i_CanSid = Convert.ToInt32(CanSid);
                // This candidate supplies only the mail address and language; the open-job row
                // below uses the candidate sid from session.
                Candidate _Candidate = BrilaBex.DBUtils.CandidateDBUtil.RetrieveCandidate(i_CanSid, GetGlobalResourceObject("Resources", "Lingo").ToString());
                strEmail = _Candidate.emailAddress;
                strCanLanguage = _Candidate.MailLanguage;

                _Position = GeneralUtil.GetPositionDetailsFromPositionSid(GetDashBoardPositionSidFromSession(), Lingo);

                // The position is set Active and saved before the open-job row is inserted, so
                // that write stands even when the insert is skipped or fails.
                _Position.Status = "Active";


                BrilaBex.DBUtils.CompanyDBUtil.updatePosition(_Position, Lingo);

                OpenJobDetails openJobDetails = null;

                int candidateSid = GetCandidateSidFromSession();
                int positionSid = GetDashBoardPositionSidFromSession();

                // Both sids must be positive. A missing session value gives -1, and the insert is
                // then skipped without a message.
                if (candidateSid > 0 && positionSid > 0)
                {
                    openJobDetails = new OpenJobDetails();

                    openJobDetails.CandidateSid = candidateSid;
                    openJobDetails.JobPositionSid = positionSid;
                    openJobDetails.IsShortListed = false;
                    openJobDetails.Weighting = GetCandidateWeightingFromQueryString();
                    openJobDetails = BrilaBex.DBUtils.CompanyDBUtil.insertOpenJobDetails(openJobDetails);
                }

                // The close script is written into the response before mail is sent, and the mail
                // step still runs on the server.
                Response.Write("<script language='javascript'>{ self.close(); }</script>");

                #region Send Mail
                MailMessages m_mailMessages = null;
                object objMailMessages = null;
                // A zh-CN candidate gets the Chinese template and a zh-CN link. Every other
                // language gets the default template and en-US.
                if (strCanLanguage == "zh-CN")
                {
                    objMailMessages = Global.MailMessages["Invitation Mail_zh_CN"];
                }
                else
                {
                    objMailMessages = Global.MailMessages["Invitation Mail"];
                }

                if (null != objMailMessages)
                {
                    m_mailMessages = (MailMessages)objMailMessages;
                }

                // Applicants get no invitation, and nothing is sent when the chosen template key
                // is not found.
                if (!bIsApplicant && null != m_mailMessages)
                {
                    try
                    {
                        double dActivationexpiry = 0;

                        // Without this configuration entry the expiry stays 0, and that value is
                        // passed into the mail body.
                        object objactivationexpiry = Global.Configuration["Activation expiry hrs"];
                        if (null != objactivationexpiry)
                        {
                            Brilabex.Admin.Biz.Entity.Configuration m_configuration = (Brilabex.Admin.Biz.Entity.Configuration)objactivationexpiry;
                            dActivationexpiry = Convert.ToDouble(m_configuration.ConfigValue);
                        }
                        if (null != m_mailMessages)
                        {
                            string strInvitationLink = string.Empty;

                            if (strCanLanguage == "zh-CN")
                            {
                                strInvitationLink = System.Configuration.ConfigurationManager.AppSettings["SiteURL"].ToString() +
                                this.ResolveUrl("~/UI/Company/Buffer/JobSummary.aspx?positionSid=" + _Position.Sid + "&&Lingo=zh-CN");

                            }
                            else
                            {
                                strInvitationLink = System.Configuration.ConfigurationManager.AppSettings["SiteURL"].ToString() +
                                    this.ResolveUrl("~/UI/Company/Buffer/JobSummary.aspx?positionSid=" + _Position.Sid + "&&Lingo=en-US");
                            }

                            // The link is the SiteURL app setting followed by the resolved
                            // JobSummary path carrying the position sid and language.
                            string strConBodyMail = GeneralUtil.CreateInvitationEmail(m_mailMessages.MailMessage, _Position.CompanyName, _Position.positionName,
                            strInvitationLink, dActivationexpiry.ToString());

                            strConSubject = BrilaBex.CommonClasses.GeneralUtil.CreateSubjectString(m_mailMessages.MailSubject, _Position);

                            try
                            {
                                // A send failure is only logged, so the add still stands and no
                                // redirect follows.
                                Email.SendHtmlMail(strEmail, strConSubject, strConBodyMail, "");
                            }
                            catch (Exception exc)
                            {
                                BrilaBex.CommonClasses.ErrorHandler.HandleError(exc);
                            }
                        }
                    }
                    catch
                    {
                        //don't do anything. Show only thank you page.
                        Response.Redirect(this.ResolveUrl("~/UI/Company/OpenJob/LongListThankYou.aspx"), false);
                        // Any other failure while building the mail, such as a missing SiteURL
                        // setting, sends the user to the thank-you page instead of the error
                        // handler.
                        return;
                    }
                }
                #endregion Send Mail
            }
            catch (SqlException exSql)
            {
                // 2627 is the SQL Server unique-key violation, raised when the row already exists.
                // The user is sent to the closing page instead of seeing an error.
                if (2627 == exSql.Number)
                {
                    Response.Redirect(this.ResolveUrl("~/UI/Company/OpenJob/DummyClose.aspx"), false);
                    return;
                }
                BrilaBex.CommonClasses.ErrorHandler.HandleError(exSql);
            }
            catch (Exception exception)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(exception);
            }


        }
        /// <summary>
        /// Returns -1 when the dashboard sid is absent or cannot be converted; the insert check
        /// above treats values below 1 as no position.
        /// </summary>
        private int GetDashBoardPositionSidFromSession()
        {
            int iPositionSid = -1;

            object objPositionSid = null;
            try
            {
                objPositionSid = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID", Session);

                if (null != objPositionSid)
                {
                    iPositionSid = Convert.ToInt32(objPositionSid);
                }
            }
            catch (Exception exception)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(exception);
            }

            return iPositionSid;
        }
        public double GetCandidateWeightingFromQueryString()
        {
            double iCandidateSid = -1;

            string strCandidateWeighting = string.Empty;
            try
            {
                strCandidateWeighting = Request.QueryString.Get("wt");

                if (string.Empty != strCandidateWeighting)
                {
                    iCandidateSid = Convert.ToDouble(strCandidateWeighting);
                }
            }
            catch (Exception exception)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(exception);
            }

            return iCandidateSid;
        }
        /// <summary>
        /// Reads shBtn the same way: an absent parameter gives 0, so the Add button is shown. An
        /// empty or non-numeric value gives -1.
        /// </summary>
        public int GetShowAddButtonFromQueryString()
        {
            int iCandidateSid = -1;

            string strCandidateSid = string.Empty;
            try
            {
                strCandidateSid = Request.QueryString.Get("shBtn");

                if (string.Empty != strCandidateSid)
                {
                    iCandidateSid = Convert.ToInt32(strCandidateSid);
                }
            }
            catch (Exception exception)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(exception);
            }

            return iCandidateSid;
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
            this.btnAddToLongList.Click += new System.EventHandler(this.btnAddToLongList_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        protected System.Web.UI.WebControls.Label lblCandidateName;
        protected System.Web.UI.WebControls.Button btnAddToLongList;

    }
}
