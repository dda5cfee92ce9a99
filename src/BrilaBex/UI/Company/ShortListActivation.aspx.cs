/*
 * Shows the short list of candidates for the dashboard position and, on confirmation, activates
 * that position. The position and the short list are read first from the company session
 * ("DASHBOARD_POSITION", "DASHBOARD_POSITION_SID", "DASHBOARD_SHORT_LIST"). When they are absent,
 * they are loaded from the database and cached back, so later postbacks and paging read the
 * session copy. Confirming records each candidate against the position and sets it to "Selecting"
 * with an activation time. It then sends one invitation to the non-applicants and a notification
 * to each applicant in the language stored for their address, and redirects to LongListThankYou.
 * Grid binding turns each candidate name into a link that opens an abridged summary in a popup
 * window.
 */
#region

using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using Template = com.brilabex.template;
using Configuration = Brilabex.Admin.Biz.Entity.Configuration;

#endregion

namespace BrilaBex.UI.Company
{
    /// <summary>
    /// The ShortListActivation class.
    /// </summary>
    public class ShortListActivation : BaseCompany
    {
        /// <summary>
        /// Cell indexes into each DataGridItem. They must match the order of the grid's columns,
        /// because SetItemsToGrid reads cells by position.
        /// </summary>
        private const int RANK_COLUMN = 0;
        private const int CANDIDATE_COLUMN = 1;
        private const int SEARCH_RESULT_COLUMN = 2;
        private const int HIDDEN_CANDIDATE_SID_COLUMN = 3;
        /// <summary>
        /// Page opened by the popup script attached to each candidate link, as opposed to the
        /// link's own NavigateUrl.
        /// </summary>
        private const string CANDIDATE_LONG_LIST_SUMMARY = "~/UI/Company/OpenJob/CandidateResumeAbridgedSummary.aspx";
        protected Template.ContentRegion title;
        protected Template.ContentRegion leftpanel;
        protected Button btnBackToLongList;
        protected Button btnConfirmActivation;
        protected Label lblJobPositionSid;
        protected Label lblJobPositionName;
        protected DataGrid dgLongList;
        protected Template.ContentRegion body;
        protected Label lblNumberofCandidates;
        protected Template.MasterPage MPContainer;

        private void Page_Load(object sender, EventArgs e)
        {
            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
            try
            {
                if (!IsPostBack)
                {
                    // Session first, database second. See GetDashBoardPositionFromPositionSid.
                    Position positionDetails = GetDashBoardPositionFromPositionSid(lingo);
                    if (null != positionDetails)
                    {
                        lblJobPositionSid.Text = positionDetails.Sid.ToString();
                        lblJobPositionName.Text = positionDetails.positionName;
                    }

                    // Binding also stores the short list in the session, and the confirm handler
                    // reads it from there.
                    BindDataToGrid(lingo);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }


        
        /// <summary>
        /// GetDashBoardPositionFromPositionSid.
        /// </summary>
        /// <param name="lingo"></param>
        private Position GetDashBoardPositionFromPositionSid(string lingo)
        {
            Position positionDetails = null;
            object sessionItem = null;
            try
            {
                // A position cached by this page or by CloseJobThankYou is used as is, with no
                // database call.
                sessionItem =  BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION", Session);
                if (null != sessionItem)
                {
                    positionDetails = (Position)sessionItem;
                }
                else
                {
                    int positionSid = GetDashBoardPositionSidFromSession();
                    // Only a positive sid reaches the database. The -1 "missing" value leaves
                    // positionDetails null.
                    if (positionSid > 0)
                    {
                        ArrayList positionDetailssss = CompanyDBUtil.retrievePosition(positionSid, lingo);
                        if (null != positionDetailssss)
                        {
                            if (positionDetailssss.Count > 0)
                            {
                                positionDetails = (Position)positionDetailssss[0];
                                // Cached so that the confirm click and later postbacks skip the
                                // database.
                                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION", Session, positionDetails);                                       
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

            return positionDetails;
        }


        /// <summary>
        /// GetDashBoardPositionSidFromSession.
        /// </summary>
        private int GetDashBoardPositionSidFromSession()
        {
            // -1 means no sid in the session, or one that could not be converted.
            int positionSid = -1;

            object position = null;
            try
            {
                position = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID", Session);
                if (null != position)
                {
                    // Accepts a boxed int or a numeric string. Anything else throws and is handled
                    // below, leaving -1.
                    positionSid = Convert.ToInt32(position);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

            return positionSid;
        }


        #region Web Form Designer generated code
        
        /// <summary>
        /// OnInit.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// InitializeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgLongList.PageIndexChanged += new DataGridPageChangedEventHandler(this.dgLongList_PageIndexChanged);
            this.dgLongList.EditCommand += new DataGridCommandEventHandler(this.dgLongList_EditCommand);
            this.dgLongList.ItemDataBound += new DataGridItemEventHandler(this.dgLongList_ItemDataBound);
            this.btnBackToLongList.Click += new EventHandler(this.btnBackToLongList_Click);
            this.btnConfirmActivation.Click += new EventHandler(this.btnConfirmActivation_Click);
            this.Load += new EventHandler(this.Page_Load);

        }
        #endregion

        private void btnBackToLongList_Click(object sender, EventArgs e)
        {
            // For sid 42 this builds ".../CandidateLongList.aspx?positionSid=42&itemIndex="
            // followed by the grid index from the query string, with -1 when the session holds no
            // sid. Passing false to Redirect does not end the response, so the rest of the page
            // cycle still runs.
            Response.Redirect(string.Format("{0}?positionSid={1}&itemIndex={2}",
                this.ResolveUrl("~/UI/Company/OpenJob/CandidateLongList.aspx"), GetDashBoardPositionSidFromSession(), GetGridItemIndexFromQueryString()), false);  
        }


        /// <summary>
        /// btnConfirmActivation_Click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirmActivation_Click(object sender, EventArgs e)
        {
            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
            try
            {
                ArrayList shortListCandidate = null;

                object shortListCandidates = null;

                MailMessages openJobInvitationMessage = null;
                MailMessages openJobNotificationMessage = null;
                MailMessages openJobNotificationMessage_zh_CN = null;


                string emailRecepients = string.Empty;
                string notificationEmailContent_zh_CN = string.Empty;
                string notificationEmailContent = string.Empty;
                string notificationEmailSubject_zh_CN = string.Empty;
                string notificationEmailSubject = string.Empty;

                object configObject = null;
                Configuration configuration = null;

                // Seeded by BindDataToGrid. If it is absent, nothing is recorded or mailed, but
                // the final redirect still happens.
                shortListCandidates = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_SHORT_LIST", Session);
                if (null != shortListCandidates)
                {
                    shortListCandidate = (ArrayList)shortListCandidates;
                }

                //get the email address of the sender
                configObject = null;
                string fromEmailAddress = string.Empty;
                // If the setting is missing, fromEmailAddress stays empty. The invitation below is
                // sent to it, with the candidates in Bcc.
                configObject = Global.Configuration["fromEmailAddress"];
                if (null != configObject)
                {
                    configuration = (Configuration)configObject;
                    fromEmailAddress = Convert.ToString(configuration.ConfigValue);
                }

                // A null or empty short list, or a missing position, skips all updates and mail
                // and goes straight to the redirect at the end.
                if (null != shortListCandidate)
                {
                    if (shortListCandidate.Count > 0)
                    {
                        Position positionDetails = GetDashBoardPositionFromPositionSid(lingo);
                        if (null != positionDetails)
                        {
                            // First pass: every short-listed candidate is recorded against the
                            // position. Candidates who are not applicants are also collected into
                            // a comma-separated list.
                            for (int index = 0; index < shortListCandidate.Count; index++)
                            {
                                OpenJobDetails shortListCanidateDetails = (OpenJobDetails)shortListCandidate[index];

                                // Runs for every short-listed candidate, applicant or not, before
                                // any mail is attempted.
                                CompanyDBUtil.UpdateOpenJobDetails(positionDetails.Sid, shortListCanidateDetails.CandidateSid);

                                if (!shortListCanidateDetails.IsApplicant)
                                {
                                    emailRecepients += shortListCanidateDetails.EmailId + ",";
                                }
                            }

                            if (emailRecepients.Length > 0)
                            {
                                // Drops the trailing separator, e.g. "a@x,b@y," becomes "a@x,b@y".
                                // An empty list is left unchanged.
                                emailRecepients = emailRecepients.Substring(0, emailRecepients.Length - 1);
                            }

                            // The status and activation time are saved first. positionDetails is
                            // then replaced by what updatePosition returns, and every later step
                            // (Sid, ActivationTime, CompanyName) reads from that returned object.
                            positionDetails.Status = "Selecting";
                            positionDetails.ActivationTime = System.DateTime.Now;                           
                            positionDetails = CompanyDBUtil.updatePosition(positionDetails, lingo);

                            openJobInvitationMessage = null;
                            openJobNotificationMessage = null;
                            openJobNotificationMessage_zh_CN = null;
                            
                            object openJobInvitationMessageObject = null;
                            object openJobNotificationMessageObject = null;
                            object openJobNotificationMessageObject_zh_CN = null;

                            // Templates are looked up by name and any of them may be absent. A
                            // missing one leaves its local null and skips the mail that needs it.
                            openJobInvitationMessageObject = Global.MailMessages["Invitation Mail"];
                            openJobNotificationMessageObject = Global.MailMessages["Notification Mail"];
                            openJobNotificationMessageObject_zh_CN = Global.MailMessages["Notification Mail_zh_CN"];
                            

                            if (null != openJobInvitationMessageObject)
                            {
                                openJobInvitationMessage = (MailMessages)openJobInvitationMessageObject;
                            }

                            if (null != openJobNotificationMessageObject)
                            {
                                openJobNotificationMessage = (MailMessages)openJobNotificationMessageObject;
                            }
                            if (null != openJobNotificationMessageObject_zh_CN)
                            {
                                openJobNotificationMessage_zh_CN = (MailMessages)openJobNotificationMessageObject_zh_CN;
                            }

                            // The mail stage runs only if the English notification or the
                            // invitation template exists. With only the zh_CN template present,
                            // the whole block is skipped, including the "Active" status updates.
                            if (null != openJobNotificationMessage || null != openJobInvitationMessage)
                            {
                                try
                                {
                                    // Stays 0 when the setting is missing, which puts the expiry
                                    // at the activation time itself.
                                    double adHocJobInvitationExpiryHours = 0.0;
                                    configObject = null;
                                    configObject = Global.Configuration["Activation expiry hrs"];
                                    if (null != configObject)
                                    {
                                        configuration = (Configuration)configObject;
                                        // A setting of "48" gives 48.0. The same number goes as
                                        // text into the invitation body ("48"), and the expiry
                                        // below becomes the activation time plus 48 hours.
                                        adHocJobInvitationExpiryHours = Convert.ToDouble(configuration.ConfigValue);
                                    }

                                    DateTime openJobInvitationExpiryDate = positionDetails.ActivationTime.AddHours(adHocJobInvitationExpiryHours);

                                    // Sent only when the template exists and the first pass found
                                    // at least one non-applicant.
                                    if (null != openJobInvitationMessage && emailRecepients.Length > 0)
                                    {
                                        // The candidates who are not applicants get one invitation, in Bcc so
                                        // that none sees the others' addresses.
                                        string openJobInvitationLink = System.Configuration.ConfigurationManager.AppSettings["SiteURL"].ToString() + this.ResolveUrl("~/UI/Company/Buffer/JobSummary.aspx?positionSid=" + positionDetails.Sid + "&&Lingo=en-US");
                                        // The subject comes from the template subject and the
                                        // position. The body is filled with the company name,
                                        // position name, JobSummary link for this position and the
                                        // expiry hours. The address list built in the first pass
                                        // is the last argument.
                                        Email.SendHtmlMail(fromEmailAddress, GeneralUtil.CreateSubjectString(openJobInvitationMessage.MailSubject, positionDetails), GeneralUtil.CreateInvitationEmail(openJobInvitationMessage.MailMessage, positionDetails.CompanyName, positionDetails.positionName, openJobInvitationLink, adHocJobInvitationExpiryHours.ToString()), emailRecepients);
                                    }

                                    if (null != openJobNotificationMessage || null != openJobNotificationMessage_zh_CN)
                                    {
                                        // Second pass over the same list. Only applicants are
                                        // handled here, since non-applicants were covered by the
                                        // invitation.
                                        for (int index = 0; index < shortListCandidate.Count; index++)
                                        {
                                            OpenJobDetails shortListCanidateDetails = (OpenJobDetails)shortListCandidate[index];

                                            if (shortListCanidateDetails.IsApplicant)
                                            {
                                                string dateApplied = string.Empty;
                                                // The first applicant row supplies the apply date,
                                                // e.g. a DateApplied of 5 March gives its short date
                                                // string. With no rows, dateApplied stays empty.
                                                ArrayList applicantsList =  CompanyDBUtil.retrieveApplicants(positionDetails.Sid, shortListCanidateDetails.CandidateSid, lingo);
                                                if (applicantsList.Count > 0)
                                                {
                                                    Applicants applicants = (Applicants)applicantsList[0];
                                                    dateApplied = applicants.DateApplied.ToShortDateString();
                                                }

                                                // The English and Chinese texts are both built for
                                                // each applicant. The content strings live outside
                                                // the loop, so a language whose template is missing
                                                // keeps its initial empty subject and body.
                                                if (null != openJobNotificationMessage)
                                                {
                                                    string openJobInvitationLink = System.Configuration.ConfigurationManager.AppSettings["SiteURL"].ToString() + this.ResolveUrl("~/UI/candidate/CandidateLoginForm.aspx");
                                                    
                                                    //Support multilingual email
                                                    openJobInvitationLink = openJobInvitationLink + "?Lingo=en-US";

                                                    notificationEmailContent = GeneralUtil.CreateNotificationEmail(openJobNotificationMessage.MailMessage, positionDetails.CompanyName, positionDetails.positionName, dateApplied, openJobInvitationLink);
                                                    notificationEmailSubject = GeneralUtil.CreateSubjectString(openJobNotificationMessage.MailSubject, positionDetails);
                                                }
                                                if (null != openJobNotificationMessage_zh_CN)
                                                {
                                                        string openJobInvitationLink = System.Configuration.ConfigurationManager.AppSettings["SiteURL"].ToString() + this.ResolveUrl("~/UI/candidate/CandidateLoginForm.aspx");
                                                        
                                                        //Support multilingual email
                                                        openJobInvitationLink = openJobInvitationLink + "?Lingo=zh-CN";

                                                        notificationEmailContent_zh_CN = GeneralUtil.CreateNotificationEmail(openJobNotificationMessage_zh_CN.MailMessage, positionDetails.CompanyName, positionDetails.positionName, dateApplied, openJobInvitationLink);
                                                        notificationEmailSubject_zh_CN = GeneralUtil.CreateSubjectString(openJobNotificationMessage_zh_CN.MailSubject, positionDetails);
                                                }
                                                // The candidate's invitation is marked "Active"
                                                // before the mail is attempted, so the status is set
                                                // even when the send below fails.
                                                CandidateDBUtil.updateInvitationStatus(shortListCanidateDetails.CandidateSid, positionDetails.Sid, "Active");
                                                
                                                // Send a email to candidate according to candidate's email language
                                                try
                                                {

                                                    string mailLanguage = string.Empty;
                                                    // The mail language is looked up per applicant by
                                                    // email address, and the first matching row wins.
                                                    using (SqlConnection conn = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString()))
                                                    {
                                                        string queryMailLanguage = "SELECT mailLanguage FROM Candidate  WHERE emailAddress=@emailAddress";   // emailAddress must be used instead of firstName, because several candidates may have the same firstName
                                                        // A null EmailId is sent as an empty string, because
                                                        // a null parameter value would not be passed to SQL
                                                        // Server.
                                                        DataSet ds = SqlHelper.ExecuteDataset(conn, CommandType.Text, queryMailLanguage, new SqlParameter("@emailAddress", (object)shortListCanidateDetails.EmailId ?? string.Empty));
                                                        if (ds.Tables[0].Rows.Count > 0)
                                                            mailLanguage = ds.Tables[0].Rows[0]["mailLanguage"].ToString();
                                                    }
                                                    // Only the exact value "zh-CN" selects the Chinese
                                                    // text. Any other value, an empty column or no
                                                    // matching row all fall back to the English text.
                                                    if (mailLanguage == "zh-CN")
                                                        Email.SendHtmlMail(shortListCanidateDetails.EmailId, notificationEmailSubject_zh_CN, notificationEmailContent_zh_CN, "");
                                                    else
                                                        Email.SendHtmlMail(shortListCanidateDetails.EmailId, notificationEmailSubject, notificationEmailContent, "");
                                                        
                                                }
                                                catch (Exception ex)
                                                {
                                                    // A failed lookup or send is logged for this
                                                    // applicant only, and the loop continues with the
                                                    // next one.
                                                    ErrorHandler.HandleError(ex);
                                                }
                                                
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                    // Any other failure in the mail stage still lands on the
                                    // thank-you page. The return skips the outer redirect, and the
                                    // database updates made before this point remain.
                                    Response.Redirect(this.ResolveUrl("~/UI/Company/OpenJob/LongListThankYou.aspx"), false);
                                    return;
                                }
                            }                            
                             
                        }                        
                    }
                }
                // Normal exit. It is also reached when there was no short list or no position,
                // with nothing done.
                Response.Redirect(this.ResolveUrl("~/UI/Company/OpenJob/LongListThankYou.aspx"), false);                
            }
            catch (Exception ex)
            {
                // An exception before the redirect, such as a failed session cast, is handled here
                // and the user stays on this page.
                ErrorHandler.HandleError(ex); 
            }   
        }
        
        

        /// <summary>
        /// BindDataToGrid.
        /// </summary>
        private void BindDataToGrid(string lingo)
        {
            // A list already in the session takes priority over the database, which also keeps
            // paging on the same data.
            ArrayList shortListCandidates = GetShortListFromSession();
            if (null != shortListCandidates)
            {
                // An empty session list disables confirmation and leaves the count label
                // untouched.
                if (shortListCandidates.Count > 0)
                {
                    dgLongList.DataSource = shortListCandidates;
                    dgLongList.DataBind();
                    BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_SHORT_LIST", Session, shortListCandidates);
                    // The count label is set only on this session branch, not on the database
                    // branch below.
                    lblNumberofCandidates.Text = shortListCandidates.Count.ToString();

                    btnConfirmActivation.Enabled = true;
                }
                else
                {
                    btnConfirmActivation.Enabled = false;
                }
            }
            else
            {
                // Without a session list, the list is loaded for a positive dashboard sid. With
                // sid -1, nothing is bound and the button keeps its markup state.
                int positionSid = GetDashBoardPositionSidFromSession();
                if (positionSid > 0)
                {
                    shortListCandidates = CompanyDBUtil.RetrieveOpenJobDetailsSelectedCandidates(positionSid, false, lingo);
                    if (null != shortListCandidates)
                    {
                        if (shortListCandidates.Count > 0)
                        {
                            dgLongList.DataSource = shortListCandidates;
                            dgLongList.DataBind();
                            // Cached so that the confirm click and paging read this same list.
                            BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_SHORT_LIST", Session, shortListCandidates);
                            btnConfirmActivation.Enabled = true;
                        }
                        else
                        {
                            btnConfirmActivation.Enabled = false;
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// GetShortListFromSession.
        /// </summary>
        private ArrayList GetShortListFromSession()
        {
            ArrayList shortListCandidates = null;

            try
            {
                object shortListCandidatesFromSession = null;
                shortListCandidatesFromSession = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_SHORT_LIST", Session);
                if (null != shortListCandidatesFromSession)
                {
                    shortListCandidates = (ArrayList)shortListCandidatesFromSession;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

            return shortListCandidates;
        }
        

        /// <summary>
        /// dgLongList_ItemDataBound.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgLongList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {     
            try
            {
                switch(e.Item.ItemType)
                {
                    // These rows carry no data item, so there is nothing to decorate.
                    case ListItemType.Header:
                    case ListItemType.Footer:
                    case ListItemType.Separator:
                        return;                                               
                }

                object item = null;
                OpenJobDetails openJobDetails = null;
                try
                {
                    item = e.Item.DataItem;
                    if (null != item)
                    {
                        // A data item of another type throws InvalidCastException, which is
                        // handled, and the row is left as bound.
                        openJobDetails = (OpenJobDetails)item;                        
                    }
                }
                catch (Exception ex)
                {
                    ErrorHandler.HandleError(ex);
                }

                if (null != openJobDetails)
                {
                    SetItemsToGrid(openJobDetails, e.Item);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
    
        /// <summary>
        /// dgLongList_EditCommand.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void dgLongList_EditCommand(object source, DataGridCommandEventArgs e)
        {
            
        }

        /// <summary>
        /// SetItemsToGrid.
        /// </summary>
        /// <param name="openJobDetails"></param>
        /// <param name="item"></param>
        private void SetItemsToGrid(OpenJobDetails openJobDetails, DataGridItem item)
        {
            try
            {
                TableCell cell = null;                
                
                // The candidate cell must hold a HyperLink as its first control, or the cast
                // throws and is handled below.
                cell = (TableCell)item.Controls[CANDIDATE_COLUMN];

                HyperLink lnkCandidateName = (HyperLink)cell.Controls[0];
                // The bound name is HTML-encoded before it is rendered as link text.
                lnkCandidateName.Text = System.Web.HttpUtility.HtmlEncode(lnkCandidateName.Text);
                System.Text.StringBuilder link = new System.Text.StringBuilder();
                link.Append("~/UI/candidate/resumebuilder/SelfProfiling/CandidateSummary.aspx");
                link.Append("?canSid=");
                link.Append(openJobDetails.CandidateSid);
                link.Append("&lType=1");
                link.Append("&wt=");
                link.Append(openJobDetails.Weighting);
                link.Append("&shBtn=1");
                // For CandidateSid 17 and Weighting 3 this gives
                // "~/UI/candidate/resumebuilder/SelfProfiling/CandidateSummary.aspx?canSid=17&lType=1&wt=3&shBtn=1",
                // resolved against the application path.
                lnkCandidateName.NavigateUrl = this.ResolveUrl(link.ToString());
                // Called for every row with the same type and key. ClientScriptManager registers a
                // type/key pair once, so the script appears on the page a single time.
                Page.ClientScript.RegisterStartupScript(
                    this.GetType(),
                    "openWindow", 
                    GeneralUtil.createOpenWindowJavascript("CandidateDetails"), false);

                link = new System.Text.StringBuilder();
                link.Append(CANDIDATE_LONG_LIST_SUMMARY);
                link.Append("?canSid=");
                link.Append(openJobDetails.CandidateSid);
                link.Append("&lType=1");
                link.Append("&wt=");
                link.Append(openJobDetails.Weighting);
                link.Append("&shBtn=1");

                // Opens the abridged summary through the openWindow script registered above. The
                // trailing "return false" stops the browser from also following NavigateUrl.
                string windowLink = "openWindow( '" + this.ResolveUrl(link.ToString()) +  "', 700, 700, 150, 150, 1, 1);return false;";
                lnkCandidateName.Attributes.Add("onClick", windowLink);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
    
        
        /// <summary>
        /// dgLongList_PageIndexChanged.
        /// </summary>
        private void dgLongList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The new page index must be set before rebinding, which then reads the cached session
            // list.
            dgLongList.CurrentPageIndex = e.NewPageIndex;    
            BindDataToGrid(GetGlobalResourceObject("Resources", "Lingo").ToString());
        }
    }
}
