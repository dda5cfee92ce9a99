using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using BrilaBex.DBUtils;
using System.Resources;

namespace BrilaBex.UI.Candidate
{
    /// <summary>
    /// Summary description for WinningAttributesSummary.
    /// </summary>
    public class WinningAttributesSummary : BaseCandidate
    {
		#region Constants
		private const string COMMON_FREE_FORM = "~/UI/Common/PopupCommonFreeForm.aspx?";
		#endregion
		#region Page Controls
        protected com.brilabex.template.ContentRegion title;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected System.Web.UI.WebControls.Image imgQuestion;
        protected System.Web.UI.WebControls.Label lblJobPosition;
        protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.Button btnNext;
        protected com.brilabex.template.MasterPage MPContainer;
        protected com.brilabex.template.ContentRegion body;
        protected System.Web.UI.WebControls.ListBox lstWinningAttrib;
		protected System.Web.UI.WebControls.ListBox lstPrioritize;
		protected System.Web.UI.HtmlControls.HtmlInputHidden WinningAttributes;
		
		protected System.Web.UI.HtmlControls.HtmlImage Img1;
		protected System.Web.UI.HtmlControls.HtmlImage Img2;
		protected System.Web.UI.WebControls.DropDownList ddlYearsExp;
		protected System.Web.UI.WebControls.CustomValidator winningattributeValidator;
		protected System.Web.UI.HtmlControls.HtmlInputHidden candidateIDValue;
		protected System.Web.UI.WebControls.Label lblOutput;
		protected System.Web.UI.HtmlControls.HtmlInputHidden selectedListFrom;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary2;
        protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected System.Web.UI.WebControls.PlaceHolder plhRewardTxt;
		#endregion
			
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{				InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.lstWinningAttrib.SelectedIndexChanged += new System.EventHandler(this.lstWinningAttrib_SelectedIndexChanged);
			this.winningattributeValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.winningattributeValidator_ServerValidate);
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			//register the hidden field
			this.Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");
			ShowHelp("CANDIDATE_WINNING_ATTRIBUTES",this);

			int iCandidateSid = GetCandidateSid();
			string lingo=this.GetGlobalResourceObject("Resources","Lingo").ToString(); 

			if(!IsPostBack)
			{
				// Items reordered in the browser are not posted back with the ListBox, so script
				// serializes lstPrioritize into WinningAttributes before each Back or Next
				// postback.
				btnBack.Attributes.Add("onclick","javascript:buildHiddenString(document.getElementById('lstPrioritize'),WinningAttributes);");
				btnNext.Attributes.Add("onclick","javascript:buildHiddenString(document.getElementById('lstPrioritize'),WinningAttributes);");

				PopulateSelectedWinningAttributesList(this.GetGlobalResourceObject("Resources","Lingo").ToString());
				WinningAttributes.Value="";
                for (int i = 0; i < lstPrioritize.Items.Count; i++)
				{
					// Serializes as value#text***. For example, (5, "Leadership") and (9,
					// "Teamwork") give "5#Leadership***9#Teamwork***".
					WinningAttributes.Value=WinningAttributes.Value+lstPrioritize.Items[i].Value+"#"+lstPrioritize.Items[i].Text+"***";
				}

				candidateIDValue.Value = iCandidateSid.ToString();
				plhRewardTxt.Visible = false;
			}
			else
			{
                // On postback the prioritized list is rebuilt from the hidden field, so the
                // browser's order replaces what the ListBox held before.
                PopulateSelectedWAList(lingo);
			}
            PopulateWinningAttribList(lingo);
            // Must follow both list fills, because it removes from the full list every item
            // already prioritized.
            RemoveSelectedItems();

			string strLink = this.ResolveUrl(COMMON_FREE_FORM);
			string commonLib = GeneralUtil.createPopUp(strLink);
			this.Page.ClientScript.RegisterStartupScript(this.GetType(), "StartUp", commonLib, false); 
		}

        private void RemoveSelectedItems()
        {
            int[] arrSelectedIds = new int[lstPrioritize.Items.Count];
            // Both loops run backwards so RemoveAt does not shift indexes still to be visited.
            for (int i = lstPrioritize.Items.Count - 1; i >= 0; i--)
            {
                for (int j = lstWinningAttrib.Items.Count - 1; j >= 0; j--)
                {
                    // Matches by trimmed text, not by value. Every matching item is removed, and
                    // the lowest matching index supplies the id.
                    if (lstWinningAttrib.Items[j].Text.Trim() == lstPrioritize.Items[i].Text.Trim())
                    {
                        arrSelectedIds[i] = Convert.ToInt32(lstWinningAttrib.Items[j].Value);
                        lstWinningAttrib.Items.RemoveAt(j);
                    }
                }
            }
            StringBuilder sbTemp = new StringBuilder(1024);
            for (int i = 0; i < arrSelectedIds.Length; i++)
            {
                // Prioritized entries with no match keep id 0 and are left out. For example, ids
                // [12, 0, 7] give "1:12*1:7".
                if (arrSelectedIds[i] > 0)
                {
                    if (sbTemp.Length > 0)
                        sbTemp.Append("*");
                    sbTemp.Append("1:" + arrSelectedIds[i].ToString());
                }
            }
            selectedListFrom.Value = sbTemp.ToString();
        }

        private void PopulateSelectedWAList(string lingo)
        {
            ArrayList arrOptionsResult = null;
            if (WinningAttributes.Value.Length > 0)
            {
                arrOptionsResult = BrilaBexStringParser.ParseString(WinningAttributes.Value, lingo);
                // A null parse result binds as an empty list.
                if (arrOptionsResult == null)
                {
                    arrOptionsResult = new ArrayList();
                }

                lstPrioritize.DataSource = arrOptionsResult;
                lstPrioritize.DataValueField = "SelectedValue";
                lstPrioritize.DataTextField = "SelectedText";
                lstPrioritize.DataBind();
            }
            else if (WinningAttributes.Value.Length == 0)
            {
                // An empty hidden field binds an empty list, clearing any prioritized items.
                arrOptionsResult = new ArrayList();
                lstPrioritize.DataSource = arrOptionsResult;
                lstPrioritize.DataBind();
            }
        }

        private void PopulateWinningAttribList(string lingo)
		{
			try
			{
				// Fetch the winning attribute collection here
				ArrayList objWinningAttrib = null;
				int candidateSID = GetCandidateSid();

				objWinningAttrib=BrilaBex.DBUtils.CandidateDBUtil.RetrieveSummaryWinningAttrib(candidateSID, lingo);
				
				// Perform the following only if the winning attribute collection is valid
                if (null != objWinningAttrib)
                {
                    if (objWinningAttrib.Count > 0)
                    {
                        lstWinningAttrib.DataSource = objWinningAttrib;
                        lstWinningAttrib.DataValueField = "Sid";
                        lstWinningAttrib.DataTextField = "description";

                        lstWinningAttrib.DataBind();
                        lstWinningAttrib.Enabled = true;
                    }
                    else
                    {
                        // An empty result becomes one disabled placeholder item with value "0". A
                        // null result leaves the list as it was.
                        lstWinningAttrib.Items.Clear();
						lstWinningAttrib.Items.Add(new ListItem(this.GetLocalResourceObject("Toaddmore.text").ToString(), "0"));
                        lstWinningAttrib.Enabled = false;
                    }
                }
			}
			catch(System.Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}
		
		/// <summary>
		/// Loads from the session cache first and falls back to the database. Only a non-empty
		/// result is cached.
		/// </summary>
		private void PopulateSelectedWinningAttributesList(string lingo)
		{
			try
			{
				ArrayList objCandidateWinningAttributesList = null;

				// Check if we have cached data
				try
				{
					// A failed read or cast is logged and leaves the list null, so the database is
					// used.
					objCandidateWinningAttributesList = (ArrayList) BrilaBexSession.GetCandidateItem("CANDIDATE_WINNING_ATTRIBUTES", Session);
				}
				catch (System.Exception ex)
				{
					ErrorHandler.HandleError(ex);
				}

				int candidateSID = GetCandidateSid();

				if (objCandidateWinningAttributesList == null)
				{
					objCandidateWinningAttributesList = BrilaBex.DBUtils.CandidateDBUtil.RetrieveCandidateWinningAttributes(candidateSID,lingo);
				}

				if ( null != objCandidateWinningAttributesList)
				{
					if (objCandidateWinningAttributesList.Count > 0)
					{
						lstPrioritize.DataSource = objCandidateWinningAttributesList;
						lstPrioritize.DataValueField = "WinningAttributesSid";
						lstPrioritize.DataTextField = "WinningAttributesSiddescription";
						lstPrioritize.DataBind();
						BrilaBexSession.SetCandidateItem("CANDIDATE_WINNING_ATTRIBUTES", Session, objCandidateWinningAttributesList);
					}
				}
			}
			catch(System.Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}
		
		/// <summary>
		/// Get candidate SID from session
		/// </summary>
		/// <returns></returns>
		private int GetCandidateSid()
		{
			// Convert.ToInt32 turns a missing session value into 0 rather than throwing, so -1
			// remains only when conversion fails.
			int iCandidateSid = -1;

			try
			{
				iCandidateSid = Convert.ToInt32(BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
			}
			catch(ArgumentNullException argNullEx)
			{
				ErrorHandler.HandleError(argNullEx);
			}
			catch(OverflowException overFlowEx)
			{
				ErrorHandler.HandleError(overFlowEx);
			}
			catch(System.Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}

			return iCandidateSid;
		}		

		
		#region BaseCode
		/// <summary>
		/// Builds the UI from the corresponding business object properties.
		/// </summary>
		/// <param name="objBusinessObject">The corresponding business object.</param>
		public void BuildGUIFromEntity(BaseBusinessObject objBusinessObject)
		{
			try
			{

			}
			catch(System.Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}		
		}

		/// <summary>
		/// Builds the business object from the GUI.
		/// </summary>
		/// <param name="objBusinessObject">The corresponding business object.</param>		
		public void BuildEntityFromGUI(BaseBusinessObject objBusinessObject)
		{
			try
			{

			}
			catch(System.Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}	
		}

		/// <summary>
		/// Creates a new entity based on the corresponding business object.
		/// </summary>
		/// <param name="objBusinessObject">The corresponding business object.</param>	
		public void CreateEntity(BaseBusinessObject objBusinessObject)
		{
			try
			{

			}
			catch(System.Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}	
		}

		/// <summary>
		/// Updates a single entity based on the corresponding business object 
		/// </summary>
		/// <param name="objBusinessObject">The corresponding business object</param>
		public void UpdateEntity(BaseBusinessObject objBusinessObject)
		{
			try
			{

			}
			catch(System.Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// Deletes a single entity identified by the primary key
		/// </summary>
		/// <param name="iPrimaryKey">The primary key to identify the entity</param>
		public void DeleteEntity(int iPrimaryKey)
		{
			try
			{

			}
			catch(System.Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// Retrieves the entity corresponding to the given position code
		/// </summary>
		/// <param name="iPositionSid">The position Id to identify the entity</param>
		/// <returns>The corresponding framework business object</returns>
		public ArrayList RetriveEntityByPositionId(int iPositionSid)
		{
			return null;
		}

		/// <summary>
		/// Retrieves a single entity identified by the primary key
		/// </summary>
		/// <param name="iPrimaryKey">The primary key to identify the entity</param>
		/// <returns>The corresponding framework business object</returns>
		public BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey)
		{
			return null;
		}

		/// <summary>
		/// Saves the selected winning attributes.
		/// </summary>
		/// <param name="lingo">The current language.</param>
		private void Save(string lingo)
		{
			try
			{
				ArrayList arrCandidateWinningAttributesSummary  = null;
				int iCandidateSid = -1;
				#region IDENTIFY THE USER AND INSTANTIATE THE OBJECTS
				try
				{
					// As in GetCandidateSid, a missing session value converts to 0 and passes the
					// -1 check below; only a failed conversion leaves -1.
					iCandidateSid = Convert.ToInt32(BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
				}
				catch(System.Exception ex)
				{
					ErrorHandler.HandleError(ex);
				}

				#endregion

				#region START UPDATING THE DATA BASE
				//Execute the code only if candidate Id is valid.
				if((-1) != iCandidateSid)
				{
					//Insert Winning Attributes
					arrCandidateWinningAttributesSummary  = CandidateDBUtil.InsertCandidateWinningAttributesSummary(this.WinningAttributes.Value, iCandidateSid,this.GetGlobalResourceObject("Resources","Lingo").ToString());
                    // Refreshes the cache with the saved rows, so the next load shows what was
                    // just stored.
                    BrilaBexSession.SetCandidateItem("CANDIDATE_WINNING_ATTRIBUTES", Session, arrCandidateWinningAttributesSummary);

					//update the advanced completion table
					AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(iCandidateSid, "Winning Attribute Summary",true,0,lingo);        
				}
				#endregion
			}
			catch(System.Exception ex)
			{
				ErrorHandler.HandleError(ex);
				// Rethrows after logging so btnNext_Click does not redirect after a failed save.
				throw;
			}
		}
		#endregion

		#region Methods
		private void winningattributeValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			StringBuilder sb=new StringBuilder();
			// The hidden field is filled only by the client script on Back or Next, so an empty
			// value means nothing was prioritized.
			if (WinningAttributes.Value == "" )
			{                                                     
				sb.Append(this.GetLocalResourceObject("noWinAttributeSelected.Text").ToString());
			}
			if (sb.Length > 0)
			{
				lblOutput.Text = this.GetLocalResourceObject("noWinAttributeSelected.Text").ToString();               
				args.IsValid = false;
			}
		}

		/// <summary>
		/// Function handling the Button Next click event.
		/// </summary>
		/// <param name="sender">Object upon which the event is generated.</param>
		/// <param name="e">The arguments pertaining to the event.</param>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			string lingo=this.GetGlobalResourceObject("Resources","Lingo").ToString(); 
			if(Page.IsValid)
			{
				// Call the save function
					Save(lingo);
					// false lets the request finish without ThreadAbortException; Save has already
					// run by this point.
					Response.Redirect("~/UI/candidate/resumebuilder/SelfProfiling/CharacterAttributes.aspx", false);
				}
		}

		/// <summary>
		/// Function handling the Button Back click event.
		/// </summary>
		/// <param name="sender">Object upon which the event is generated.</param>
		/// <param name="e">The arguments pertaining to the event.</param>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			// Redirects without checking Page.IsValid or saving, so prioritized changes are
			// discarded.
			Response.Redirect("~/UI/candidate/resumebuilder/ProfessionalExperience/ResponsibilitesSummary.aspx", false);
		}

		
		private void lstWinningAttrib_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}
		#endregion
    }
}
