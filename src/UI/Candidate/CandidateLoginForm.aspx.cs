/*
 * Signs a candidate in and, when the link carried a position id, applies them to that position as
 * part of the login. Page_Load reads the query values, shows the matching messages and sends an
 * already signed-in candidate home. On postback, CustomValidator1's server check looks the
 * candidate up and stores the id in intCandidateSid, and btnLogin_Click relies on that field, so
 * validation must run before the click handler in the same request. A successful login fills the
 * session, may record an application and send an email, then redirects.
 */
namespace UI.Candidate
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Web;
    using System.Configuration;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using BrilaBex.DBUtils;
    using BrilaBex.CommonClasses;
    using BrilaBexCommonSession = BrilaBex.CommonClasses.BrilaBexCommonSession;
    using Brilabex.Admin.Biz.Entity;
    using System.Collections;

    /// <summary>
    ///		Summary description for CandidateLoginForm.
    /// </summary>
    public class CandidateLoginForm : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtLoginEmail;
        protected System.Web.UI.WebControls.TextBox txtPassword;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected System.Web.UI.WebControls.CustomValidator Customvalidator2;

        protected System.Web.UI.WebControls.ImageButton btnLogin;
        protected RetrieveCandidateInfo objRetrieveCandidateInfo = null;
        /// <summary>
        /// Position id from the positionSid query value; 0 means no position, and every apply step
        /// checks jobSid &gt; 0. A non-numeric value makes int.Parse throw in Page_Load.
        /// </summary>
        int jobSid = 0;
        /// <summary>
        /// Filled by GetPositionDetails with the position name; it stays empty when no position is
        /// found.
        /// </summary>
        public string jobSpecName = string.Empty;
        string destinationPage = "";
        string duplicateLogin = "";

        protected System.Web.UI.WebControls.Label message1;
        protected System.Web.UI.WebControls.Label message2;
        protected System.Web.UI.WebControls.Image imgCompanyLogo;
        protected System.Web.UI.WebControls.Label message3;
        protected System.Web.UI.WebControls.Label message4;
        protected System.Web.UI.WebControls.Label message5;
        protected System.Web.UI.WebControls.Label message6;


        private void Page_Load(object sender, System.EventArgs e)
        {
            // Language code from the global Resources file, passed along to the position and
            // company lookups.
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();

            if (null != this.Request.QueryString.Get("positionSid"))
            {
                jobSid = int.Parse(this.Request.QueryString.Get("positionSid"));
            }
            destinationPage = Request.QueryString["destination"];
            duplicateLogin = Request.QueryString["duplicated"];

            // message5 and message6 show for any non-empty destination or duplicated value; only
            // their presence matters, not their content.
            if (destinationPage != null && destinationPage.Length > 0)
            {
                this.message5.Visible = true;
            }
            if (duplicateLogin != null && duplicateLogin.Length > 0)
            {
                this.message6.Visible = true;
            }
            if (!IsPostBack)
            {
                
                //Set message displayed in the page

                if (jobSid > 0)
                {
                    // Only on the first load is the position shown and its id stored in Session
                    // under POSITION_SID.
                    GetPositionDetails(jobSid, lingo);
                    Session["POSITION_SID"] = jobSid;
                    this.message1.Visible = false;
                    this.message2.Visible = true;
                    this.message3.Visible = true;
                    this.message4.Visible = true;
                    
                }
            }

            // Runs on every load, so opening this page always drops any company sign-in flag from
            // the session.
            Session.Remove("CompanyLogined");

            // Redirect with endResponse false does not stop the page, so the rest of the lifecycle
            // still runs after it.
            if (Session["CandidateLogined"] == null)
            {
                objRetrieveCandidateInfo = new BrilaBex.CommonClasses.RetrieveCandidateInfo(Session);
            }
            else
            {
                Response.Redirect("~/UI/candidate/CandidateHome.aspx", false);
            }

        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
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
            this.CustomValidator1.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.CustomValidator1_ServerValidate);
        }
        #endregion

        public void btnLogin_Click(Object sender, System.EventArgs e)
        {

            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();

            if (Page.IsValid)
            {
                try
                {
                    // check if login email trying to login has already logged in. Prompt them to log out before next login
                    bool bDuplicateLogin = GeneralUtil.CheckDuplicateLogin(txtLoginEmail.Text, Session, System.Web.HttpContext.Current);
                    // A login name that is already signed in elsewhere is sent to DuplicateLogin
                    // before any session values are set. The return is needed because Redirect
                    // with false does not end execution.
                    if (bDuplicateLogin)
                    {
                        Response.Redirect("~/UI/Common/DuplicateLogin.aspx", false);
                        return;
                    }

                    
                    // intCandidateSid was set by CustomValidator1_ServerValidate while this
                    // postback was validated; -1 means the lookup failed or never ran.
                    if (intCandidateSid != -1)
                    {
                        Session["loginName"] = txtLoginEmail.Text;
                        Session["CandidateLogined"] = intCandidateSid;
                        
                        // Clearing the company flag and cache alongside setting the candidate
                        // items leaves the session holding only the candidate sign-in.
                        Session.Remove("CompanyLogined");
                        BrilaBexCommonSession.BrilaBexSession.RemoveCompanyCache(Session);
                        BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_SID", Session, intCandidateSid);
                        BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("IS_LOGGEDIN", Session, true);

                        if (jobSid > 0)
                        {
                            ArrayList resultList1 = CompanyDBUtil.retrievePosition(jobSid, lingo);

                            if (null != resultList1)
                            {
                                // if there is position in given position id
                                if (resultList1.Count > 0)
                                {
                                    Position posObj = (Position)resultList1[0];
                                    // Status is compared with the exact string Close, so any other
                                    // text, including a different case, counts as open.
                                    bool isClosed = posObj.Status == "Close";
                                    if (!isClosed)
                                    {

                                        GetPositionDetails(jobSid, lingo);
                                        // The confirmation email goes out whenever the position is
                                        // open, before the check for an existing application.
                                        SendConfirmationEmail(intCandidateSid, jobSid, lingo);

                                        Applicants applicants = null;
                                        ArrayList list = CompanyDBUtil.retrieveApplicants(jobSid, intCandidateSid, lingo);
                                        // A new application is recorded only when
                                        // retrieveApplicants returns null. A non-null list, even
                                        // an empty one, falls through to the destination or home
                                        // redirect.
                                        if (list == null)
                                        {
                                            applicants = new Applicants();
                                            applicants.CandidateSid = intCandidateSid;
                                            applicants.JobPositionSid = jobSid;
                                            applicants.DateApplied = DateTime.Now.Date;

                                            Applicants applicant = CompanyDBUtil.insertApplicants(applicants);

                                            // After the application is inserted, the candidate's
                                            // invitation for this position is marked Active.
                                            CandidateDBUtil.updateInvitationStatus(intCandidateSid, jobSid, "Active");

                                            // Example: position Sales Lead gives
                                            // QualificationQuestionnaire.aspx?positionName=Sales
                                            // Lead&destination=~/UI/Candidate/SearchJob/ApplicationConfirmation.aspx,
                                            // built by plain string formatting.
                                            Response.Redirect(string.Format("{0}?positionName={1}&destination={2}",
                                                    "~/UI/candidate/QualificationQuestionnaire.aspx",
                                                    posObj.positionName,
                                                    "~/UI/Candidate/SearchJob/ApplicationConfirmation.aspx"),
                                                        false
                                                );
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                        // The destination is followed only if IsLocalUrl accepts it; otherwise the
                        // candidate lands on CandidateHome.
                        if (destinationPage != null && destinationPage.Length > 0 && IsLocalUrl(destinationPage))
                        {
                            Response.Redirect(destinationPage, false);
                            return;
                        }

                        Response.Redirect("~/UI/candidate/CandidateHome.aspx", false);
                        return;
                    }
                    else
                    {
                        // Reached when the page passed validation but no candidate id was set.
                        CustomValidator1.ErrorMessage = "Email or Password entered is incorrect";
                        CustomValidator1.IsValid = false;
                    }
                }
                catch (Exception ex)
                {
                    ErrorHandler.HandleError(ex);
                }
            }
        }

        private void SendConfirmationEmail(int candidateSid, int positionSid, string lingo)
        {

            // The position supplies the company id, company name and position name used below.
            Position position = GeneralUtil.GetPositionDetailsFromPositionSid(positionSid, lingo);

            string emailAddress = CandidateDBUtil.GetCandidateEmailAddress(candidateSid);
            if (emailAddress.Length > 0)
            {
                // Replace carriage return with HTML line break
                string confirmationMessage = CompanyDBUtil.retrieveConfirmationEmail(position.CompanySid);
                confirmationMessage = confirmationMessage.Replace("\r\n", "<br>");

                // The CRLF replacement above runs first and leaves an empty message empty. An
                // empty company message selects the built-in template path; a non-empty one is
                // sent as-is with a fixed subject.
                if (confirmationMessage == "")
                {

                    string mailLanguage = string.Empty;
                    MailMessages mail = null;

                    SqlConnection conn = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString());

                    try
                    {
                        // Reads the candidate's preferred mail language. With no matching row,
                        // mailLanguage stays empty and the English template is used.
                        string queryString = "SELECT mailLanguage FROM Candidate " +
                                          " WHERE emailAddress=@emailAddress";

                        DataSet candidateMailType = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteDataset(conn, CommandType.Text, queryString,
                            new SqlParameter("@emailAddress", emailAddress));

                        if (candidateMailType.Tables[0].Rows.Count > 0)
                        {
                            mailLanguage = candidateMailType.Tables[0].Rows[0]["mailLanguage"].ToString();
                        }

                    }
                    finally
                    {

                        // Dispose in finally closes the connection even when the query throws.
                        conn.Dispose();
                    }

                    // Only the exact value zh-CN picks the Chinese template and link language;
                    // anything else, including empty, uses the English ones.
                    if (mailLanguage == "zh-CN")
                    {
                        mail = (MailMessages)Global.MailMessages["Confirmation Mail_zh_CN"];
                    }

                    else
                    {
                        mail = (MailMessages)Global.MailMessages["Confirmation Mail"];
                    }

                    // If the chosen template key is missing from Global.MailMessages, no email is
                    // sent.
                    if (mail != null)
                    {
                        // The link is SiteURL plus the resolved login page path, followed by
                        // ?Lingo=zh-CN or ?Lingo=en-US to match the mail language.
                        string siteURL = ConfigurationManager.AppSettings["SiteURL"].ToString() + this.ResolveUrl("~/UI/candidate/CandidateLoginForm.aspx");
                        if (mailLanguage == "zh-CN")
                        {
                            siteURL = siteURL + "?Lingo=zh-CN";
                        }
                        else
                        {

                            siteURL = siteURL + "?Lingo=en-US";
                        }
                        string strMessage = GeneralUtil.CreateConfirmationEmail(mail.MailMessage, position.CompanyName,
                            position.positionName, siteURL);

                        string strSubject = GeneralUtil.CreateSubjectString(mail.MailSubject, position);

                        Email.SendHtmlMail(emailAddress, strSubject, strMessage);
                    }
                }
                else
                {
                    Email.SendHtmlMail(emailAddress, "Confirmation of Application", confirmationMessage);
                }
            }
        }
        /// <summary>
        /// Defaults to -1 on each request. Only CustomValidator1_ServerValidate overwrites it, with
        /// the looked-up id or -1.
        /// </summary>
        int intCandidateSid = -1;

        /// <summary>
        /// Returns true only for relative URLs. Leading //, /\ or \ are rejected first because
        /// browsers may read them as a path to another host. For example,
        /// ~/UI/candidate/CandidateHome.aspx passes, while any absolute http URI fails.
        /// </summary>
        private static bool IsLocalUrl(string url)
        {
            string trimmed = url.Trim();
            if (trimmed.StartsWith("//") || trimmed.StartsWith("/\\") || trimmed.StartsWith("\\"))
            {
                return false;
            }
            Uri uri;
            return Uri.TryCreate(trimmed, UriKind.RelativeOrAbsolute, out uri) && !uri.IsAbsoluteUri;
        }

        private void CustomValidator1_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {

            // With both fields filled, the credentials are checked and the id is stored for
            // btnLogin_Click; -1 fails CustomValidator1.
            if (txtLoginEmail.Text.Length > 0 && txtPassword.Text.Length > 0)
            {
                intCandidateSid = CandidateDBUtil.RetrieveCandidateSid(txtLoginEmail.Text, txtPassword.Text);
                if (intCandidateSid == -1)
                {
                    args.IsValid = false;
                }
            }
            else
            {
                // An empty field fails Customvalidator2 instead. That leaves CustomValidator1
                // valid, but Page.IsValid is still false.
                Customvalidator2.IsValid = false;
            }
        }
        //first time visit the page, if GET link with position sid, we should get the position details to show.

        private void GetPositionDetails(int positionSid, string lingo)
        {
            // Position ids of zero or below are ignored.
            if (!(positionSid > 0))
                return;

            ArrayList resultList1 = CompanyDBUtil.retrievePosition(positionSid, lingo);

            if (null != resultList1)
            {
                // if there is position in given position id
                if (resultList1.Count > 0)
                {
                    Position positionObj = (Position)resultList1[0];
                    jobSpecName = positionObj.positionName;

                  

                    // Looks up the position's owning company to read its logo.
                    ArrayList resultList2 = CompanyDBUtil.RetrieveCompany(positionObj.CompanySid, lingo);

                    if (null != resultList2)
                    {
                        if (resultList2.Count > 0)
                        {
                            Company companyObj = (Company)resultList2[0];
                            // A non-null logo is put in Session under COMPANY_LOGO, where
                            // Session.Add replaces any earlier value, and imgCompanyLogo is made
                            // visible.
                            if (null != companyObj.Logo)
                            {
                                Session.Add("COMPANY_LOGO", companyObj.Logo);
                                imgCompanyLogo.Visible = true;
                            }
                        }
                    }
                }
            }
        }
    }
}
