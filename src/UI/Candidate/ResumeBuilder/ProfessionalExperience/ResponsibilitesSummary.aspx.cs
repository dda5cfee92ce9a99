/*
 * Lets the candidate move responsibilities from an available list into a selected list, then saves
 * them as a professional-experience summary. The selection travels between browser and server as
 * the hidden canResponsibilities string. Page_Load builds that string on first load, and on
 * postback rebuilds the selected list from it after the Back/Next client script has filled it. On
 * every request RemoveSelectedItems drops already-selected entries from the available list. Next
 * requires a non-empty string; Save then creates or updates the summary through the ICandidate
 * methods, whose failures set saveFailed and block the redirect.
 */
using System;
using System.Collections;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;

using Gensx.Web.UI;

using Brilabex.Admin.Framework;
using Brilabex.Admin.Biz.Entity;

using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

using BrilaBex.Interfaces;

using System.Resources;

namespace UI.Candidate.ResumeBuilder.ProfessionalExperience
{
    public class ResponsibilitesSummary : BrilaBex.UI.Candidate.BaseCandidate, ICandidate
    {
        /// <summary>
        /// Resolved on each request and passed to GeneralUtil.createPopUp; the resulting script is
        /// registered under the key StartUp.
        /// </summary>
        private const string COMMON_FREE_FORM = "~/UI/Common/PopupCommonFreeForm.aspx?";
        /// <summary>
        /// Set by the catch blocks of CreateEntity, UpdateEntity and Save, which swallow their
        /// exceptions, and read by Save and btnNext_Click. A page object serves one request, so it
        /// starts false on each.
        /// </summary>
        private bool saveFailed;

        protected com.brilabex.template.ContentRegion title;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected System.Web.UI.WebControls.Image imgQuestion;
        protected System.Web.UI.WebControls.ListBox lstResponsibilities;
        protected System.Web.UI.WebControls.ListBox lstSelectedResponsibilities;
        protected System.Web.UI.WebControls.Button btnBack;
        protected System.Web.UI.WebControls.Button btnNext;
        protected com.brilabex.template.MasterPage MPContainer;
        protected System.Web.UI.HtmlControls.HtmlImage Img1;
        protected com.brilabex.template.ContentRegion body;
        protected System.Web.UI.HtmlControls.HtmlImage Img2;
        protected System.Web.UI.HtmlControls.HtmlImage Img3;
        /// <summary>
        /// Holds the selection as value#text pairs, each followed by ***; the whole string is also
        /// what InsertJobSummaryResponsibility receives.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden canResponsibilities;
        protected System.Web.UI.HtmlControls.HtmlInputHidden candidateIDValue;
        /// <summary>
        /// Written by RemoveSelectedItems on every request.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden selectedListFrom;
        protected System.Web.UI.WebControls.CustomValidator responsibilityValidator;
        protected System.Web.UI.WebControls.ListBox Listbox1;
        protected System.Web.UI.WebControls.Label lblOutput;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary2;
        protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected System.Web.UI.WebControls.PlaceHolder plhRewardTxt;

        // Page_Load event handler - executed when the page is initially loaded or 
        // when there is a POST request from the client.
        private void Page_Load(object sender, System.EventArgs e)
        {
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            try
            {
                Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");
                ShowHelp("CANDIDATE_RESPONSIBILITIES_SUMMARY", this);

                // Convert.ToInt32 turns a null session item into 0.
                int candidateID = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));

                if (!IsPostBack)
                {
                    // Both buttons run the same client script before posting, so
                    // canResponsibilities reflects the selected list on either postback. The
                    // attributes are added only on first load because WebControl attributes are
                    // kept in view state.
                    btnBack.Attributes.Add("onclick", "javascript:buildHiddenString(document.getElementById('lstSelectedResponsibilities'),canResponsibilities);");
                    btnNext.Attributes.Add("onclick", "javascript:buildHiddenString(document.getElementById('lstSelectedResponsibilities'),canResponsibilities);");

                    // Try to get the responsibility summary from the session
                    CandidateProExperienceSummary candidateResponsibilityInfo =  (CandidateProExperienceSummary)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_RESPONSIBILITIES_SUMMARY", Session);
                    // Session first, then the database. The summary is cached only when the
                    // database returns one, and its responsibilities are loaded by the summary's
                    // own Sid.
                    if (null == candidateResponsibilityInfo)
                    {   
                        // Try to retrieve the responsibility summary from the DB
                        candidateResponsibilityInfo = CandidateDBUtil.RetrieveCandidateProExperienceSummary(candidateID, lingo);
                        if (null != candidateResponsibilityInfo)
                        {
                            candidateResponsibilityInfo.summarizedResponsibilities = CandidateDBUtil.RetrieveJobSummaryResponsibility(candidateResponsibilityInfo.Sid, lingo);
                            BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_RESPONSIBILITIES_SUMMARY", Session, candidateResponsibilityInfo);
                        }
                    }
                    if (null != candidateResponsibilityInfo)
                    {
                        BuildGUIFromEntity(candidateResponsibilityInfo, lingo);
                    }
                    string proActivities = null;
                    proActivities = (string)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_PROF_EXP_TITLE", Session);

                    // Example: selected items (5, Budgeting) and (9, Hiring) give
                    // 5#Budgeting***9#Hiring***, trailing separator included. No selection leaves
                    // an empty string, which the validator rejects.
                    canResponsibilities.Value = "";

                    for (int i = 0; i < lstSelectedResponsibilities.Items.Count; i++)
                    {
                        canResponsibilities.Value = canResponsibilities.Value + lstSelectedResponsibilities.Items[i].Value + "#" + lstSelectedResponsibilities.Items[i].Text + "***";
                    }

                    candidateIDValue.Value = candidateID.ToString();
                    // Filled after the selected list is bound, so RemoveSelectedItems below can
                    // compare the two lists.
                    PopulateResponsibilitiesList(candidateID, lingo);
                    this.plhRewardTxt.Visible = false;
                }
                else
                {
                    // On postback the selected list is rebuilt from the hidden string, so it
                    // matches what the client script serialized.
                    PopulateSelectedResponseList(lingo);
                }

                // Runs on every request, after both lists have been bound.
                RemoveSelectedItems();

                string commonFreeFormURL =  this.ResolveUrl(COMMON_FREE_FORM);
                string script = GeneralUtil.createPopUp(commonFreeFormURL);
                Page.ClientScript.RegisterStartupScript(this.GetType(), "StartUp", script, false);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// For each selected item, removes every available item with the same trimmed text. The
        /// result goes to selectedListFrom as one entry per selected item, joined by *: 1:value for
        /// a match, 0:0 for none. The inner scan runs backwards so RemoveAt(k) does not shift items
        /// still to be checked. When several available items match, all are removed and the entry
        /// keeps the value of the lowest index, found last. Example: selected Hiring and Audit,
        /// with available Hiring=7, gives 1:7*0:0.
        /// </summary>
        private void RemoveSelectedItems()
        {
            string[] selectedResponsibility = new string[this.lstSelectedResponsibilities.Items.Count];

            for (int i = 0; i < selectedResponsibility.Length; i++)
                selectedResponsibility[i] = "0:0";

            for (int j = 0; j < lstSelectedResponsibilities.Items.Count; j++)
            {
                for (int k = (lstResponsibilities.Items.Count - 1); k >= 0; k--)
                {
                    if ((lstResponsibilities.Items[k].Text.Trim()) == lstSelectedResponsibilities.Items[j].Text.Trim())
                    {
                        selectedResponsibility[j] = "1:" + lstResponsibilities.Items[k].Value;
                        lstResponsibilities.Items.RemoveAt(k);
                    }
                }
            }

            string selectedListFromValue = "";
            for (int i = 0; i < selectedResponsibility.Length; i++)
                selectedListFromValue += (selectedResponsibility[i] + "*");
            // Drops the trailing *; with no selected items the value stays empty.
            if (selectedListFromValue.Length > 0)
                selectedListFromValue = selectedListFromValue.Substring(0, selectedListFromValue.Length - 1);

            this.selectedListFrom.Value = selectedListFromValue;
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
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.responsibilityValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.responsibilityValidator_ServerValidate);
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
		#endregion

        /// <summary>
        /// Parses the hidden string with BrilaBexStringParser and binds its SelectedValue and
        /// SelectedText members; a null parse result binds an empty list.
        /// </summary>
        private void PopulateSelectedResponseList(string lingo)
        {
            if (this.canResponsibilities.Value.Length > 0)
            {
                ArrayList result = BrilaBexStringParser.ParseString(canResponsibilities.Value, lingo);
                if (result == null)
                {
                    result = new ArrayList();
                }
                lstSelectedResponsibilities.DataSource = result;
                lstSelectedResponsibilities.DataValueField = "SelectedValue";
                lstSelectedResponsibilities.DataTextField = "SelectedText";
                lstSelectedResponsibilities.DataBind();
            }
            else if (this.canResponsibilities.Value.Length == 0)
            {
                ArrayList result = new ArrayList();
                lstSelectedResponsibilities.DataSource = result;
                lstSelectedResponsibilities.DataBind();
            }
        }

        #region ICandidate Members

        /// <summary>
        /// Binds the entity's summarizedResponsibilities by Sid and Description. A null entity or
        /// null list leaves the list box unchanged, and an argument of another type fails the cast
        /// and goes to ErrorHandler.
        /// </summary>
        public void BuildGUIFromEntity(Brilabex.Admin.Biz.Entity.BaseBusinessObject objBusinessObject, string lingo)
        {
            try
            {
                CandidateProExperienceSummary candidateProfExpSummary = (CandidateProExperienceSummary)objBusinessObject;
                
                if (null != candidateProfExpSummary)
                {
                    if (null != candidateProfExpSummary.summarizedResponsibilities)
                    {
                        lstSelectedResponsibilities.DataSource = candidateProfExpSummary.summarizedResponsibilities;
                        lstSelectedResponsibilities.DataValueField = "Sid";
                        lstSelectedResponsibilities.DataTextField = "Description";
                        lstSelectedResponsibilities.DataBind();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Copies only the session candidate sid into the entity. The chosen responsibilities are
        /// not stored on it; CreateEntity and UpdateEntity send them straight from
        /// canResponsibilities.
        /// </summary>
        public void BuildEntityFromGUI(Brilabex.Admin.Biz.Entity.BaseBusinessObject objBusinessObject, string lingo)
        {
            try
            {
                int candidateID = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));

                CandidateProExperienceSummary candidateProfExpSummary = (CandidateProExperienceSummary)objBusinessObject;
                candidateProfExpSummary.candidateSid = candidateID;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Inserts the summary and continues with the object the insert returns, inserting the
        /// responsibilities under that object's candidateSid and Sid. The returned object replaces
        /// the session copy, so a later Save chooses insert or update from its Sid.
        /// </summary>
        public void CreateEntity(Brilabex.Admin.Biz.Entity.BaseBusinessObject objBusinessObject, string lingo)
        {
            try
            {
                CandidateProExperienceSummary candidateProfExpSummary = (CandidateProExperienceSummary)objBusinessObject;
                candidateProfExpSummary = CandidateDBUtil.InsertCandidateProExperienceSummary(candidateProfExpSummary);

                candidateProfExpSummary.summarizedResponsibilities =  CandidateDBUtil.InsertJobSummaryResponsibility(this.canResponsibilities.Value, candidateProfExpSummary.candidateSid, candidateProfExpSummary.Sid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_RESPONSIBILITIES_SUMMARY", Session, candidateProfExpSummary);
            }
            catch (Exception ex)
            {
                saveFailed = true;
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Updates the summary row, then sends the whole hidden string to
        /// InsertJobSummaryResponsibility again and stores the returned list on the entity before
        /// caching it.
        /// </summary>
        public void UpdateEntity(Brilabex.Admin.Biz.Entity.BaseBusinessObject objBusinessObject, string lingo)
        {
            try
            {
                CandidateProExperienceSummary candidateProfExpSummary = (CandidateProExperienceSummary)objBusinessObject;
                CandidateDBUtil.UpdateCandidateProExperienceSummary(candidateProfExpSummary);
                candidateProfExpSummary.summarizedResponsibilities = CandidateDBUtil.InsertJobSummaryResponsibility(this.canResponsibilities.Value, candidateProfExpSummary.candidateSid, candidateProfExpSummary.Sid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
  
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_RESPONSIBILITIES_SUMMARY", Session, candidateProfExpSummary);
            }
            catch (Exception ex)
            {
                saveFailed = true;
                ErrorHandler.HandleError(ex);
            }
        }

        public void DeleteEntity(int iPrimaryKey)
        {
        }

        public System.Collections.ArrayList RetriveEntityByCandidateId(int iCandidateSid, string lingo)
        {
            return null;
        }

        public Brilabex.Admin.Biz.Entity.BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey, string lingo)
        {
            return null;
        }
        #endregion

 
        /// <summary>
        /// A non-empty result is bound by Sid and Description and the list is enabled. An empty
        /// result shows one disabled item with value 0 and the local Toaddmore.text resource as its
        /// text; a null result leaves the list as it is.
        /// </summary>
        private void PopulateResponsibilitiesList(int candidateId, string lingo)
        {
            try
            {
                ArrayList listResponsibilities = null;
                listResponsibilities = CandidateDBUtil.ListSummaryResponsibilities(candidateId, lingo);
                if (null != listResponsibilities)
                {
                    if (listResponsibilities.Count > 0)
                    {
                        lstResponsibilities.DataSource = listResponsibilities;
                        lstResponsibilities.DataValueField = "Sid";
                        lstResponsibilities.DataTextField = "Description";
                        lstResponsibilities.DataBind();
                        lstResponsibilities.Enabled = true;

                    }
                    else
                    {
                        lstResponsibilities.Items.Add(new System.Web.UI.WebControls.ListItem(this.GetLocalResourceObject("Toaddmore.text").ToString(), "0"));
                        lstResponsibilities.Enabled = false;

                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Fails only when canResponsibilities is exactly empty, and then also shows the message in
        /// lblOutput; otherwise args.IsValid keeps its default of true.
        /// </summary>
        private void responsibilityValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            StringBuilder errMsg = new StringBuilder();
            if (canResponsibilities.Value == "")
            {
                errMsg.Append(this.GetLocalResourceObject("noResponsibilitySelectedErr.Text").ToString());
            }

            if (errMsg.Length > 0)
            {
                lblOutput.Text = this.GetLocalResourceObject("noResponsibilitySelectedErr.Text").ToString();
                args.IsValid = false;
            }
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // Page.IsValid includes responsibilityValidator, so an empty selection stops here
            // without saving.
            if (Page.IsValid)
            {
                Save(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                // Save handles its own errors, so this redirect happens only if saving succeeded.
                if (!saveFailed)
                    Response.Redirect("~/UI/candidate/resumebuilder/ProfessionalExperience/WinningAttributesSummary.aspx", false);
            }
        }

        /// <summary>
        /// Leaves without calling Save, so selection changes made on this page are not stored.
        /// </summary>
        private void btnBack_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("~/UI/candidate/resumebuilder/SelfProfiling/ProfessionalAchievement.aspx", false);
        }
        /// <summary>
        /// Uses the session summary, or a new one, as the target. A Sid of -1 selects CreateEntity
        /// and any other value selects UpdateEntity.
        /// </summary>
        private void Save(string lingo)
        {
            try
            {
                 CandidateProExperienceSummary candidateExperienceSummary= (CandidateProExperienceSummary)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_RESPONSIBILITIES_SUMMARY", Session);
                 if (null == candidateExperienceSummary)
                     candidateExperienceSummary = new CandidateProExperienceSummary();

                BuildEntityFromGUI(candidateExperienceSummary, lingo);

                if (candidateExperienceSummary.Sid == -1)
                {
                    CreateEntity(candidateExperienceSummary, lingo);
                }
                else
                {
                    UpdateEntity(candidateExperienceSummary, lingo);
                }

                RetrieveCandidateInfo retrieveCandidateInfo = new RetrieveCandidateInfo(Session);
                int CandidateSid = retrieveCandidateInfo.RetrieveCandidateSid();
                // Create and Update swallow their errors, so saveFailed is the only signal; the
                // Responsibility Summary step is recorded only while it is still false.
                if (saveFailed)
                    return;
                AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(CandidateSid, "Responsibility Summary", true, 0, lingo);
            }
            catch (Exception ex)
            {
                saveFailed = true;
                ErrorHandler.HandleError(ex);
            }
        }
    }

}
