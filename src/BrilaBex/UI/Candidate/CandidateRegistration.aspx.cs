/*
 * Shows the candidate sign-up form and creates the candidate account. Page_Load first reads the
 * switch in the configuration file that turns registration off, and a `positionSid` in the query
 * string that loads the position's job matrix id. Every request that gets to the end of Page_Load
 * is then sent to the resume upload page, with the position and matrix ids in the URL. The
 * create-account handler writes the candidate through a stored procedure, stores the new id and
 * login flags in the session, checks for a duplicate login, and sends a welcome mail. It then
 * redirects to the resume builder. Only the jobSid and jobMatrixSid fields carry state between
 * these steps, within one request.
 */
namespace BrilaBex.UI.Candidate
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Microsoft.ApplicationBlocks.Data;
    using Brilabex.Admin.Biz.Entity;
    using BrilaBex.CommonClasses;
    using scirecdotnet.DataClasses.Admin.Parameters;
    using scirecdotnet.DataClasses.Admin.StoredProcedures;

    public class CandidateRegistration : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected System.Web.UI.WebControls.Label lblException;
        protected System.Web.UI.WebControls.TextBox txtFname;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox txtMname;
        protected System.Web.UI.WebControls.TextBox txtLname;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.TextBox txtEmail;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.TextBox txtPassword;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected System.Web.UI.WebControls.TextBox txtConfirmPassword;
        protected System.Web.UI.WebControls.Panel registrationForm;
        protected System.Web.UI.WebControls.Panel alternateMessage;
        protected System.Web.UI.WebControls.Label message1;
        protected System.Web.UI.WebControls.Button btnCreateacc;
        protected System.Web.UI.WebControls.Image imgCompanyLogo;
        protected System.Web.UI.WebControls.Label message2;
        protected System.Web.UI.WebControls.Label message3;
        protected System.Web.UI.WebControls.Label message4;
        protected System.Web.UI.WebControls.HyperLink lnkLogin;
        protected System.Web.UI.WebControls.Label lblCompanyName;
        protected System.Web.UI.WebControls.Panel pnlFromOtherSite;

        /// <summary>
        /// Position name taken from the first position that GetPositionRedirectURLInfo or
        /// GetPositionDetails finds; it stays empty when no position is loaded.
        /// </summary>
        public string jobSpecName = string.Empty;

        #region instance variables

        /// <summary>
        /// Stays -1 unless a position lookup finds a row, so a URL built with no position carries
        /// jobMatrixSid=-1.
        /// </summary>
        int jobMatrixSid = -1;
        /// <summary>
        /// Set from the query string on every request, since page fields are not kept between
        /// postbacks; 0 means no position was given.
        /// </summary>
        int jobSid = 0;

        #endregion

        #region Intialization

        /// <summary>
        /// The language code from the global resources picks which language the position lookup
        /// uses. Either branch ends in the redirect at the bottom of the method.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // ToString throws here if the "Lingo" resource is missing, before any other work is
            // done.
            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();

            //Check if the Candidate registration is disabled for Brilabex
            bool regFlag = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["DisableCandidateRegistration"]);
            // Convert.ToBoolean returns false for a missing (null) setting, so registration stays
            // enabled unless the setting is present and true.
            if (regFlag)
            {
                //Hide the Registration Form
                registrationForm.Visible = false;
                //Show the Alternate message
                alternateMessage.Visible = true;
            }
            else
            {
                //Flag if the Candidate was directed from another site to Sign up for a Position or an Account altogether
                if (null != Request.QueryString.Get("positionSid"))
                {
                    // Int32.Parse throws on a value that is not numeric, and nothing here catches
                    // it. A value of 0 or less passes, but the lookup then returns at once.
                    jobSid = Int32.Parse(Request.QueryString.Get("positionSid"));
                    GetPositionRedirectURLInfo(jobSid, lingo);
                }
                // On the first load, the panel for candidates sent from another site is hidden
                // unless a position id above 0 was given.
                if (!IsPostBack)
                {
                    if (jobSid > 0)
                    {
                    }
                    else
                    {
                        pnlFromOtherSite.Visible = false;
                    }
                }
            }
            // The configured SiteURL and the resolved page path are joined with no separator. For
            // example, positionSid=12 with a matrix id of 7 gives
            // "...CandidateResumeUpload.aspx?positionSid=12&jobMatrixSid=7", and no positionSid
            // gives "positionSid=0&jobMatrixSid=-1".
            string url = "{0}{1}?positionSid={2}&jobMatrixSid={3}";
            string urlStr = string.Format(url, System.Configuration.ConfigurationManager.AppSettings["SiteURL"],
                ResolveUrl("~/UI/candidate/CandidateResumeUpload.aspx"), this.jobSid, this.jobMatrixSid);
            // Passing true ends the response, so page processing for this request stops at this
            // call.
            Response.Redirect(urlStr, true);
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
            this.btnCreateacc.Click += new System.EventHandler(this.btnCreateacc_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Clears any earlier error text, then runs the steps in this order: insert,
        /// duplicate-login check, welcome mail, redirect. The insert must come first, because it
        /// puts the new candidate id and the login flags into the session.
        /// </summary>
        private void btnCreateacc_Click(object sender, System.EventArgs e)
        {
            lblException.Text = "";
            // Works only when every validator on the page passed, including the required fields,
            // the email pattern and the password comparison.
            if (this.Page.IsValid)
            {
                try
                {
                    //InsertRecord in Candidate Table
                    InsertRecord();

                    //Check for duplicate logins
                    bool result = GeneralUtil.CheckDuplicateLogin(txtEmail.Text, Session, Context);
                    // A duplicate login sends the user to the duplicate-login page, and no welcome
                    // mail is sent. Passing false lets the request finish normally.
                    if (result)
                    {
                        Response.Redirect("~/UI/Common/DuplicateLogin.aspx", false);
                        return;
                    }


                    //Send him mail welcoming him
                    try
                    {
                        // A mail failure is logged and swallowed, so the account still counts as
                        // created and the redirect below still runs.
                        SendMail(txtEmail.Text, txtPassword.Text);
                    }
                    catch (Exception mailEx)
                    {
                        ErrorHandler.HandleError(mailEx);
                        //Not Throwing Exception as the registration has to go on
                    }
                    // The one-argument Redirect ends the response, so a candidate with a position
                    // goes to the personal details page. The CreateResume redirect below is
                    // reached only when jobSid is 0 or less.
                    if (jobSid > 0)
                    {
                        Response.Redirect("~/UI/candidate/resumebuilder/personaldetails/PersonalInfo.aspx");
                    }
                    Response.Redirect("~/UI/candidate/ResumeBuilder/CreateResume.aspx", false);
                }
                catch (System.Data.SqlClient.SqlException sqlEx)
                {
                    // SQL Server error 2601 is a duplicate key on a unique index. The message
                    // assumes that the email address is the unique column.
                    if (sqlEx.Number == 2601)
                    {

                        lblException.Text = "Email id Already Exists";

                    }
                    else if (sqlEx.Message != "")
                    {
                        // Any other SQL error with a message shows its raw text; an empty message
                        // leaves the label blank.
                        lblException.Text = sqlEx.Message;
                    }
                    else
                    {
                        lblException.Text = "";
                    }
                }
                catch (System.Exception ex)
                {
                    // Errors other than SQL errors show their message in place of the form's
                    // result.
                    lblException.Text = ex.Message;
                }
            }
        }

        #endregion


        #region  Insert Record
        /// <summary>
        /// Runs the candidate insert procedure on the proxy connection, using the form fields as
        /// parameters. On success it reads the output candidate id and marks the session as logged
        /// in.
        /// </summary>
        private void InsertRecord()
        {
            //InsertRecord Candidate Details
            scirecdotnet.DataClasses.Admin.Parameters.spI_Candidate cmdCandidate = new scirecdotnet.DataClasses.Admin.Parameters.spI_Candidate(true);
            scirecdotnet.DataClasses.Admin.StoredProcedures.spI_Candidate dataProvider_Candidate = new scirecdotnet.DataClasses.Admin.StoredProcedures.spI_Candidate(true);
            try
            {
                cmdCandidate.SetUpConnection(Globals.CONST_CONNSTRING_PROXY);
                cmdCandidate.Param_firstName = new System.Data.SqlTypes.SqlString(txtFname.Text);
                cmdCandidate.Param_lastName = new System.Data.SqlTypes.SqlString(txtLname.Text);
                cmdCandidate.Param_middleName = new System.Data.SqlTypes.SqlString(txtMname.Text);
                cmdCandidate.Param_password = new System.Data.SqlTypes.SqlString(txtPassword.Text);
                cmdCandidate.Param_emailAddress = new System.Data.SqlTypes.SqlString(txtEmail.Text);
                // Execute takes the command by ref. After it runs, Param_candidateSid holds the id
                // that the procedure produced.
                dataProvider_Candidate.Execute(ref cmdCandidate);

                // The same id goes into the candidate session item CANDIDATE_SID and into
                // Session["CandidateLogined"]. Both are set before the duplicate-login check runs.
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_SID", Session, cmdCandidate.Param_candidateSid.Value);
                // Only the first name is trimmed. For example, first "Ann " and last "Lee" give
                // "Ann Lee".
                Session["LOGIN_USERNAME"] = txtFname.Text.Trim() + " " + txtLname.Text;
                Session["CandidateLogined"] = cmdCandidate.Param_candidateSid.Value;
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("IS_LOGGEDIN", Session, true);
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                // SQL errors go up to btnCreateacc_Click, which handles the duplicate-key case.
                throw sqlEx;
            }
            catch (Exception ex)
            {
                // Other errors are shown but not rethrown, so the caller goes on to the duplicate
                // check and the mail even though the insert failed.
                lblException.Text = ex.Message;
            }
            finally
            {
                // Closes the connections on both the parameter object and the procedure object,
                // whether the insert succeeded or not.
                if (cmdCandidate != null)
                {
                    if (cmdCandidate.SqlConnection != null)
                    {
                        cmdCandidate.SqlConnection.Close();
                    }
                }
                if (dataProvider_Candidate != null)
                {
                    if (dataProvider_Candidate.Connection != null)
                    {
                        dataProvider_Candidate.Connection.Close();
                    }
                }
            }
        }


        #endregion


        /// <summary>
        /// Chooses the welcome template from the language stored for this email address, then fills
        /// the template with the user name and password and sends it as HTML. No mail is sent when
        /// the template is not in Global.MailMessages.
        /// </summary>
        private void SendMail(string userName, string password)
        {
            try
            {
                string mailLang = string.Empty;
                using (System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.AppSettings["ConnectionString"].ToString()))
                {
                    // The email is passed as a parameter, not joined into the SQL text. Only the
                    // first matching row is read.
                    string sqlText = "SELECT mailLanguage FROM Candidate " +
                  " WHERE emailAddress=@emailAddress";
                    DataSet ds = SqlHelper.ExecuteDataset(myConnection, CommandType.Text, sqlText,
                        new System.Data.SqlClient.SqlParameter("@emailAddress", txtEmail.Text));
                    // With no row, or with a DBNull language (whose ToString is ""), mailLang
                    // stays empty and the English branch is used.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        mailLang = ds.Tables[0].Rows[0]["mailLanguage"].ToString();
                    }
                }
                // Only the exact string "zh-CN" selects the Chinese template. Any other value,
                // including "zh-cn", uses "Welcome".
                if (mailLang == "zh-CN")
                {
                    StringBuilder retStr = new StringBuilder();
                    retStr.Append("<b>感谢您注册了Scirec!</b>");
                    retStr.Append("<P>你的注册信息如下:</P>");
                    retStr.Append("<b>电邮:</b>");
                    retStr.Append(txtEmail.Text);
                    retStr.Append("<BR>");
                    retStr.Append("<b>密码:</b>");
                    retStr.Append(txtPassword.Text);
                    retStr.Append("<p><a href='http://www.brilabex.example'>点击此处登录</a>");
                    retStr.Append("</p><p>Scirec客服</p>");
                    //Retrieve Welcome Email
                    Brilabex.Admin.Biz.Entity.MailMessages welcomeMail = null;
                    // A template missing from the application's mail message list leaves
                    // welcomeMail null, and the method ends without sending or raising an error.
                    object mailEntry = Global.MailMessages["Welcome_zh_CN"];
                    if (null != mailEntry)
                    {
                        welcomeMail = (Brilabex.Admin.Biz.Entity.MailMessages)mailEntry;
                    }
                    if (null != welcomeMail)
                    {
                        // The body comes from the stored template, filled in by
                        // GeneralUtil.CreateWelcomeEmail.
                        string mailBody = GeneralUtil.CreateWelcomeEmail(welcomeMail.MailMessage, userName, password);
                        BrilaBex.CommonClasses.Email.SendHtmlMail(txtEmail.Text, welcomeMail.MailSubject, mailBody);
                    }
                }
                else
                {
                    StringBuilder retStr = new StringBuilder();
                    retStr.Append("<b>Thank you for Registering at Brilabex!</b>");
                    retStr.Append("<P>Your registration information is as follows:</P>");
                    retStr.Append("<b>Email:</b>");
                    retStr.Append(txtEmail.Text);
                    retStr.Append("<BR>");
                    retStr.Append("<b>Password:</b>");
                    retStr.Append(txtPassword.Text);
                    retStr.Append("<p><a href='http://www.brilabex.example'>Click here to login</a>");
                    retStr.Append("</p><p>Brilabex Customer Service Team</p>");

                    //Retrieve Welcome Email
                    Brilabex.Admin.Biz.Entity.MailMessages welcomeMail = null;
                    object mailEntry = Global.MailMessages["Welcome"];
                    if (null != mailEntry)
                    {
                        welcomeMail = (Brilabex.Admin.Biz.Entity.MailMessages)mailEntry;
                    }
                    if (null != welcomeMail)
                    {
                        string mailBody = GeneralUtil.CreateWelcomeEmail(welcomeMail.MailMessage, userName, password);
                        BrilaBex.CommonClasses.Email.SendHtmlMail(txtEmail.Text, welcomeMail.MailSubject, mailBody);
                    }
                }


            }
            catch (HttpException hExc)
            {
                // An HttpException is swallowed. Only this ErrorCode also redirects to
                // CreateResume, with false so the response is not ended.
                if (-2147467259 == hExc.ErrorCode)
                {
                    Response.Redirect("~/UI/candidate/ResumeBuilder/CreateResume.aspx", false);
                }
                return;
            }

            catch (System.Exception ex)
            {
                // Other errors go up to btnCreateacc_Click, which logs them and carries on.
                throw ex;
            }
        }


        /// <summary>
        /// Loads the position in the given language and copies its name and job matrix id into the
        /// page fields that the redirect URL uses.
        /// </summary>
        private void GetPositionRedirectURLInfo(int positionSid, string lingo)
        {
            if (positionSid <= 0) return;

            System.Collections.ArrayList alPositions = DBUtils.CompanyDBUtil.retrievePosition(positionSid, lingo);
            if (null != alPositions)
            {
                if (alPositions.Count > 0)
                {
                    // Only the first position in the list is used. With a null or empty list,
                    // jobSpecName and jobMatrixSid keep their defaults.
                    Position oPosition = (Position)alPositions[0];

                    jobSpecName = oPosition.positionName;
                    jobMatrixSid = oPosition.JobMatrixSID;
                }
            }
        }
        /// <summary>
        /// Does the same as GetPositionRedirectURLInfo, then also loads the position's company. It
        /// fills the logo or the company-name labels from that company.
        /// </summary>
        private void GetPositionDetails(int positionSid, string lingo)
        {

            if (positionSid <= 0) return;

            System.Collections.ArrayList alPositions = DBUtils.CompanyDBUtil.retrievePosition(positionSid, lingo);
            if (null != alPositions)
            {
                if (alPositions.Count > 0)
                {
                    Position oPosition = (Position)alPositions[0];
                    jobSpecName = oPosition.positionName;
                    jobMatrixSid = oPosition.JobMatrixSID;
                    ArrayList alCompanies = DBUtils.CompanyDBUtil.RetrieveCompany(oPosition.CompanySid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());

                    if (null != alCompanies)
                    {
                        if (alCompanies.Count > 0)
                        {
                            Company oCompany = (Company)alCompanies[0];


                            // With a logo, the bytes are put in Session["COMPANY_LOGO"] and the
                            // image is shown. Without one, the company name goes into the website
                            // message.
                            if (null != oCompany.Logo)
                            {
                                Session.Add("COMPANY_LOGO", oCompany.Logo);
                                imgCompanyLogo.Visible = true;
                            }
                            else
                            {
                                message4.Text = string.Format(" {0} website.", oCompany.Name);
                            }
                            lblCompanyName.Text = oCompany.Name + " ";
                        }
                    }
                }
            }
        }
    }
}
