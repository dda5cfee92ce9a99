/*
 * Lets a candidate move achievements from an available list into a selected list, then saves that
 * selection as one step of the resume builder. The selection travels between browser and server as
 * a delimited string in the hidden field canAchievements. On the first load the string is filled
 * from the session or the database, and client script rebuilds it before Back or Next posts. On
 * postback the selected list is rebound by parsing it. After either branch the available list is
 * reloaded and entries already selected are removed, and Next validates, saves and caches the
 * result in session.
 */
using System;
using System.Text;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using BrilaBex.Interfaces;
using BrilaBex.DBUtils;
using BrilaBex.UI;

namespace BrilaBex.UI.Candidate
{
    /// <summary>
    /// Summary description for ProfessionalAchievement.
    /// </summary>
    public class ProfessionalAchievement : BaseCandidate, BrilaBex.Interfaces.ICandidate
    {
        /// <summary>
        /// Resolved in Page_Load and passed to GeneralUtil.createPopUp, whose script is registered
        /// as startup script on every request.
        /// </summary>
        private const string COMMON_FREE_FORM = "~/UI/Common/PopupCommonFreeForm.aspx?";

        protected com.brilabex.template.ContentRegion title;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected System.Web.UI.WebControls.Button btnBack;
        protected System.Web.UI.WebControls.Button btnNext;
        protected System.Web.UI.WebControls.ListBox lstAchievements;
        protected System.Web.UI.WebControls.ListBox listSelectedAchievements;
        protected System.Web.UI.WebControls.Image imgQuestion;
        /// <summary>
        /// Holds the selection as "value#text***" pairs; PopulateSelectedAchvList parses it on
        /// postback and save reads the same field by name from Request.Form.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden canAchievements;
        protected com.brilabex.template.ContentRegion body;
        protected System.Web.UI.HtmlControls.HtmlInputHidden candidateIDValue;
        protected System.Web.UI.HtmlControls.HtmlImage Img1;
        protected System.Web.UI.HtmlControls.HtmlImage Img2;
        protected com.brilabex.template.MasterPage MPContainer;
        protected System.Web.UI.WebControls.CustomValidator achievementValidator;
        protected System.Web.UI.WebControls.Label lblOutput;
        /// <summary>
        /// Filled by RemoveSelectedItems with one "flag:value" entry per selected item, joined by
        /// "*".
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden selectedListFrom;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary2;
        protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected System.Web.UI.WebControls.PlaceHolder plhRewardTxt;

        #region Private Methods

        private void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request and registers a hidden field, named by the inherited
            // postEventSourceID, with the value btnNext.
            this.Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");
            ShowHelp("CANDIDATE_ACHIEVEMENTS_SUMMARY", this);
            // Returns -1 when the session lookup or conversion throws.
            int iCandidateSid = GetCandidateSid();
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            if (!IsPostBack)
            {
                // Both buttons run buildHiddenString before posting, so canAchievements mirrors
                // the client-side selected list; the validator and save read only that field.
                btnBack.Attributes.Add("onclick", "javascript:buildHiddenString(document.getElementById('listSelectedAchievements'),canAchievements);");
                btnNext.Attributes.Add("onclick", "javascript:buildHiddenString(document.getElementById('listSelectedAchievements'),canAchievements);");
                PopulateSelectedAchievementsList(lingo);

                // Cleared before appending so the string holds only the current items; values 5
                // and 9 with texts "A" and "B" give "5#A***9#B***".
                canAchievements.Value = "";
                for (int i = 0; i < listSelectedAchievements.Items.Count; i++)
                {
                    // Each entry is written as "value#text***", the same shape the script builds
                    // and BrilaBexStringParser reads on postback.
                    canAchievements.Value = canAchievements.Value + listSelectedAchievements.Items[i].Value + "#" + listSelectedAchievements.Items[i].Text + "***";
                }

                // Exposes the candidate sid to the page, or -1 when it could not be read.
                candidateIDValue.Value = iCandidateSid.ToString();
                plhRewardTxt.Visible = false;

            }
            else
            {
                // The selected list is rebound from the posted hidden string, so it shows what the
                // client script last wrote rather than what the first load bound.
                PopulateSelectedAchvList(lingo);
            }
            // Reloaded on every request, and it must come before RemoveSelectedItems, which prunes
            // this list against the selected one.
            PopulateAchievementsList(lingo);
            RemoveSelectedItems();
            string url = ResolveUrl(COMMON_FREE_FORM);
            string exec = GeneralUtil.createPopUp(url);
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "StartUp", exec, false);
        }

        /// <summary>
        /// Walks each selected item and scans the available list from the end, removing every entry
        /// whose trimmed text matches. Scanning backwards keeps RemoveAt from shifting entries not
        /// yet visited. For example, selected "A","B" against an available "B" with value 7 gives
        /// "0:0*1:7".
        /// </summary>
        private void RemoveSelectedItems()
        {
            string[] strArray;
            strArray = new string[listSelectedAchievements.Items.Count];
            for (int l = 0; l < strArray.Length; l++)
            {
                // "0:0" stays for any selected item that has no text match in the available list.
                strArray[l] = "0:0";
            }
            for (int i = 0; i < listSelectedAchievements.Items.Count; i++)
            {
                for (int j = lstAchievements.Items.Count - 1; j >= 0; j--)
                {                    
                    if (lstAchievements.Items[j].Text.Trim() == listSelectedAchievements.Items[i].Text.Trim())
                    {
                        // When several available entries share the text, all are removed; the
                        // value kept is the lowest-index match, because the scan runs downward and
                        // the last assignment wins.
                        strArray[i] = "1:" + lstAchievements.Items[j].Value;
                        lstAchievements.Items.RemoveAt(j);
                    }
                }
            }

            string strTemp = "";
            for (int k = 0; k < strArray.Length; k++)
            {
                strTemp = strTemp + strArray[k] + "*";                
            }
            // Drops the trailing "*"; with no selected items the string stays empty and the field
            // is set to "".
            if (strTemp.Length > 0)
            {
                strTemp = strTemp.Substring(0, strTemp.Length - 1);
            }
            selectedListFrom.Value = strTemp;
        }

        /// <summary>
        /// Rebinds the selected list from the hidden string using the parsed objects' SelectedValue
        /// and SelectedText. A null parse result or an empty string binds an empty list, which
        /// clears the list box.
        /// </summary>
        private void PopulateSelectedAchvList(string lingo)
        {
            ArrayList list;
            if (canAchievements.Value.Length > 0)
            {
                list = BrilaBexStringParser.ParseString(canAchievements.Value, lingo);

                if (list == null)
                {
                    list = new ArrayList();
                }

                listSelectedAchievements.DataSource = list;
                
                listSelectedAchievements.DataValueField = "SelectedValue";
                listSelectedAchievements.DataTextField = "SelectedText";
                listSelectedAchievements.DataBind();
            }
            else if (canAchievements.Value.Length == 0)
            {
                list = new ArrayList();
                listSelectedAchievements.DataSource = list;
                listSelectedAchievements.DataBind();
            }
        }
        #endregion

        #region Web Form Designer generated code

        /// <summary>
        /// InitializeComponent attaches Page_Load and the button and validator handlers before
        /// base.OnInit runs.
        /// </summary>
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
            this.achievementValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.achievementValidator_ServerValidate);
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        #endregion

        #region ICandidate Members

        /// <summary>
        /// The ICandidate members have empty bodies, and the two retrievals return null;
        /// persistence on this page goes through save.
        /// </summary>
        public void BuildGUIFromEntity(BaseBusinessObject objBusinessObject, string lingo)
        {
        }

        public void BuildEntityFromGUI(BaseBusinessObject objBusinessObject, string lingo)
        {
        }

        public void CreateEntity(BaseBusinessObject objBusinessObject, string lingo)
        {
        }

        public void UpdateEntity(BaseBusinessObject objBusinessObject, string lingo)
        {
        }

        public void DeleteEntity(int iPrimaryKey)
        {
        }

        public ArrayList RetriveEntityByCandidateId(int iCandidateSid, string lingo)
        {
            return null;
        }

        public BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey, string lingo)
        {
           return null;
        }
        #endregion

        
        /// <summary>
        /// Fails when canAchievements was posted empty, meaning nothing was in the selected list
        /// when the button script ran. It then shows the localized message in lblOutput and sets
        /// IsValid to false.
        /// </summary>
        private void achievementValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            StringBuilder achvError = new StringBuilder();

            if (canAchievements.Value == "")
            {
                achvError.Append(this.GetLocalResourceObject("noAchievementSelect.Text").ToString());
            }

            if (achvError.Length > 0)
            {
                lblOutput.Text = this.GetLocalResourceObject("noAchievementSelect.Text").ToString();
                args.IsValid = false;
            }

        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            // IsValid reflects achievementValidator, so an empty selection skips both save and
            // redirect. Passing false to Redirect lets the request finish instead of ending the
            // response.
            if (Page.IsValid)
            {
                save(lingo);
                Response.Redirect("~/UI/candidate/resumebuilder/ProfessionalExperience/ResponsibilitesSummary.aspx", false);
            }
        }
        /// <summary>
        /// Does nothing when the sid is -1. Otherwise it stores the raw posted string through the
        /// database utility and caches the returned list under CANDIDATE_SELECTED_ACHIEVEMENTS,
        /// which the next first load reads before the database. It then marks the Achievement
        /// Summary step complete. Errors are logged and rethrown, so btnNext_Click never reaches
        /// its redirect.
        /// </summary>
        private void save(string lingo)
        {
            try
            {
                int iCandidateSid = GetCandidateSid();
                if (-1 != iCandidateSid)
                {
                    string strCandidateAchSumm = Request.Form["canAchievements"];
                    ArrayList achList = CandidateDBUtil.InsertCandidateAchievementsSummary(strCandidateAchSumm, iCandidateSid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                    BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_SELECTED_ACHIEVEMENTS", Session, achList);
                    AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(iCandidateSid, "Achievement Summary", true, 0, lingo);                    
                }
            }
            catch (Exception error)
            {
                ErrorHandler.HandleError(error);
                throw;
            }
        }

        private void btnBack_Click(object sender, System.EventArgs e)
        {
            // Back neither validates nor saves, so changes to the selection on this page are not
            // stored.
            Response.Redirect("~/UI/Candidate/ResumeBuilder/ProfessionalExperience/ExperienceTitle.aspx?SubIx=0");
        }

        /// <summary>
        ///  Bind Candidate Available Achievement List
        /// </summary>
        private void PopulateAchievementsList(string lingo)
        {
            try
            {
                ArrayList arrCandAchieveList = null;
                int iCandSid = GetCandidateSid();
                // The list is bound with Sid as value and Achievement as text. An empty result is
                // replaced by one disabled placeholder item with value "0", and a null result
                // leaves the list untouched. Errors are logged and swallowed.
                arrCandAchieveList = CandidateDBUtil.RetrieveSummaryAchievements(iCandSid, lingo);
                if (null != arrCandAchieveList)
                {
                    if (arrCandAchieveList.Count > 0)
                    {
                        // Add to the Achievements list
                        lstAchievements.DataSource = arrCandAchieveList;
                        lstAchievements.DataValueField = "Sid";
                        lstAchievements.DataTextField = "Achievement";
                        lstAchievements.DataBind();
                        lstAchievements.Enabled = true;
                    }
                    else
                    {
                        lstAchievements.Items.Clear();
                        // RemoveSelectedItems also compares this placeholder's text against the
                        // selected items.
                        lstAchievements.Items.Add(new ListItem(this.GetLocalResourceObject("Toaddmore.text").ToString(), "0"));
                        lstAchievements.Enabled = false;
                    }
                }
            }
            catch (Exception error)
            {
                ErrorHandler.HandleError(error);
            }
        }
        /// <summary>
        /// The three catch blocks behave the same, logging the error and keeping the -1 sentinel.
        /// </summary>
        private int GetCandidateSid()
        {
            int iCandidateSid = -1;
            try
            {
                iCandidateSid = System.Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
            }
            catch (ArgumentNullException error)
            {
                ErrorHandler.HandleError(error);
            }
            catch (OverflowException error)
            {
                ErrorHandler.HandleError(error);
            }
            catch (Exception error)
            {
                ErrorHandler.HandleError(error);
            }
            return iCandidateSid;
        }
        /// <summary>
        /// Prefers the session copy and falls back to the database when the session has none. A
        /// failed cast from session is logged and leaves null, which also triggers the fallback.
        /// The list binds achievementSid and Achievement, unlike the postback parser's fields. A
        /// non-empty list is written back to session, and an empty one binds nothing.
        /// </summary>
        private void PopulateSelectedAchievementsList(string lingo)
        {
            try
            {
                ArrayList arrCandAchievements = null;

                try
                {
                    arrCandAchievements = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SELECTED_ACHIEVEMENTS", Session);
                }
                catch (Exception error)
                {
                    ErrorHandler.HandleError(error);
                }

                int iCandSid = GetCandidateSid();
                if (null == arrCandAchievements)
                {
                    // Retrieve Candidate Selected Achievements
                    arrCandAchievements = CandidateDBUtil.RetrieveCandidateAchievementsSummary(iCandSid, lingo);
                }
                if (null != arrCandAchievements)
                {
                    if (arrCandAchievements.Count > 0)
                    {
                        listSelectedAchievements.DataSource = arrCandAchievements;
                        listSelectedAchievements.DataValueField = "achievementSid";
                        listSelectedAchievements.DataTextField = "Achievement";
                        listSelectedAchievements.DataBind();
                        BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_SELECTED_ACHIEVEMENTS", Session, arrCandAchievements);
                    }
                }
            }
            catch (Exception error)
            {
                ErrorHandler.HandleError(error);
            }
        }
    }
}
