using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Biz.Entity;


namespace BrilaBex.UI.Company
{
    /// <summary>
    /// Summary description for CandidateShortList.
    /// </summary>
    public class CandidateShortList : BaseCompany
    {
        //folloing constans are used by Candidate Search Report Generator.
        private const int RANK_COLUMN = 0;//index to get Rank of Candidate
        private const int SEARCH_RESULT_COLUMN = 2;//index to get rating for current search
        private const int HIDDEN_CANDIDATE_SID_COLUMN = 4;//index to hidden controll that stores the candidate's SID. 	

        private const int ZERO = 0;
        private const int MAX_LOOP = 0;

        //constants to manage session variable	
        private const bool FIRSTBILL_SENT=true;
        /// <summary>
        /// Status written back to the position when the shortlist is cleared.
        /// </summary>
        private const string STATUS_SELECTING = "Active";
        private const int SEARCH_ATTEMPT_ONE=1;

        protected com.brilabex.template.ContentRegion title;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected System.Web.UI.WebControls.Button btnOpenJobSpec;
        protected System.Web.UI.WebControls.Button btnActivateList;
        protected System.Web.UI.WebControls.Label lblJobPositionSid;
        protected System.Web.UI.WebControls.Label lblJobPositionName;
        protected System.Web.UI.WebControls.Label lblNoOfCandidates;
        protected System.Web.UI.WebControls.Button btnClear;
        protected com.brilabex.template.ContentRegion body;
        protected com.brilabex.template.MasterPage MPContainer;

        /// <summary>
        /// Initializing the input controls on the page.
        /// visiblities of the controls are set by default on desiging the page
        /// handling html and server side visiblility seperatly is done
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {   
			//enh09 start
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();

            // Position lookup runs only on the first request. Postbacks keep the label values from
            // view state.
            Position position = null;
            try
            {
                if (!IsPostBack)
                {
                    position = GetPositionDetailsFromPositionSid(lingo);
                    if (null != position)
                    {
                        lblJobPositionSid.Text = position.Sid.ToString();
                        lblJobPositionName.Text = position.positionName;
						//enh09 end
                        //enh06 start
                        try
                        {
                            
                            // A position already in "Shortlisting" is sent straight to the
                            // activated list page. Redirect with false does not end the response,
                            // so the return stops the rest of this handler.
                            if ("Shortlisting" == position.Status)
                            {                                
                                Response.Redirect("~/UI/Company/OpenJob/ActivatedShortList.aspx", false);
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            ErrorHandler.HandleError(ex);
                        }
                        //enh06 end
                    }//if end
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }//PageLoad method ends here

        /// <summary>
        /// This method retrieves job position details based on given job position Sid.
        /// This method retrieves job position Sid from the query string.
        /// </summary>
        /// <param name="lingo">lingo passed for multi language support</param>
        /// <returns>instance of Position</returns>
        private Position GetPositionDetailsFromPositionSid(string lingo)
        {
            // Returns null when the query sid is not positive or no row is found. Otherwise the
            // first row is returned and also stored in the session as DASHBOARD_POSITION, which
            // btnClear_Click reads later.
            Position position = null;
            try
            {
                //Gets job position Sid from query string
                int positionSid = GetPositionSidFromQueryString();

                ArrayList positions;
                if (positionSid > 0)
                {
                    //method retrieves position from DB
                    positions = CompanyDBUtil.retrievePosition(positionSid, lingo);
                    if (null != positions)
                    {
                        if (positions.Count > 0)
                        {
                            position = (Position)positions[0];
                            // important!!! store position in session as we will be requiring the position 
                            //subsequent pages.
                            BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION", Session, position);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
            return position;
        }

        /// <summary>
        /// This method retrieves jos position Sid from query strin passed to this page.
        /// </summary>
        /// <returns></returns>
        private int GetPositionSidFromQueryString()
        {
            // Stays -1 when the value is not numeric or overflows Int32, because the Convert
            // exception is caught and nothing is stored in the session.
            int positionSid=-1;
            string sid = string.Empty;
            try
            {
                sid = Request.QueryString.Get("positionSid");
                // A missing parameter gives null, which passes this check. Convert.ToInt32 turns
                // null into 0, so 0 is stored in the session and returned, and callers then skip
                // it through their "> 0" checks.
                if (string.Empty != sid)
                {
                    positionSid = System.Convert.ToInt32(sid);
                    // The sid is kept under two session keys: the company item and the plain
                    // "POSITION_SID" entry.
                    BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION_SID", Session, positionSid);
                    Session["POSITION_SID"] = positionSid;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
            return positionSid;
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
        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            btnOpenJobSpec.Click += new System.EventHandler(btnOpenJobSpec_Click);
            btnClear.Click += new System.EventHandler(btnClear_Click);
            btnActivateList.Click += new System.EventHandler(btnActivateList_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #region Event handlers
        /// <summary>
        /// This method takes back the user to previous page.
        /// </summary>
        /// <param name="sender">object passed refers to button</param>
        /// <param name="e">instance of EventArgs</param>
        private void btnOpenJobSpec_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("~/UI/Company/OpenJob/OpenPositions.aspx", false);
        }

        /// <summary>
        /// This method sets short listing date in Job Position.
        /// It redirects the user to next page.
        /// </summary>
        /// <param name="sender">object passed refers to button</param>
        /// <param name="e">instance of EventArgs</param>
        private void btnActivateList_Click(object sender, System.EventArgs e)
        {
            // Reloads the position from the query sid, which also refreshes DASHBOARD_POSITION in
            // the session. The update in finally runs even when building the mail text throws.
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            Position position = GetPositionDetailsFromPositionSid(lingo);

            try
            {
                if (null != position)
                {
                    // The activation mail text is built only on the first activation. After the
                    // update below, IsFirstBillSent is true.
                    if (!position.IsFirstBillSent)
                    {
                        object configurationObj = null;
                        Configuration configuration = null;
                        string toAccountEmails = string.Empty;
                        configurationObj = Global.Configuration["toAccountEmailAddress"];
                        if (null != configurationObj)
                        {
                            configuration = (Configuration)configurationObj;
                            toAccountEmails = System.Convert.ToString(configuration.ConfigValue);
                        }
                        MailMessages mailMessages = null;
                        object mailConfigObj = null;
                        mailConfigObj = Global.MailMessages["ActivateShortList"];
                        if (null != mailConfigObj)
                        {
                            mailMessages = (MailMessages)mailConfigObj;
                        }
                        if (null != mailMessages)
                        {
                            string mailMessage;
                            string mailSubject;
                            // Parameters used to create mail message
                            string companyEmail = string.Empty;
                            int companySid = -1;
                            int placementPercentage=-1;
                            int activationPercentage = -1;
                            ArrayList positionBenefitsList = null;
                            PositionBenefits positionBenefits = null;
                            configurationObj = null;
                            // Gets value in configuration table
                            configurationObj = Global.Configuration["Activation charge percentage"];
                            if (null != configurationObj)
                            {
                                configuration = (Configuration)configurationObj;
                                // Percentages stay -1 when the configuration key is missing.
                                activationPercentage = System.Convert.ToInt32(configuration.ConfigValue);
                            }

                            configurationObj = null;
                            // Gets value in configuration table
                            configurationObj = Global.Configuration["Placement percentage"];
                            if (null != configurationObj)
                            {
                                configuration = (Configuration)configurationObj;
                                placementPercentage = System.Convert.ToInt32(configuration.ConfigValue);
                            }

                            //enh25 start
                            CompanyUsers user = (CompanyUsers)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
                            if (null != user)
                            {
                                companyEmail = user.EmailAddress;
                                companySid = user.CompanySid;
                            }
                            
                            
                            positionBenefitsList = CompanyDBUtil.retrievePositionBenefits(position.Sid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                            if (null != positionBenefitsList)
                            {
                                // An empty list makes this index throw. The catch logs it, and the
                                // finally block still updates the position.
                                positionBenefits = (PositionBenefits)positionBenefitsList[0];
                                mailMessage = GeneralUtil.CreateShortListEmail(mailMessages.MailMessage, position, positionBenefits, placementPercentage, companyEmail, companySid, activationPercentage);
                                mailSubject = GeneralUtil.CreateSubjectString(mailMessages.MailSubject, position);
                            }
                            //enh25 end
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
            finally
            {
                // Runs whether or not the try block failed. SearchAttempts passes through sbyte,
                // so 126 becomes 127, but at 127 the +1 gives 128 and Convert.ToSByte throws
                // OverflowException. That exception is raised inside finally, so the catch above
                // does not handle it and the position is not updated.
                if (null != position)
                {
                    // update the shortlisting date
                    position.SearchAttempts = (Int16)System.Convert.ToSByte(System.Convert.ToInt32(position.SearchAttempts) + 1);
                    position.Status="Shortlisting";
                    position.IsFirstBillSent=true;
                    position = CompanyDBUtil.updatePosition(position, lingo);
                    // Redirects only when a position was loaded. Otherwise the page simply posts
                    // back.
                    Response.Redirect("~/UI/Company/OpenJob/ActivatedShortList.aspx", false);
                }
            }
        }

        /// <summary>
        /// This method deletes all candidates who are in shortlisted state.
        /// Job position is set to 'Active' state.
        /// </summary>
        /// <param name="sender">object passed refers to button</param>
        /// <param name="e">instance of EventArgs</param>
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            // Open job details are deleted first. The position is then taken from the session
            // (DASHBOARD_POSITION), not from the query. If that entry is absent, the status update
            // throws after the delete has already run, and the redirect is skipped.
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            int positionSid = -1;
            Position position = null;
            try
            {
                positionSid = GetPositionSidFromQueryString();
                if (positionSid > 0)
                {
                    CompanyDBUtil.deleteOpenJobDetails(positionSid);
                   
                    // Set positioin back to 'Active' state
                    position = (Position)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION", Session);
                    // Reset minimum Activation Time for the position
                    position.ActivationTime = DateTime.MinValue;
                    // Resetting ActivationTime to DateTime.MinValue marks the position as not
                    // activated before it returns to STATUS_SELECTING.
                    position.Status = CandidateShortList.STATUS_SELECTING;
                    CompanyDBUtil.updatePosition(position, lingo);
                   
                }
                // Also reached when the query sid is not positive, so nothing is changed in that
                // case.
                Response.Redirect("~/UI/Company/OpenJob/OpenPositions.aspx", false);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion
    }
}
