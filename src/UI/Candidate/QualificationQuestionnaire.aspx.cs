/*
 * Page where a candidate fills in a qualification questionnaire for a position and then moves on.
 * Page_Load keeps the positionName and destination query values in fields and shows the hiring
 * company's logo or a stock recruiter image. It also reads the candidate SID from session and, on
 * the first load only, binds the language control. On Next, btnNext_Click finds the position SID,
 * links the candidate to it through AddCopy, saves the languages and the questionnaire, and
 * redirects with the two query values carried forward. Load runs before the click handler on each
 * request, so the redirect uses the fields Load filled.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections;
using UI.UserControls;
using BrilaBex.CommonClasses;

namespace UI.Candidate
{
    public class QualificationQuestionnaire : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button btnNext;
        protected UI.UserControls.QualificationQuestionnaire QualificationQuestionnaire1;
        protected System.Web.UI.WebControls.Image imgCompanyLogo;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary2;
        protected UI.UserControls.Language language;

        /// <summary>
        /// Set from the query string on every request; stays empty when the key is absent.
        /// </summary>
        private string positionName = String.Empty;
        private string destinationPage = String.Empty;
        private int candidateSid;


        private void Page_Load(object sender, EventArgs e)
        {
            string lingoCode = GetGlobalResourceObject("Resources", "Lingo").ToString();
            if (Request.QueryString["positionName"] != null)
                positionName = Request.QueryString["positionName"];

            if (Request.QueryString["destination"] != null)
                destinationPage = Request.QueryString["destination"];

            ShowCompanyLogo();

            // Convert.ToInt32(null) returns 0, so with no candidate in session the language
            // control is bound for SID 0.
            candidateSid = Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session)); 

            if (!Page.IsPostBack)
            {
                language.BindLanguage(candidateSid, lingoCode);
            }
        }

        /// <summary>
        /// Chooses what imgCompanyLogo shows for the current position. A blind ad shows the stock
        /// recruiter image. Otherwise the company comes from the first short job summary, its logo
        /// is put in session under COMPANY_LOGO, and the image points at ViewImage.aspx. Any
        /// exception, including indexing an empty result list, goes to ErrorHandler and leaves the
        /// image as set so far.
        /// </summary>
        private void ShowCompanyLogo()
        {
            int companyId = 0;
            int positionSID = 0;
            ArrayList arrCompanyList = null;
            Brilabex.Admin.Biz.Entity.Company company = null;
            Brilabex.Admin.Biz.Entity.Position position = null;
            Brilabex.Admin.Biz.Entity.ShortJobSummary shotJobSummary = null;
            bool isBlindAdName = false;

            try
            {
                positionSID = GetPositionSid();

                // A position SID of 0 skips both branches, leaving the image as the markup
                // declares it.
                if (positionSID > 0)
                {
                    position = BrilaBex.DBUtils.CompanyDBUtil.RetrievePosition(positionSID, "", GetGlobalResourceObject("Resources", "Lingo").ToString());
                    if (null != position)
                        isBlindAdName = position.isBlindAdName;

                    if (isBlindAdName)
                    {
                        imgCompanyLogo.ImageUrl = "~/UI/images/120w_Recruiter.gif";
                        imgCompanyLogo.AlternateText = (string)GetGlobalResourceObject("Resources", "Rx2030");
                        imgCompanyLogo.Visible = true;
                    }
                    else
                    {
                        //Pick the Logo:
                        imgCompanyLogo.ImageUrl = "/en/UI/Common/ViewImage.aspx";

                        ArrayList arrShortJobSummary = BrilaBex.DBUtils.CompanyDBUtil.retrieveShortJobSummary(positionSID, GetGlobalResourceObject("Resources", "Lingo").ToString());

                        if (null != arrShortJobSummary)
                        {
                            shotJobSummary = (Brilabex.Admin.Biz.Entity.ShortJobSummary)arrShortJobSummary[0];
                            if (null != shotJobSummary)
                                companyId = shotJobSummary.CompanyId;
                        }

                        if (companyId > 0)
                        {
                            arrCompanyList = BrilaBex.DBUtils.CompanyDBUtil.RetrieveCompany(shotJobSummary.CompanyId, GetGlobalResourceObject("Resources", "Lingo").ToString());

                            if (null != arrCompanyList)
                            {
                                company = (Brilabex.Admin.Biz.Entity.Company)arrCompanyList[0];

                                // Visible is turned on only when a logo exists. With no logo the
                                // URL is still set, but the image's visibility stays as declared.
                                if (null != company.Logo)
                                {
                                    Session.Add("COMPANY_LOGO", company.Logo);
                                    imgCompanyLogo.Visible = true;
                                    imgCompanyLogo.AlternateText = company.Name;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(exp);
            }
        }

        /// <summary>
        /// Looks for the position SID first as a company item in BrilaBexSession, then under the
        /// raw Session key, and returns 0 if neither holds one.
        /// </summary>
        private int GetPositionSid()
        {
            object positionSid = null;
            positionSid = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);

            if (positionSid != null) return Convert.ToInt32(positionSid);
            else if (Session["POSITION_SID"] != null) return Convert.ToInt32(Session["POSITION_SID"]);
            else return 0;
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Handlers are attached during Init, so Page_Load and btnNext_Click are wired before Load
        /// and postback events are raised.
        /// </summary>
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
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            string lingoCode = GetGlobalResourceObject("Resources", "Lingo").ToString();
            object candSid = null;
            int candidateId = 0;

            // The position comes from the PositionSid query value if present, otherwise from the
            // company session item; a missing session value converts to 0.
            int positionSid = -1;

            if (null != Request.QueryString["PositionSid"])
            {
                positionSid = System.Convert.ToInt32(Request.QueryString["PositionSid"].ToString());

            }
            else
            {
                object obj = null;
                obj = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
                positionSid = System.Convert.ToInt32(obj);
            }

            candSid = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session);

            if (null != candSid)
                candidateId = System.Convert.ToInt32(candSid);

            // The candidate is linked to the position only when both IDs are positive. AddCopy is
            // disposed at the end of the using block.
            if (candidateId > 0 && positionSid > 0)
            {
                using (AddCopy addCopy = new AddCopy())
                {
                    addCopy.RedirectToJobPosition(candidateId, positionSid, lingoCode); 
                }
            }

            // Languages and the questionnaire are saved even when the link above was skipped.
            language.UpdateLanguage(candidateId, lingoCode); 
            QualificationQuestionnaire1.Save();
            // On invalid input no redirect happens, and the page re-renders showing its validation
            // messages.
            if (QualificationQuestionnaire1.Page.IsValid)
            {
                // endResponse true ends the request right after the redirect.
                Response.Redirect(string.Format("{0}?positionName={1}&destination={2}", "~/UI/candidate/CandidateSummaryExperienceUpdated.aspx", positionName, destinationPage), true);
            }
        }

    }
}
