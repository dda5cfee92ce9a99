/*
 * Runs the résumé-builder step where a candidate enters, edits and deletes personal references,
 * one reference per form with the saved ones listed in a grid. On first load the page reads the
 * candidate's references, stores their count, and either shows an empty form or fills the form
 * from the reference chosen by the subix query value. The reference being edited is kept in
 * session under "CANDIDATE_REFERENCE", and Save decides between insert and update by its Sid. The
 * Add-another, edit and delete actions change the session state and redirect back to this page,
 * and Page_Load then rebuilds the form from that state.
 */
#region Using directives

using scirecdotnet.Web.DropDownLists;
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using Brilabex.Admin.Biz.Entity;
using com.brilabex;

using BrilaBex.Interfaces;

#endregion

namespace BrilaBex.UI.Candidate
{
	/// <summary>
	/// Code-behind for the references form, implementing the ICandidate build, create, update,
	/// delete and retrieve operations against CandidateDBUtil.
	/// </summary>
	public class References : BaseCandidate, ICandidate
    {
        #region Ill-Button
        ///////////////////////////////////////////////////////////////
        // Summerise/View references

        
        const int REFERENCE_SID = 2;

        /// <summary>
        /// Result of Save. add means the form had no saved Sid, even when nothing was inserted
        /// because the name was blank. update means an existing row was written. nullop is returned
        /// when Save failed, including a failed insert or update.
        /// </summary>
        public enum eAddUpdate
        {
            update = 0,
            add = 1,
            nullop = 2
        }

        /// <summary>
        /// Only resolved into the popup script string built in Page_Load.
        /// </summary>
        const string SUMMARIZE_REFERENCES = "~/UI/candidate/SummarizationAndView/SummarizeReferences.aspx";


        /// <summary>
        /// Session key for a "true"/"false" string that tells the next first load to show an empty
        /// form instead of a saved reference.
        /// </summary>
        const string ADD_ANOTHER = "ADD_ANOTHER";
        /// <summary>
        /// Session key for the reference count captured on first load and read back by
        /// GetMaxReferences.
        /// </summary>
        const string MAX_REFERENCES = "MAX_REFERENCES";

        /// <summary>
        /// Set when the insert or update in CreateEntity or UpdateEntity raised an error.
        /// </summary>
        private bool entitySaveFailed = false;
        #endregion

        #region Event_Handlers

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Language code passed to every lookup and data call on this page.
            String lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();

            int iCurrentIx = 0;
            Brilabex.Admin.Biz.Entity.CandidateReference candidateReferences = null;

            try
            {
                // Registers a hidden field whose value names the Next button.
                Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");


                Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindow", GeneralUtil.createOpenWindowJavascript("References"), false); //[741;0]


                String sURL = "openWindow('" + ResolveUrl(SUMMARIZE_REFERENCES) + "', 400, 400, 100, 100, 1, 1);return false;";

                ShowHelp("CANDIDATE_REFERENCE", this);

                if (!IsPostBack)
                {

                    // The country list must be filled first, because its selected value seeds the
                    // province list below.
                    cmbCountry.Initialize("");
                    cmbCountry.RefreshData(GetGlobalResourceObject("Resources", "Lingo").ToString());

                    // Convert.ToInt32 throws if the country list has no numeric selection, and the
                    // outer catch then receives it.
                    cmbState.Initialize("", Convert.ToInt32( cmbCountry.SelectedValue.Trim()));
                    cmbState.RefreshData(GetGlobalResourceObject("Resources", "Lingo").ToString());

                    BindReferencesToGrid(lingo);


                    // The references are fetched again here, separately from the grid binding, to
                    // get the count and the item to edit.
                    int iCandidateSid = GetCandidateSidFromSession();

                    ArrayList candidateReferencesList = RetriveEntityByCandidateId(iCandidateSid, lingo);

                    // GetMaxReferences reads this value later, so Back and Add-another depend on
                    // at least one first load earlier in the session.
                    BrilaBexSession.SetCandidateItem(MAX_REFERENCES, Session, candidateReferencesList.Count);

                    String sAddAnother = null;
                    try
                    {
                        sAddAnother = (String)BrilaBexSession.GetCandidateItem(ADD_ANOTHER, Session);
                    }
                    catch (Exception ex)
                    {
                        ErrorHandler.HandleError(ex);
                    }


                    // With two saved references and subix=5, the index falls back to 0 unless the
                    // add-another flag is "true", in which case it stays 5 but is never used to
                    // index.
                    iCurrentIx = GetCurrentSubIx(candidateReferencesList.Count, sAddAnother);

                    // The empty form is shown when there is nothing saved or when the previous
                    // action asked for a new entry, and the flag is reset so a later plain load
                    // shows saved data again.
                    if (candidateReferencesList.Count <= 0 || sAddAnother == "true")
                    {
                        ClearReferencesForm();
                        BindReferencesToGrid(GetGlobalResourceObject("Resources", "Lingo").ToString());
                        BrilaBexSession.SetCandidateItem(ADD_ANOTHER, Session, "false");
                    }
                    else
                    {
                        // Safe to index here: GetCurrentSubIx returns a value between 0 and
                        // Count-1 when the flag is not "true" and the list is not empty.
                        candidateReferences = (CandidateReference)candidateReferencesList[iCurrentIx];
                        // Storing the entity makes the next Save update this row instead of
                        // inserting a new one.
                        BrilaBexSession.SetCandidateItem("CANDIDATE_REFERENCE", Session, candidateReferences);

                        BuildGUIFromEntity(candidateReferences,lingo);
                    }

                    // The reward text placeholder is hidden on every first load.
                    plhRewardTxt.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

        }

        #endregion

        #region Web_Controls

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // Handlers, including Load, are wired before the base initialization runs.
            base.OnInit(e);
        }

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.nameValidator.ServerValidate += new ServerValidateEventHandler(this.nameValidator_ServerValidate);
            this.cmbCountry.SelectedIndexChanged += new System.EventHandler(this.cmbCountry_SelectedIndexChanged);
            this.btnAddanother.Click += new System.EventHandler(this.btnAddanother_Click);
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
            this.dgReferences.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgReferences_EditCommand);
            this.dgReferences.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgReferences_DeleteCommand);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        #endregion

        #region ICandidate Interface specific methods

        /// <summary>
        /// Copies a saved reference into the form controls, and a null input leaves the form
        /// unchanged.
        /// </summary>
        public void BuildGUIFromEntity(BaseBusinessObject objBusinessObject, String lingo)
        {
            try
            {
                if (null == objBusinessObject)
                    return;

                CandidateReference candidateReferences = (CandidateReference)objBusinessObject;
                txtName.Text = candidateReferences.referenceName;
                txtPosition.Text = candidateReferences.position;
                txtCompany.Text = candidateReferences.company;
                txtAddressline1.Text = candidateReferences.addressLine1;
                txtAddressline2.Text = candidateReferences.addressLine2;
                txtCity.Text = candidateReferences.city;
                cmbCountry.SelectedValue = candidateReferences.referenceCountrySid.ToString();
                // Reloads the province list for the chosen country before the province is
                // selected, otherwise the saved province may not be in the list.
                this.cmbCountry_SelectedIndexChanged(null, null);
                cmbState.SelectedValue = candidateReferences.referenceProvinceSid.ToString();
                txtZip.Text = candidateReferences.zipcode;
                txtPhone.Text = candidateReferences.phone;
                txtEmail.Text = candidateReferences.email;
                txtRelationship.Text = candidateReferences.relationship;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        /// <summary>
        /// Copies the form into the given entity, keeping the entity's existing value for any blank
        /// text field, so clearing a field such as Company does not erase the stored value.
        /// </summary>
        public void BuildEntityFromGUI(BaseBusinessObject objBusinessObject, String lingo)
        {
            try
            {
                CandidateReference candidateReferences = (CandidateReference)objBusinessObject;

                // The new object is only a local replacement and the caller never sees it, so Save
                // always passes a non-null entity.
                if (null == candidateReferences)
                    candidateReferences = new CandidateReference();

                if (String.Empty != txtName.Text.Trim())
                {
                    candidateReferences.referenceName = txtName.Text.Trim();
                }
                if (String.Empty != txtPosition.Text.Trim())
                {
                    candidateReferences.position = txtPosition.Text.Trim();
                }
                if (String.Empty != txtCompany.Text.Trim())
                {
                    candidateReferences.company = txtCompany.Text.Trim();
                }
                if (String.Empty != txtAddressline1.Text.Trim())
                {
                    candidateReferences.addressLine1 = txtAddressline1.Text.Trim();
                }
                if (String.Empty != txtAddressline2.Text.Trim())
                {
                    candidateReferences.addressLine2 = txtAddressline2.Text.Trim();
                }
                if (String.Empty != txtCity.Text.Trim())
                {
                    candidateReferences.city = txtCity.Text.Trim();
                }
                // A zero record ID is treated as no selection and leaves the stored country
                // unchanged, and the province check below works the same way.
                if (cmbCountry.SelectedRecordID.Value != 0)
                {
                    candidateReferences.referenceCountrySid = cmbCountry.SelectedRecordID.Value;
                }
                if (cmbState.SelectedRecordID.Value != 0)
                {
                    candidateReferences.referenceProvinceSid = cmbState.SelectedRecordID.Value;
                }
                if (String.Empty != txtZip.Text.Trim())
                {
                    candidateReferences.zipcode = txtZip.Text.Trim();
                }
                    // Phone and email are copied even when blank, unlike the other text fields, so
                    // clearing them is saved.
                    candidateReferences.phone = txtPhone.Text.Trim();
                    candidateReferences.email = txtEmail.Text.Trim();
                if (String.Empty != txtRelationship.Text.Trim())
                {
                    candidateReferences.relationship = txtRelationship.Text.Trim();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Inserts a new reference for the session's candidate and puts the returned entity in
        /// session, so a repeated Save on the same entity turns into an update.
        /// </summary>
        public void CreateEntity(BaseBusinessObject objBusinessObject, String lingo)
        {
            try
            {
                if (null == objBusinessObject)
                    return;

                CandidateReference candidateReferences = (CandidateReference)objBusinessObject;


                int iCandidateSid = GetCandidateSidFromSession();
                candidateReferences.candidateSid = iCandidateSid;

                candidateReferences = CandidateDBUtil.InsertCandidateReference(candidateReferences);

                BrilaBexSession.SetCandidateItem("CANDIDATE_REFERENCE", Session, candidateReferences);                
                
            }
            catch (Exception ex)
            {
                // Save reads this flag to return nullop instead of add.
                entitySaveFailed = true;
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Writes an existing reference, first assigning it to the session's candidate, and puts it
        /// back in session.
        /// </summary>
        public void UpdateEntity(BaseBusinessObject objBusinessObject, String lingo)
        {
            try
            {
                if (null == objBusinessObject)
                    return;

                CandidateReference candidateReferences = (CandidateReference)objBusinessObject;


                int iCandidateSid = GetCandidateSidFromSession();
                candidateReferences.candidateSid = iCandidateSid;

                CandidateDBUtil.UpdateCandidateReference(candidateReferences);

                BrilaBexSession.SetCandidateItem("CANDIDATE_REFERENCE", Session, candidateReferences);                


            }
            catch (Exception ex)
            {
                entitySaveFailed = true;
                ErrorHandler.HandleError(ex);
            }

        }

        /// <summary>
        /// Deletes one reference by primary key, and errors go to ErrorHandler instead of the
        /// caller.
        /// </summary>
        public void DeleteEntity(int iPrimaryKey)
        {
            try
            {
                CandidateDBUtil.DeleteCandidateReference(iPrimaryKey);
            }
            catch (Exception e)
            {
                ErrorHandler.HandleError(e);
            }
        }

        /// <summary>
        /// Returns the candidate's references, or null if the data call threw.
        /// </summary>
        public ArrayList RetriveEntityByCandidateId(int iCandidateSid, String lingo)
        {
            ArrayList retVal = null;
            try
            {
                retVal = CandidateDBUtil.RetrieveCandidateReferences(iCandidateSid, lingo);
            }
            catch (Exception e)
            {
                ErrorHandler.HandleError(e);
            }
            return retVal;

        }

        /// <summary>
        /// Loads one reference and makes it the session's current entity, unless the lookup
        /// returned null.
        /// </summary>
        public BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey, String lingo)
        {     
            CandidateReference candidateReferences = null;
            try
            {
                candidateReferences = CandidateDBUtil.RetrieveCandidateReferenceByPK(iPrimaryKey,lingo);
                if (null != candidateReferences)
                {
                    BrilaBexSession.SetCandidateItem("CANDIDATE_REFERENCE", Session, candidateReferences);
                }

            }
            catch (Exception e)
            {
                ErrorHandler.HandleError(e);
            }
            return candidateReferences;            

        }
        #endregion

        #region Initialize_form

        /// <summary>
        /// Resets every field. The province list is refreshed for the first country before its
        /// index is reset.
        /// </summary>
        private void ClearReferencesForm()
        {
            txtName.Text = String.Empty;
            txtPosition.Text = String.Empty;
            txtCompany.Text = String.Empty;
            txtAddressline1.Text = String.Empty;
            txtAddressline2.Text = String.Empty;
            txtCity.Text = String.Empty;
            cmbCountry.SelectedIndex = 0;
            this.cmbCountry_SelectedIndexChanged(null, null);
            cmbState.SelectedIndex = 0;
            txtZip.Text = String.Empty;
            txtPhone.Text = String.Empty;
            txtEmail.Text = String.Empty;
            txtRelationship.Text = String.Empty;

        }

		#endregion

        #region BindReferences
        /// <summary>
        /// Binds the grid to the candidate's saved references, and when there are none it hides the
        /// panel and clears the session entity so the next Save inserts.
        /// </summary>
        private void BindReferencesToGrid(String lingo)
        {
            try
            {
                int iCandidateSid = GetCandidateSidFromSession();

                ArrayList arrReferences = RetriveEntityByCandidateId(iCandidateSid, lingo);

                if (arrReferences != null && arrReferences.Count > 0)
                {
                    dgReferences.DataSource = arrReferences;
                    dgReferences.DataBind();
                }
                else
                {
                    pnlReference.Visible = false;
                    BrilaBexSession.RemoveCandidateItem("CANDIDATE_REFERENCE", Session);
                }                
                
            }

            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion

        #region IButton_Handlers

        /// <summary>
        /// Moves to the previous reference, or to the previous résumé step from the first one.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            int currentIx = 0;
            try
            {

                int iMaxReferences = GetMaxReferences();

                // Passing "true" skips the upper clamp: with subix=3 the page goes to subix=2 even
                // if fewer references are stored, and subix 0 or a missing value leads to the
                // compensation page.
                currentIx = GetCurrentSubIx(iMaxReferences, "true");

                if (currentIx > 0)
                {
                    // Passing false to Redirect does not end the response, so execution continues
                    // after this call.
                    Response.Redirect("~/UI/candidate/resumebuilder/ProfessionalExperience/References.aspx?subix=" + Convert.ToString(currentIx - 1), false);
                }
                else
                {
                    Response.Redirect("~/UI/candidate/resumebuilder/personaldetails/CompensationAndBenifits.aspx", false);
                }

            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Two rules checked in order, each setting its own message: a name is required, then at
        /// least one of phone or email. Length is checked without trimming, so a name of only
        /// spaces passes here, but BuildEntityFromGUI trims it and does not copy it.
        /// </summary>
        private void nameValidator_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // Business Rule

            if (txtName.Text.Length == 0)
            {
                args.IsValid = false;
                nameValidator.ErrorMessage = this.GetLocalResourceObject("PleasefillinName.text").ToString();
                return;
            }


            // Business Rule

            if ((txtPhone.Text.Length == 0) && (txtEmail.Text.Length == 0))
            {
                args.IsValid = false;
                nameValidator.ErrorMessage = this.GetLocalResourceObject("PleasefillinPhone.text").ToString();
                return;
            }

        }

        /// <summary>
        /// Saves and then moves to the publish step, staying on this page when Save returns nullop.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                if (Page.IsValid)
                {
                    // Next moves on after saving, unless the save failed.
                    eAddUpdate result = Save(GetGlobalResourceObject("Resources","Lingo").ToString());

                    if (result != eAddUpdate.nullop)
                        Response.Redirect("~/UI/candidate/resumebuilder/SelfProfiling/PublishResume.aspx", false);
                }
               
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }


        /// <summary>
        /// The session entity was set by Page_Load, by an edit, or by an earlier insert. It is
        /// absent after Add-another, delete, or an empty list, and a new object then takes its
        /// place.
        /// </summary>
        eAddUpdate Save(String lingo)
        {
            eAddUpdate result = eAddUpdate.nullop;
            try
            {
                CandidateReference candidateReferences = (CandidateReference)BrilaBexSession.GetCandidateItem("CANDIDATE_REFERENCE", Session);

                if (null == candidateReferences)
                    candidateReferences = new CandidateReference();

                BuildEntityFromGUI(candidateReferences,lingo);

                // Reset before each write so a failure from an earlier call cannot leak into this
                // result.
                entitySaveFailed = false;

                // A Sid of -1 marks an entity that has not been inserted yet.
                if (-1 == candidateReferences.Sid)
                {
                        // skip entries with a blank name
                        if (candidateReferences.referenceName != null && String.Empty !=  candidateReferences.referenceName  )
                            CreateEntity(candidateReferences, lingo);

                        result = eAddUpdate.add;
                }
                else
                {
                        UpdateEntity(candidateReferences, lingo);

                        result = eAddUpdate.update;
                }

                if (entitySaveFailed)
                    return eAddUpdate.nullop;

                // The candidate Sid for the step record comes from RetrieveCandidateInfo, not from
                // GetCandidateSidFromSession used by the writes.
                RetrieveCandidateInfo rs = new RetrieveCandidateInfo(Session);
                int candidateSid = rs.RetrieveCandidateSid();
                // The step is marked complete unless the write failed, even when no row was written.
                AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(candidateSid, "References", true, 0, lingo); 

            }
            catch (Exception ex)
            {
                // An exception here, after the branch, leaves result as add or update, not nullop.
                ErrorHandler.HandleError(ex);
            }

            return result;
        }

        /// <summary>
        /// Saves the current form and then reopens this page with an empty form for a further
        /// reference.
        /// </summary>
        private void btnAddanother_Click(object sender, EventArgs e)
        {
            try
            {
                if (Page.IsValid)
                {
                    eAddUpdate eResult = Save(GetGlobalResourceObject("Resources", "Lingo").ToString());

                    // The saved entity is dropped so the next Save on the empty form inserts
                    // instead of updating.
                    BrilaBexSession.RemoveCandidateItem("CANDIDATE_REFERENCE", Session);
                    int iMaxReferences = GetMaxReferences();
                    // Example: with 2 stored references, a new save gives subix=3. The "true" flag
                    // stops Page_Load from clamping that index and makes it show an empty form. A
                    // nullop result still redirects.
                    if (eResult == eAddUpdate.add)
                        iMaxReferences++;

                    BindReferencesToGrid(GetGlobalResourceObject("Resources", "Lingo").ToString());
                    ClearReferencesForm();
                    BrilaBexSession.SetCandidateItem(ADD_ANOTHER,Session,"true");
                    // stay in the same page.
                    Response.Redirect("~/UI/candidate/resumebuilder/ProfessionalExperience/References.aspx?subix=" + Convert.ToString(iMaxReferences), false);
                }
                                
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Column 2 of the grid holds the reference's primary key as text, and int.Parse throws if
        /// it is not numeric.
        /// </summary>
        private void dgReferences_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                RetrieveEntityByPrimary(int.Parse(e.Item.Cells[2].Text), GetGlobalResourceObject("Resources", "Lingo").ToString());
                // On reload, Page_Load fetches the list again and replaces the session entity with
                // item subix, so this relies on the grid and that list having the same order.
                Response.Redirect("~/UI/candidate/resumebuilder/ProfessionalExperience/References.aspx?subix=" + Convert.ToString(e.Item.ItemIndex), false);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
       }

        #region DeleteEvent
        /// <summary>
        /// Deletes the row and then reloads this page with the add-another flag set, so the form
        /// opens empty instead of on a reference that may no longer exist.
        /// </summary>
        private void dgReferences_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                DeleteEntity(int.Parse(e.Item.Cells[2].Text));
                BrilaBexSession.RemoveCandidateItem("CANDIDATE_REFERENCE", Session);
                BindReferencesToGrid(GetGlobalResourceObject("Resources", "Lingo").ToString());
                ClearReferencesForm();
                BrilaBexSession.SetCandidateItem(ADD_ANOTHER, Session, "true");
                Response.Redirect("~/UI/candidate/resumebuilder/ProfessionalExperience/References.aspx", false);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

        }
        #endregion
        #endregion  

        #region Utilities
        /// <summary>
        /// Rebuilds the province list for the country now selected. The form methods also call it
        /// directly with null arguments.
        /// </summary>
        private void cmbCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {                
                cmbState.Initialize("", cmbCountry.SelectedRecordID);
                cmbState.RefreshData(GetGlobalResourceObject("Resources", "Lingo").ToString());

            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        #endregion

        #region Ill-utils
        /// <summary>
        /// Goes to the publish step without saving the form.
        /// </summary>
        private void btnSkip_Click(object sender, EventArgs e)
        {
            try
            {
                Response.Redirect("~/UI/candidate/resumebuilder/SelfProfiling/PublishResume.aspx", false);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion

        #region SubIxFunctions

        /// <summary>
        /// Turns the subix query value into a reference index. A missing or empty value gives 0,
        /// and a negative value gives 0. A value past the last reference gives 0 unless
        /// addAnotherValue is "true". A non-numeric value makes Convert.ToInt32 throw a
        /// FormatException.
        /// </summary>
        private int GetCurrentSubIx(int CurrentMaxSub, string addAnotherValue)
        {
            int iCurrentIx = 0;
            string sCurrentIx = Request.QueryString.Get("subix");

            if (null == sCurrentIx || sCurrentIx == string.Empty)
            {
                return iCurrentIx;
            }

            iCurrentIx = Convert.ToInt32(sCurrentIx);

            if (iCurrentIx < 0 || (iCurrentIx >(CurrentMaxSub - 1) && addAnotherValue!="true"))
            {
                iCurrentIx = 0;
            }

            return iCurrentIx;
        }

        /// <summary>
        /// Unboxing throws if MAX_REFERENCES was never stored, and each caller's catch receives
        /// that.
        /// </summary>
        private int GetMaxReferences()
        {
            int iMaxReferences;

            iMaxReferences = (int)BrilaBexSession.GetCandidateItem(MAX_REFERENCES, Session);

            return iMaxReferences;
        }

        #endregion

        protected com.brilabex.template.ContentRegion title;
    protected com.brilabex.template.ContentRegion leftpanel;
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

    protected System.Web.UI.WebControls.Image imgQuestion;
    protected System.Web.UI.WebControls.TextBox txtName;
    protected System.Web.UI.WebControls.TextBox txtPosition;
    protected System.Web.UI.WebControls.TextBox txtCompany;
    protected System.Web.UI.WebControls.TextBox txtAddressline1;
    protected System.Web.UI.WebControls.TextBox txtAddressline2;
    protected System.Web.UI.WebControls.TextBox txtCity;
        /// <summary>
        /// Country and province lists, kept in step by cmbCountry_SelectedIndexChanged.
        /// </summary>
        protected scirecdotnet.Web.DropDownLists.WebDropDownList_CountryMaster cmbCountry;
        protected scirecdotnet.Web.DropDownLists.WebDropDownList_ProvinceMaster cmbState;
		protected System.Web.UI.WebControls.TextBox txtZip;
    protected System.Web.UI.WebControls.TextBox txtPhone;
    protected System.Web.UI.WebControls.TextBox txtEmail;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
    protected System.Web.UI.WebControls.TextBox txtRelationship;
    protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
    protected System.Web.UI.WebControls.Button btnAddanother;
    protected System.Web.UI.WebControls.Button btnBack;
    protected System.Web.UI.WebControls.Button btnNext;
    /// <summary>
    /// Saved references, with the primary key read from cell 2 by the edit and delete handlers.
    /// </summary>
    protected System.Web.UI.WebControls.DataGrid dgReferences;
    protected com.brilabex.template.ContentRegion y;
    protected com.brilabex.template.ContentRegion body;
    protected com.brilabex.template.MasterPage MPContainer;



    /// <summary>
    /// Panel hidden by BindReferencesToGrid when the candidate has no references.
    /// </summary>
    protected System.Web.UI.WebControls.Panel pnlReference;
    /// <summary>
    /// Carries the name and phone-or-email rules, with its message set per failure.
    /// </summary>
    protected System.Web.UI.WebControls.CustomValidator nameValidator;
    protected System.Web.UI.WebControls.CustomValidator provinceListValidator;
    protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
    protected System.Web.UI.WebControls.Button btnSkip;
    protected System.Web.UI.WebControls.PlaceHolder plhRewardTxt;
}
}
