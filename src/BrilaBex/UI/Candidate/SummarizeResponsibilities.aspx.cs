/*
 * Shows a candidate's professional experience as nested lists. On load it builds a
 * RetrieveCandidateInfo from the session and asks it to load the experience of the candidate whose
 * id is in the session. It then reads the resulting ArrayList back from the session under
 * CANDIDATE_PROF_EXPERIENCE_FULL, keeps it in arrCanProExp and binds it to rptProfessionalExp. For
 * each bound row, rptProfessionalExp_ItemDataBound finds the matching CandidateProExperience by
 * item index and writes HTML-encoded text into the row's cells. It also binds that row's inner
 * repeaters for responsibilities, achievements and winning attributes. Each step catches its own
 * exceptions and passes them to ErrorHandler.HandleError.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using BrilaBex.DBUtils;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.UI.Candidate
{
    /// <summary>
    /// Summary description for SummarizeResponsibilities.
    /// </summary>
    public class SummarizeResponsibilities : System.Web.UI.Page
    {
        /// <summary>
        /// Outer repeater with one item per experience entry; its ItemDataBound event is wired in
        /// InitializeComponent and fills each row.
        /// </summary>
        protected Repeater rptProfessionalExp;
        /// <summary>
        /// Hidden when the session holds no experience list at all.
        /// </summary>
        protected Panel pnlProfessionalExp;
        /// <summary>
        /// Each row's own repeater with this ID is found through FindControl in
        /// rptProfessionalExp_ItemDataBound.
        /// </summary>
        protected Repeater rptResponse;
        protected Repeater rptAchievements;
        protected Repeater rptProExpWinningAttributes;
        /// <summary>
        /// Reassigned for every bound row, so after binding it refers to the last row's cell.
        /// </summary>
        protected HtmlTableCell proExperience;
        protected HtmlTableCell totalNumbers;
        /// <summary>
        /// Must be set before rptProfessionalExp is bound, because the ItemDataBound handler
        /// indexes into this list by the item's index.
        /// </summary>
        protected ArrayList arrCanProExp;
        protected Literal ltlLink;

        /// <summary>
        /// Recreated from Session on every load and used to fill the session's experience list.
        /// </summary>
        protected RetrieveCandidateInfo objRetrieveCandidateInfo = null;

        #region Event's Region
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Language code from the global resource "Lingo", passed on to the retrieval call.
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();

            //validating user and redirecting if condition fails
            objRetrieveCandidateInfo = new RetrieveCandidateInfo(Session);

            // Depends on objRetrieveCandidateInfo having been built on the line above.
            candidateProfessionalExp(lingo);
            // ResolveUrl turns the "~" app-root path into a URL the browser can use.
            string styleSheetPath = this.ResolveUrl("~/UI/Images/main.css");
            ltlLink.Text = GeneralUtil.ReturnStyleSheetPath(styleSheetPath);
        }
        #endregion

        #region Candidate's Professional Experience Region
        /// <summary>
        /// Loads the experience list into the session, reads it back and binds it. A null list
        /// hides the panel, while an empty list leaves the panel as designed with nothing bound.
        /// </summary>
        private void candidateProfessionalExp(string lingo)
        {
            try
            {
                // The list is read on the next line from the session, not from this call's return
                // value. A missing CANDIDATE_SID item converts to 0.
                objRetrieveCandidateInfo.retrieveCandidateProExp(Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session)), lingo);
                arrCanProExp = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_PROF_EXPERIENCE_FULL", Session);
                if (arrCanProExp != null)
                {
                    // With zero entries the outer repeater is never bound, so no rows are
                    // produced.
                    if (arrCanProExp.Count > 0)
                    {
                        candidateProfessionalExpGUI(arrCanProExp);
                    }
                }
                else
                {
                    pnlProfessionalExp.Visible = false;
                }

            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        /// <summary>
        /// DataBind raises ItemDataBound once per entry, and that handler builds each row's
        /// contents.
        /// </summary>
        private void candidateProfessionalExpGUI(ArrayList arrCanProExp)
        {
            try
            {
                rptProfessionalExp.DataSource = arrCanProExp;
                rptProfessionalExp.DataBind();			
             
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

        }
        /// <summary>
        /// Binds one row's inner repeater to that entry's responsibilities.
        /// </summary>
        private void candidateProExpResponsibilitesGUI(ArrayList arrCanProExpResponsibilites,Repeater rptResponsibilites)
        {
            try
            {
                rptResponsibilites.DataSource = arrCanProExpResponsibilites;
                rptResponsibilites.DataBind();			

            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

        }
        /// <summary>
        /// The parameter hides the field of the same name, so the row's own repeater is bound here
        /// and not the field.
        /// </summary>
        private void candidateProExpAchievementsGUI(ArrayList arrCanProExpAchievements, Repeater rptAchievements)
        {
            try
            {
                rptAchievements.DataSource = arrCanProExpAchievements;
                rptAchievements.DataBind();			

            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

        }
        #endregion

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent must run before base.OnInit so the Load and ItemDataBound handlers
        /// are attached before those events fire.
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
            rptProfessionalExp.ItemDataBound += new RepeaterItemEventHandler(rptProfessionalExp_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);
        } 	
		#endregion

        /// <summary>
        /// For a data item, ItemIndex is its position in arrCanProExp. Any exception thrown while
        /// filling the row, including a bad index or a missing control, is caught below.
        /// </summary>
        private void rptProfessionalExp_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            CandidateProExperience candidateProfessionalExp = null;
            //data about the row being databound is available through e
            ArrayList responsibilities = null;
            ArrayList achievements = null;
            ArrayList winningAttributes = null;
            try
            {
                //Retrieve current data item - This is the current row being repeated
                candidateProfessionalExp = (CandidateProExperience)arrCanProExp[(e.Item.ItemIndex)];

                //Find the cells to be populated
                proExperience = (HtmlTableCell)e.Item.FindControl("proExperience");
                // Looked up inside this item, so each row gets its own cell rather than a
                // page-level one.
                totalNumbers = (HtmlTableCell)e.Item.FindControl("totalNumbers");

                // Appends to the existing InnerHtml so template content in the cell is kept. Every
                // value goes through HtmlText so it shows as text; for example, department
                // "Sales", province "ON" and country "Canada" give "Sales, ON, Canada<BR>".
                proExperience.InnerHtml = proExperience.InnerHtml + HtmlText(candidateProfessionalExp.hiringDeptName) + ", " + HtmlText(candidateProfessionalExp.hiringDeptProvince) + ", " + HtmlText(candidateProfessionalExp.hiringDeptCounrty) + "<BR>";
                // Written as fromMonth/fromYear to toMonth/toYear on one line.
                proExperience.InnerHtml = proExperience.InnerHtml + HtmlText(candidateProfessionalExp.fromMonth) + "/" + HtmlText(candidateProfessionalExp.fromYear) + " to " + HtmlText(candidateProfessionalExp.toMonth) + "/" + HtmlText(candidateProfessionalExp.toYear) + "<BR>";
                proExperience.InnerHtml = proExperience.InnerHtml + HtmlText(candidateProfessionalExp.hiringDeptCity) + "<BR>";
                proExperience.InnerHtml = proExperience.InnerHtml + HtmlText(candidateProfessionalExp.parentCompanyName) + ", " + HtmlText(candidateProfessionalExp.parentCompanyProvince) + ", " + HtmlText(candidateProfessionalExp.parentCompanyCountry) + "<BR>";
                proExperience.InnerHtml = proExperience.InnerHtml + HtmlText(candidateProfessionalExp.parentCompanyCity) + "<BR>";

                // Position and supervisor each take a line, even when empty.
                proExperience.InnerHtml = proExperience.InnerHtml + HtmlText(candidateProfessionalExp.positionName) + "<BR>";
                proExperience.InnerHtml = proExperience.InnerHtml + HtmlText(candidateProfessionalExp.directSupervisor) + "<BR>";

                // Only report names that differ from string.Empty are added. A null value passes
                // this test, and HtmlText turns it into an empty string, which leaves a bare
                // "<BR>".
                if (string.Empty != candidateProfessionalExp.firstLineReports)
                {
                    proExperience.InnerHtml = proExperience.InnerHtml + HtmlText(candidateProfessionalExp.firstLineReports) + "<BR>";
                }
                if (string.Empty != candidateProfessionalExp.firstLineReport2)
                {
                    proExperience.InnerHtml = proExperience.InnerHtml + HtmlText(candidateProfessionalExp.firstLineReport2) + "<BR>";
                }
                if (string.Empty != candidateProfessionalExp.firstLineReport3)
                {
                    proExperience.InnerHtml = proExperience.InnerHtml + HtmlText(candidateProfessionalExp.firstLineReport3) + "<BR>";
                }
                if (string.Empty != candidateProfessionalExp.firstLineReport4)
                {
                    proExperience.InnerHtml = proExperience.InnerHtml + HtmlText(candidateProfessionalExp.firstLineReport4) + "<BR>";
                }
                if (string.Empty != candidateProfessionalExp.firstLineReport5)
                {
                    proExperience.InnerHtml = proExperience.InnerHtml + HtmlText(candidateProfessionalExp.firstLineReport5) + "<BR>";
                }
                if (string.Empty != candidateProfessionalExp.firstLineReport6)
                {
                    proExperience.InnerHtml = proExperience.InnerHtml + HtmlText(candidateProfessionalExp.firstLineReport6) + "<BR>";
                }
                if (string.Empty != candidateProfessionalExp.firstLineReport7)
                {
                    proExperience.InnerHtml = proExperience.InnerHtml + HtmlText(candidateProfessionalExp.firstLineReport7) + "<BR>";
                }
                if (string.Empty != candidateProfessionalExp.firstLineReport8)
                {
                    proExperience.InnerHtml = proExperience.InnerHtml + HtmlText(candidateProfessionalExp.firstLineReport8) + "<BR>";
                }
                if (string.Empty != candidateProfessionalExp.firstLineReport9)
                {
                    proExperience.InnerHtml = proExperience.InnerHtml + HtmlText(candidateProfessionalExp.firstLineReport9) + "<BR>";
                }
                if (string.Empty != candidateProfessionalExp.firstLineReport10)
                {
                    // The tenth report has no trailing "<BR>", since it is the last line in the
                    // cell.
                    proExperience.InnerHtml = proExperience.InnerHtml + HtmlText(candidateProfessionalExp.firstLineReport10);
                }

                // Replaces the cell's content instead of appending to it.
                if (string.Empty != candidateProfessionalExp.totalNumberOfReports)
                {
                    totalNumbers.InnerHtml = HtmlText(candidateProfessionalExp.totalNumberOfReports);
                }

                // All three inner lists come from the same entry as the cell text above.
                responsibilities = candidateProfessionalExp.responsibilities;


                achievements = candidateProfessionalExp.achievements;
                winningAttributes = candidateProfessionalExp.winningAttributes;

                // Found within this item, so each experience row binds its own responsibilities
                // repeater.
                Repeater rptResponsibilites = (Repeater)e.Item.FindControl("rptResponse");
                // A null or empty list leaves the inner repeater unbound.
                if (null != responsibilities)
                {
                    if (responsibilities.Count > 0)
                    {
                        candidateProExpResponsibilitesGUI(responsibilities, rptResponsibilites);
                    }
                }
                Repeater rptAchievements = (Repeater)e.Item.FindControl("rptAchievements");
                if (null != achievements)
                {
                    if (achievements.Count > 0)
                    {
                        candidateProExpAchievementsGUI(achievements, rptAchievements);
                    }
                }
                // Same pattern as the two repeaters above, for winning attributes.
                Repeater rptWinningAttributes = (Repeater)e.Item.FindControl("rptProExpWinningAttributes");
                if (null != winningAttributes)
                {
                    if (winningAttributes.Count > 0)
                    {
                        candidateProExpWinningAttributesGUI(winningAttributes, rptWinningAttributes);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
    }
    /// <summary>
    /// Convert.ToString lets non-string values such as numbers through and turns null into an empty
    /// string; HtmlEncode then escapes characters like "&lt;" and "&amp;".
    /// </summary>
    private static string HtmlText(object value)
    {
        return HttpUtility.HtmlEncode(Convert.ToString(value));
    }
    /// <summary>
    /// Binds one row's winning-attributes repeater; errors go to ErrorHandler like the other
    /// binders.
    /// </summary>
    private void candidateProExpWinningAttributesGUI(ArrayList arrCanProExpWinningAttributes, Repeater rptWinningAttributes)
    {
        try
        {
            rptWinningAttributes.DataSource = arrCanProExpWinningAttributes;
            rptWinningAttributes.DataBind();
        }
        catch (Exception ex)
        {
            ErrorHandler.HandleError(ex);
        }

    }
    }
}
