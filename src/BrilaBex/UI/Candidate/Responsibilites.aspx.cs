#region

using System;
using System.Collections;
using System.Data.SqlClient;
using System.Resources;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using BrilaBex.DBUtils;
using BrilaBex.Interfaces;

#endregion

namespace BrilaBex.UI.Candidate
{
	/// <summary>
	/// Page for choosing the responsibilities, achievements and winning attributes of a professional experience.
	/// </summary>
	public class Responsibilites : BaseCandidate, ICandidate
	{
		private const string SUMMARIZE_RESPONSIBILITIES = "~/UI/candidate/SummarizationAndView/SummarizeResponsibilities.aspx";
		private const string COMMON_FREE_FORM = "~/UI/Common/PopupCommonFreeForm.aspx?";
		/// <summary>
		/// This is compared with positionSid. The value -1 marks a generic position whose lists
		/// come from the candidate's functional specialities instead of the position master.
		/// </summary>
		private const int CONST_POSITION_SID = -1;
		/// <summary>
		/// This is compared with the experience Sid. The value -1 marks an experience not yet
		/// stored, and Save then inserts rather than updates.
		/// </summary>
		private const int POSITIONSID_NULL = -1;
		protected System.Web.UI.WebControls.Image imgQuestion;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;		
		protected System.Web.UI.WebControls.Label lblPositionName;		
		protected System.Web.UI.WebControls.ListBox lstResponsibilities;
		protected System.Web.UI.WebControls.ListBox lstSelectedResponsibilities;
		protected System.Web.UI.WebControls.TextBox txtOtherResponsibility;		
		protected System.Web.UI.WebControls.ListBox lstMajorAchievements;
		protected System.Web.UI.WebControls.ListBox lstSelectedMajorAchievements;
		protected System.Web.UI.WebControls.TextBox txtOtherAchievement;
		protected System.Web.UI.WebControls.TextBox txtReason;
		protected System.Web.UI.WebControls.Button btnAddanother;
		protected System.Web.UI.WebControls.DataGrid dgProfExp;		
		public int candidateExpID=-1;
		protected com.brilabex.template.MasterPage MPContainer;
		protected System.Web.UI.HtmlControls.HtmlInputHidden canResponsibilities;
		protected System.Web.UI.WebControls.Button btnNext;
	
		protected System.Web.UI.WebControls.Label lblCompanyName;
		protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.CustomValidator reasonValidator;
		protected System.Web.UI.WebControls.CustomValidator responsibilityValidator;
		protected System.Web.UI.WebControls.CustomValidator achievementValidator;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected System.Web.UI.WebControls.ListBox lstWinningAttributes;
		protected System.Web.UI.WebControls.ListBox lstSelectedWinningAttributes;
		protected System.Web.UI.WebControls.CustomValidator winningAttributeValidator;
		protected System.Web.UI.WebControls.TextBox txtOtherWinningAttribute;
		protected System.Web.UI.HtmlControls.HtmlInputHidden canWinningAttributes;
		protected com.brilabex.template.ContentRegion title;
		protected System.Web.UI.WebControls.Panel pnlRespoonsibilites;
		protected System.Web.UI.WebControls.TextBox txtGenricResponsibilites;
		protected System.Web.UI.WebControls.Panel pnlGenericResponsibilites;
		protected System.Web.UI.WebControls.Panel pnlAddOther;
		protected System.Web.UI.WebControls.Panel pnlAchievements;
		protected System.Web.UI.WebControls.Panel pnlGenricAchievements;
		protected System.Web.UI.WebControls.TextBox txtGenericAchievements;
		protected System.Web.UI.WebControls.Panel pnlAddAnother;
		protected System.Web.UI.WebControls.Panel pnlWinningAttrList;
		protected System.Web.UI.WebControls.Panel pnlGenericWinningAttr;
		protected System.Web.UI.WebControls.Panel pnlAddanotherWinningAttr;
		protected System.Web.UI.WebControls.TextBox txtGenericWinningAttr;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.HtmlControls.HtmlInputHidden canAchievements;
		protected System.Web.UI.WebControls.Panel pnlRemoveResponsibility;
		protected System.Web.UI.HtmlControls.HtmlImage Img1;
		protected System.Web.UI.HtmlControls.HtmlImage Img2;
		protected System.Web.UI.HtmlControls.HtmlImage Img3;
		protected System.Web.UI.HtmlControls.HtmlImage Img4;
		protected System.Web.UI.HtmlControls.HtmlImage Img5;
		protected System.Web.UI.HtmlControls.HtmlImage Img6;
		protected System.Web.UI.WebControls.Panel pnlGenericRemoveResponsibility;
		
		private ArrayList arrCanExpFuncsSpecialites;
    
		#region Web method implementation

		private void Page_Load(object sender, System.EventArgs e)
		{
			string Lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			// Registers a hidden field named by postEventSourceID with the initial value
			// "btnNext".
			this.Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");

			// Before the postback, each selected list is copied into its hidden field
			// (canResponsibilities, canAchievements, canWinningAttributes). The server reads only
			// these hidden fields when it validates and saves. Any button that posts without this
			// script sends empty fields, so the validators fail and empty selections are saved.
			btnBack.Attributes.Add("onclick","javascript:buildHiddenString(document.getElementById('lstSelectedResponsibilities'),canResponsibilities);javascript:buildHiddenString(document.getElementById('lstSelectedMajorAchievements'),canAchievements);javascript:buildHiddenString(document.getElementById('lstSelectedWinningAttributes'),canWinningAttributes);");
			btnNext.Attributes.Add("onclick","javascript:buildHiddenString(document.getElementById('lstSelectedResponsibilities'),canResponsibilities);javascript:buildHiddenString(document.getElementById('lstSelectedMajorAchievements'),canAchievements);javascript:buildHiddenString(document.getElementById('lstSelectedWinningAttributes'),canWinningAttributes);");			
			btnAddanother.Attributes.Add("onclick","javascript:buildHiddenString(document.getElementById('lstSelectedResponsibilities'),canResponsibilities);javascript:buildHiddenString(document.getElementById('lstSelectedMajorAchievements'),canAchievements);javascript:buildHiddenString(document.getElementById('lstSelectedWinningAttributes'),canWinningAttributes);");

			// Defines the client openWindow function that the popup script strings below call.
			this.Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindow", GeneralUtil.createOpenWindowJavascript("Responsibilities"), false);

			// Arguments after the URL are passed to openWindow in this order: 500, 500, 100, 100,
			// 1, 1. "return false" stops the clicked control from also posting back.
			string strOpenResponsibiltiesSummary = "openWindow( '"+ ResolveUrl(SUMMARIZE_RESPONSIBILITIES) + "', 500, 500, 100, 100, 1, 1);return false;";

		    string strOpenFreePopUp = "openWindow( '" + ResolveUrl(COMMON_FREE_FORM) + "', 500, 500, 100, 100, 1, 1);return false;";
			      
			string strFreeFormUrl = ResolveUrl(COMMON_FREE_FORM);
			
			String strResultsScript = GeneralUtil.createPopUp(strFreeFormUrl);
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "StartUp", strResultsScript, false);

			try
			{
				CandidateProExperience objCandidateProfExp = null;
				ShowHelp("CANDIDATE_PROF_EXPERIENCE",this);
				if (!IsPostBack)
				{
					if (null == BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_PROF_EXPERIENCE", Session))
					{
						objCandidateProfExp=(CandidateProExperience)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_PROF_EXPERIENCE", Session);
						if(null==objCandidateProfExp)
						{
							ArrayList alOfCandidateProfExpArr  = RetriveEntityByCandidateId (Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem( "CANDIDATE_SID", Session )), Lingo);
							if(null != alOfCandidateProfExpArr)
							{
								if (alOfCandidateProfExpArr.Count > 0)
								{
									objCandidateProfExp = (CandidateProExperience) alOfCandidateProfExpArr[0];
									BuildGUIFromEntity(objCandidateProfExp, Lingo);
									BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PROF_EXPERIENCE", Session, objCandidateProfExp);
								}
							}
						}

					}
					else
					{
						objCandidateProfExp=(CandidateProExperience)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_PROF_EXPERIENCE", Session);
						// An experience in session with Sid -1 has nothing stored yet to pick
						// items for, so the user is sent to the title step.
						if (objCandidateProfExp.Sid==POSITIONSID_NULL) 
						{
							// Server.Transfer ends the request by raising ThreadAbortException, so
							// the surrounding catch also receives it.
							Server.Transfer("~/UI/candidate/resumebuilder/ProfessionalExperience/ExperienceTitle.aspx");
						}

						BuildGUIFromEntity(objCandidateProfExp, Lingo);						
					}
					if(null != objCandidateProfExp)
					{						
						if(null != objCandidateProfExp)
						{
							// Must run before the Bind calls. For a generic position (positionSid
							// -1), BindResponsibilities, BindAchievements and
							// BindWinningAttributes read arrCanExpFuncsSpecialites. On postback
							// this field stays null, but those binds do not run then.
							this.arrCanExpFuncsSpecialites = CandidateDBUtil.retrieveProExpFunctionalSpeciality( objCandidateProfExp.Sid );
						}
						// The master lists are bound first and the candidate's saved selections
						// after them. Each pair fills a different list box.
						BindResponsibilities(objCandidateProfExp, Lingo);	
						BindAchievements(objCandidateProfExp, Lingo);
						BindWinningAttributes(objCandidateProfExp, Lingo);
						BindSelectedAchievements(objCandidateProfExp,Lingo);
						BindSelectedResponsibilities(objCandidateProfExp,Lingo);					
						BindSelectedWinningAttributes(objCandidateProfExp,Lingo);
						// If the candidate has no experiences at all, this call transfers to the
						// title step.
						BindProfExpToGrid(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
					}
					else
						Server.Transfer("~/UI/candidate/resumebuilder/ProfessionalExperience/ExperienceTitle.aspx");
				}
				else 
				{
					//Getting Selected responsibilites from the Sessions
					RetainListViewState(Lingo);
				}
				// On postback objCandidateProfExp is never assigned, so candidateExpID keeps its
				// default of -1.
				if(null != objCandidateProfExp)
					candidateExpID = objCandidateProfExp.Sid;
			}
			catch (Exception ex)
			{				
				ErrorHandler.HandleError(ex);
			}
		}

		protected override void OnInit(EventArgs e)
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
			this.responsibilityValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.responsibilityValidator_ServerValidate_1);
			this.achievementValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.achievementValidator_ServerValidate_1);
			this.btnAddanother.Click += new System.EventHandler(this.btnAddanother_Click);
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.dgProfExp.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgProfExp_EditCommand_1);
			this.dgProfExp.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgProfExp_DeleteCommand_1);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#region ICandidate members

		/// <summary>
		/// This method Binds the Object to the control and applies business rules if necessary
		/// should be overriden
		/// </summary>
		/// <param name="objBusinessObject"></param>
		/// <param name="lingo"></param>
		public void  BuildGUIFromEntity(BaseBusinessObject objBusinessObject,string lingo)
		{
			try
			{
				if(null == objBusinessObject) 
					return;
				CandidateProExperience objCandidateExp = (CandidateProExperience) objBusinessObject;

				// Copies the stored reason for leaving and the position and company labels. The
				// selected-item lists are bound separately.
				txtReason.Text = objCandidateExp.reasonForLeaving;
				lblPositionName.Text = objCandidateExp.positionName;
				lblCompanyName.Text = objCandidateExp.parentCompanyName;
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// This method Retrieves the Control Values and applies business rules if necessary
		/// should be overriden
		/// </summary>
		/// <param name="objBusinessObject"></param>
		/// <param name="lingo"></param>
		public void BuildEntityFromGUI(BaseBusinessObject objBusinessObject, string lingo)
		{
			try
			{
	
				CandidateProExperience objCandidateExp =(CandidateProExperience) objBusinessObject;
				if(null == objCandidateExp )
					objCandidateExp = new CandidateProExperience();
				// Only the reason is taken from the form here. Responsibilities, achievements and
				// attributes are read from the hidden fields in CreateEntity and UpdateEntity. The
				// reason is trimmed, so an all-space entry is stored as empty.
				objCandidateExp.reasonForLeaving = txtReason.Text.Trim();
		}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}		
		/// <summary>
		/// This method Creates Entity in the back end
		/// should be overriden
		/// </summary>
		/// <param name="objBusinessObject"></param>
		/// <param name="lingo"></param>
		public void CreateEntity(BaseBusinessObject objBusinessObject, string lingo)
		{
			try
			{
				// Inserting the candidate Professional Experience
				if(null == objBusinessObject) 
					return;
				CandidateProExperience objCanidateExp=(CandidateProExperience) objBusinessObject;
				// The candidate key comes from session. Convert.ToInt32 gives 0 if the session
				// item is null.
				objCanidateExp.candidateSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem( "CANDIDATE_SID", Session ));
				// The returned object replaces the local one and is put in session at once. A
				// later Save then finds a stored Sid and takes the update path instead of
				// inserting again.
				objCanidateExp = CandidateDBUtil.InsertCandidateProExperience(objCanidateExp);
				BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PROF_EXPERIENCE", Session, objCanidateExp);
				// Inserting the candidate responsibilities
				String strResponsibilites = Request.Form["canResponsibilities"];

				// Uses the new Sid, so this must follow the insert above. The returned list is
				// kept in session so a postback can redisplay the selections without a database
				// call.
				ArrayList alOfResponsibilities = CandidateDBUtil.InsertCanProExpResponsibilities(
					strResponsibilites, 
					objCanidateExp.Sid, this.GetGlobalResourceObject("Resources", "Lingo").ToString()
					);

				BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CAN_PROF_EXP_RESPONSIBILITIES", Session, alOfResponsibilities);

				// Inserting the candidate Achievements
				String strAchievements = Request.Form["canAchievements"];

				ArrayList alOfAchievements = CandidateDBUtil.InsertCanProExpAchievements(
					strAchievements, 
					objCanidateExp.Sid,
					this.GetGlobalResourceObject("Resources", "Lingo").ToString()
					);

				// Inserting the candidate Winning Attributes
				String strWinningAttribute = Request.Form["canWinningAttributes"];

				// Winning attributes are stored with CONST_POSITION_SID (-1) as the position
				// argument.
				ArrayList alOfWinningAttributes = CandidateDBUtil.InsertCanProExpWinningAttributes(
					strWinningAttribute, 
					objCanidateExp.Sid, CONST_POSITION_SID,
					this.GetGlobalResourceObject("Resources", "Lingo").ToString()
					);
				
				// A null result leaves the entity's existing list in place rather than clearing
				// it.
				if (null != alOfResponsibilities) 
					objCanidateExp.responsibilities = alOfResponsibilities;

				if (null != alOfAchievements) 
					objCanidateExp.achievements = alOfAchievements;


				if (null != alOfWinningAttributes) 
					objCanidateExp.winningAttributes = alOfWinningAttributes;

				BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CAN_PROF_EXP_ACHIEVEMENTS", Session, alOfAchievements);				
				// The entity goes back into session after its lists are attached, so the session
				// copy carries the saved selections.
				BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PROF_EXPERIENCE", Session, objCanidateExp);								
				BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CAN_PROF_EXP_WINNINGATTRIBUTES", Session, alOfWinningAttributes);				

			}
			catch(Exception exc)
			{
				ErrorHandler.HandleError(exc);
			}
		}

		/// <summary>
		/// This method Updates Entity in the back end
		/// should be overriden
		/// </summary>
		/// <param name="objBusinessObject"></param>
		/// <param name="lingo"></param>
		public void UpdateEntity(BaseBusinessObject objBusinessObject, string lingo)
		{
			try
			{
				if(null == objBusinessObject) 
					return;
				CandidateProExperience objCandidateExp = (CandidateProExperience)objBusinessObject;
				// The candidate key is set again before updating, in case the session entity was
				// built without it.
				objCandidateExp.candidateSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem( "CANDIDATE_SID", Session ));
				// Updates the Professional experiences.
				CandidateDBUtil.UpdateCandidateProExperience(objCandidateExp, lingo);
				
				BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PROF_EXPERIENCE", Session, objCandidateExp);

				// Inserting the candidate responsibilities
				ArrayList alOfResponsibilities = CandidateDBUtil.InsertCanProExpResponsibilities(
					canResponsibilities.Value, 
					objCandidateExp.Sid,this.GetGlobalResourceObject("Resources", "Lingo").ToString()
					);
				BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CAN_PROF_EXP_RESPONSIBILITIES", Session, alOfResponsibilities);

				// Inserting the candidate achievements
				ArrayList alOfAchievements = CandidateDBUtil.InsertCanProExpAchievements(
					canAchievements.Value, 
					objCandidateExp.Sid,this.GetGlobalResourceObject("Resources", "Lingo").ToString()
					);

				// Inserting the candidate winning attributes
				//Get the Information from the HTML Hidden text Box
				String strWinningAttribute = Request.Form["canWinningAttributes"];
				ArrayList alOfWinningAttributes = CandidateDBUtil.InsertCanProExpWinningAttributes(
					strWinningAttribute, 
					objCandidateExp.Sid, CONST_POSITION_SID, lingo);			


				BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CAN_PROF_EXP_WINNINGATTRIBUTES", Session, alOfWinningAttributes);
				BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CAN_PROF_EXP_ACHIEVEMENTS", Session, alOfAchievements);				
                
				if (null != alOfResponsibilities) 
					objCandidateExp.responsibilities = alOfResponsibilities;

				if (null != alOfAchievements) 
					objCandidateExp.achievements = alOfAchievements;


				if (null != alOfWinningAttributes) 
					objCandidateExp.winningAttributes = alOfWinningAttributes;

				// Winning attributes are stored in session twice; this second write holds the same
				// list as the earlier one.
				BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CAN_PROF_EXP_WINNINGATTRIBUTES", Session, alOfWinningAttributes);				
				BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PROF_EXPERIENCE", Session, objCandidateExp);				

			}
			catch (Exception ex)
			{				
				ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// This method Deletes the Entity
		/// </summary>
		/// <param name="iPrimaryKey"></param>
		public void DeleteEntity(int iPrimaryKey)
		{
			try
			{
				CandidateDBUtil.DeleteCandidateProExperience( iPrimaryKey );
			}
			catch (Exception ex)
			{				
				ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// This method Retrieves Entity list from the back end
		/// </summary>
		/// <param name="iCandidateSid"></param>
		/// <param name="lingo"></param>
		/// <returns></returns>
		public ArrayList RetriveEntityByCandidateId(int iCandidateSid, string lingo)
		{
			ArrayList cpeArrayList = null;
			try
			{
				//Retrieving from the Database
				cpeArrayList = CandidateDBUtil.RetrieveCandidateProExperience(iCandidateSid,lingo);

			}
			catch (Exception ex)
			{				
				ErrorHandler.HandleError(ex);
			}
			return cpeArrayList;
		}

		/// <summary>
		/// This method Retrieves Entity based on Primary Key
		/// </summary>
		/// <param name="iPrimaryKey"></param>
		/// <param name="lingo"></param>
		/// <returns></returns>
		public BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey,string lingo)
		{
			CandidateProExperience objCandidateExp = null;
			try
			{			//Retrieving from the Database

				objCandidateExp = CandidateDBUtil.RetrieveCandidateProExperienceByPK(iPrimaryKey, lingo);
				if (null != objCandidateExp)
				{
					// The retrieved experience becomes the current one in session, and the details
					// page uses it after the edit transfer.
					BrilaBexCommonSession.BrilaBexSession.SetCandidateItem( "CANDIDATE_PROF_EXPERIENCE", Session, objCandidateExp );

					// For a generic position, the free-text position name and its functional
					// specialities are also kept in session for the following steps.
					if(CONST_POSITION_SID==objCandidateExp.positionSid)
					{
						BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("PROEXP_GENERIC_POSITION",Session,objCandidateExp.positionName );

						ArrayList alOfPosFuncSpecialities = null;
						alOfPosFuncSpecialities = CandidateDBUtil.retrieveProExpFunctionalSpeciality( objCandidateExp.Sid );
						BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("PROEXP_FUNC_SPECIALITES",Session, alOfPosFuncSpecialities );
					}
				}
			}
			catch (Exception ex)
			{				
				ErrorHandler.HandleError(ex);
			}
			return objCandidateExp;
		}
		#endregion

		/// <summary>
		/// This method saves the Gui Entities, 
		/// then it redirects to the ResponsibilitesSummary Page, if the Next button is pressed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// Save runs only if every server validator passed. Otherwise the page re-renders, and
			// RetainListViewState has already restored the lists in Page_Load.
			if (Page.IsValid) 
			{
				try
				{				
		
					Save(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
					// Drops the generic position name once this experience is saved so the next
					// step does not inherit it.
					BrilaBexCommonSession.BrilaBexSession.RemoveCandidateItem("PROEXP_GENERIC_POSITION",Session );
					Server.Transfer("~/UI/candidate/resumebuilder/ProfessionalExperience/ResponsibilitesSummary.aspx");
				}				
				catch (Exception ex)
				{
					ErrorHandler.HandleError(ex);
				}			
			}
		}

/// <summary>
/// This method saves the Gui Entities, 
/// then it redirects to the ProfessionalExperienceDetails Page, if the Back button is pressed
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
private void btnBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (Page.IsValid) 
				{
					Save(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
					BrilaBexCommonSession.BrilaBexSession.RemoveCandidateItem("PROEXP_GENERIC_POSITION",Session );

					Server.Transfer("~/UI/candidate/resumebuilder/ProfessionalExperience/ProfessionalExperienceDetails.aspx");
				}
			}				
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// This method Binds the Professional experience to the datagrid
		/// </summary>
		/// <param name="lingo"></param>
		private void BindProfExpToGrid(string lingo)
		{			
			try
			{
				// The grid lists every experience of the candidate, not only the current one.
				ArrayList alOfCandidateProfExp = RetriveEntityByCandidateId (Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem( "CANDIDATE_SID", Session )),lingo);
				if(null != alOfCandidateProfExp)
				{
					if (alOfCandidateProfExp.Count > 0)
					{
						dgProfExp.DataSource = alOfCandidateProfExp;
						dgProfExp.DataBind();
					}
					else //There are no experiences
					{
						// With no experiences left, the title is reset to empty and the full
						// experience item is removed before going back to the title step.
						BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PROF_EXP_TITLE",Session,String.Empty);
						BrilaBexCommonSession.BrilaBexSession.RemoveCandidateItem("CANDIDATE_PROF_EXPERIENCE_FULL",Session);
						Server.Transfer("~/UI/candidate/resumebuilder/ProfessionalExperience/ExperienceTitle.aspx");
					}
				}
				else //There are no experiences
				{
					BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PROF_EXP_TITLE",Session,String.Empty);
					BrilaBexCommonSession.BrilaBexSession.RemoveCandidateItem("CANDIDATE_PROF_EXPERIENCE_FULL",Session);
					Server.Transfer("~/UI/candidate/resumebuilder/ProfessionalExperience/ExperienceTitle.aspx");
				}
				//If you are adding a row the information from the live box which has to be added has to be retained
				for (int i =0;i < dgProfExp.Items.Count;i++ ) 
				{
					// Grid rows post back too, so each row copies the selected lists into the
					// hidden fields first. That keeps the current picks available to
					// RetainListViewState if the row command returns to this page.
					dgProfExp.Items[i].Attributes.Add("onclick","javascript:buildHiddenString(document.getElementById('lstSelectedResponsibilities'),canResponsibilities);javascript:buildHiddenString(document.getElementById('lstSelectedMajorAchievements'),canAchievements);javascript:buildHiddenString(document.getElementById('lstSelectedWinningAttributes'),canWinningAttributes);");
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}		
		}

		/// <summary>
		/// This method clears the GUI
		/// </summary>
		private void ClearForm()
		{
			try
			{
				// Only the selected responsibility and achievement lists are emptied; the winning
				// attribute selections stay.
				lstSelectedMajorAchievements.Items.Clear();
				lstSelectedResponsibilities.Items.Clear();
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}			
		}

		/// <summary>
		/// This method Creates the Entity and Updates the responsibilites and achievements and redirects to the 
		/// Experience Title Page
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAddanother_Click(object sender, System.EventArgs e)
		{

			string Lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			
			try
			{
				if (Page.IsValid) 
				{

					// The current experience is saved before its session entry is replaced below.
					Save(Lingo);

					// A fresh entity goes into session so the title step starts a new experience
					// instead of editing the saved one.
					CandidateProExperience objCandidateExp = new CandidateProExperience();
					
					BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PROF_EXPERIENCE",Session,objCandidateExp);
					BrilaBexCommonSession.BrilaBexSession.RemoveCandidateItem("PROEXP_GENERIC_POSITION",Session );					
					// Functional specialities belong to the saved experience and are dropped so
					// the new one starts without them.
					BrilaBexCommonSession.BrilaBexSession.RemoveCandidateItem("PROEXP_FUNC_SPECIALITES",Session );
					Server.Transfer("~/UI/candidate/resumebuilder/ProfessionalExperience/ExperienceTitle.aspx?option=Addanother");
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}
		
		private void Update()
		{
		}

		/// <summary>
		/// This method Saves Entities 
		/// </summary>
		/// <param name="lingo"></param>
		private void Save(String lingo)
		{
			try
			{
				//Save CandidateProExperience
				
				CandidateProExperience objCandidateExp = (CandidateProExperience)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_PROF_EXPERIENCE",Session);
				if(null == objCandidateExp )
				{
					objCandidateExp = new CandidateProExperience();
				}  
				BuildEntityFromGUI(objCandidateExp, lingo);				
					// Sid -1 (POSITIONSID_NULL) means the experience has not been stored yet, so
					// it is inserted. Any other value updates the stored row.
					if (objCandidateExp.Sid == POSITIONSID_NULL) 
					{
						//Insert Case
						CreateEntity(objCandidateExp, lingo);
					}
					else 
					{
						//Update CASE
						UpdateEntity(objCandidateExp, lingo);
					}
				
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// This method Retains the state of the controls. It is mainly used after a server side validation
		/// </summary>
		/// <param name="lingo"></param>
		private void RetainListViewState(string lingo)
		{
			
			//Binding the controls with the Session information
			//This is useful if the User enters an information and then
			//Does scrolling across the grid
			//!The Following list box is reTained from Session
			ArrayList alOfCandidateResponsibilitiesSelected = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CAN_PROF_EXP_RESPONSIBILITIES",Session);
			// If session has no saved responsibilities, they are read by candidate key and used
			// only to refill the list.
			if(null == alOfCandidateResponsibilitiesSelected) //Selected Responsibilities are not in session, bind it from database 
			{alOfCandidateResponsibilitiesSelected = CandidateDBUtil.RetrieveCanProExpResponsibilities (Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem( "CANDIDATE_SID", Session )),lingo );}
			if(null != alOfCandidateResponsibilitiesSelected)
			{
				if (alOfCandidateResponsibilitiesSelected.Count > 0)
				{
					lstSelectedResponsibilities.DataSource = alOfCandidateResponsibilitiesSelected;
					lstSelectedResponsibilities.DataTextField="posResponsibilityName";
					lstSelectedResponsibilities.DataValueField="posResonsibilityId";
					lstSelectedResponsibilities.DataBind();
			
				}
			}
			// The posted hidden field is applied last and wins over the session or database list,
			// but only when it parses to at least one item. Example: an empty field leaves the
			// session-bound list showing.
			alOfCandidateResponsibilitiesSelected = BrilaBexStringParser.ParseString(canResponsibilities.Value,lingo);
			if (null != alOfCandidateResponsibilitiesSelected)
			{
				if (alOfCandidateResponsibilitiesSelected.Count > 0)
				{
					lstSelectedResponsibilities.DataSource = alOfCandidateResponsibilitiesSelected;
					// Parsed items use SelectedText and SelectedValue, while stored items use
					// their own property names. Each DataBind therefore sets both field names
					// again.
					lstSelectedResponsibilities.DataTextField="SelectedText";
					lstSelectedResponsibilities.DataValueField="SelectedValue";
					lstSelectedResponsibilities.DataBind();
			
				}
			}
			// Get Selected Achievements from Session
			ArrayList alOfCandidateAchievements =(ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CAN_PROF_EXP_ACHIEVEMENTS",Session);
			if(null == alOfCandidateAchievements) //Selected Achievements are not in session, bind it from database 
			{alOfCandidateAchievements = CandidateDBUtil.RetrieveCanProExpAchievements (Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem( "CANDIDATE_SID", Session )),lingo );}
			if(null != alOfCandidateAchievements)
			{
				if (alOfCandidateAchievements.Count > 0)
				{
					lstSelectedMajorAchievements.DataSource = alOfCandidateAchievements;
					lstSelectedMajorAchievements.DataTextField="posAchievementName";
					lstSelectedMajorAchievements.DataValueField="posAchievementSid";
					lstSelectedMajorAchievements.DataBind();
				}
			}
			alOfCandidateAchievements = BrilaBexStringParser.ParseString(canAchievements.Value,lingo);

			if (null != alOfCandidateAchievements)
			{
				if (alOfCandidateAchievements.Count > 0)
				{
					lstSelectedMajorAchievements.DataSource = alOfCandidateAchievements;
					lstSelectedMajorAchievements.DataTextField="SelectedText";
					lstSelectedMajorAchievements.DataValueField="SelectedValue";					
					lstSelectedMajorAchievements.DataBind();
				}
			}

			// Get Selected Winning Attributes Information
			ArrayList alOfCandidateWinningAttributes =(ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CAN_PROF_EXP_WINNINGATTRIBUTES",Session);
			if (null != alOfCandidateWinningAttributes)
			{
				if (alOfCandidateWinningAttributes.Count > 0)
				{
					lstSelectedWinningAttributes.DataSource = alOfCandidateWinningAttributes;
					lstSelectedWinningAttributes.DataTextField="WinningAttributesSidDescription";
					lstSelectedWinningAttributes.DataValueField="WinningAttributesSid";
					lstSelectedWinningAttributes.DataBind();
				}
			}
			alOfCandidateWinningAttributes =BrilaBexStringParser.ParseString(canWinningAttributes.Value,lingo);
			if (null != alOfCandidateWinningAttributes)
			{
				if (alOfCandidateWinningAttributes.Count > 0)
				{
					lstSelectedWinningAttributes.DataSource = alOfCandidateWinningAttributes;
					lstSelectedWinningAttributes.DataTextField="SelectedText";
					lstSelectedWinningAttributes.DataValueField="SelectedValue";
					lstSelectedWinningAttributes.DataBind();
				}
			}
			
		}

		/// <summary>
		/// This function Binds the Winning Attributes
		/// </summary>
		/// <param name="objCandidateProfExp"></param>
		/// <param name="lingo"></param>
		private void BindWinningAttributes(CandidateProExperience objCandidateProfExp,string lingo)
		{
			//The Winning attribute list is first retrived when you have chosen a position 
			//which has winning attribues
			ArrayList posWinningAttributeArrayList = null;
			ArrayList posFuncSpecialityArrayList =null;
			ProExpFunctionalSpeciality funcSpeciliaty=null;
			try
			{
				// A real position reads attributes from the position master. The generic position
				// (-1) reads them through the candidate's functional specialities.
				if(CONST_POSITION_SID!=objCandidateProfExp.positionSid)
				{
					posWinningAttributeArrayList = GeneralDBUtil.RetrievePosWinningAttributesFromMaster(objCandidateProfExp.positionSid);
					if(null != posWinningAttributeArrayList)
					{
						if (posWinningAttributeArrayList.Count > 0)
						{
							lstWinningAttributes.DataSource = posWinningAttributeArrayList;
							lstWinningAttributes.DataTextField="Description";
							lstWinningAttributes.DataValueField="Sid";
							lstWinningAttributes.DataBind();
							//Stores the Winning Attribute list from Master
							BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CAN_PROF_EXP_WINNINGATTRIBUTES_MASTER",Session,posWinningAttributeArrayList);
                			
						}
					}
				}
					// IF POSITION SID =-1, THEN RETRIEVE FUNCTIONAL SPECIALITIES OF THE CANDIDATE
					// THE RETRIEVED FUNcTIONAL SPECIALITY IS USED TO RETRIEVE ALL THE RESPONSIBILITIES
					// SAME HOLDS TRUE FOR - ACHIEVEMENTS
				else
				{
						// Only a non-empty list is used. With a null or empty list the generic
						// text panel is shown instead.
						if ( (this.arrCanExpFuncsSpecialites != null) && (this.arrCanExpFuncsSpecialites.Count > 0) )
						{
							posFuncSpecialityArrayList = this.arrCanExpFuncsSpecialites;
						}
					if(null != posFuncSpecialityArrayList)
					{
						if (posFuncSpecialityArrayList.Count > 0)
						{
							// Only the first functional speciality decides whether the generic
							// panel replaces the list.
							funcSpeciliaty = (ProExpFunctionalSpeciality)posFuncSpecialityArrayList[0];
							if(funcSpeciliaty.isNoneOfTheAbove)
							{
								pnlWinningAttrList.Visible=false;
								pnlAddanotherWinningAttr.Visible=false;
								pnlGenericWinningAttr.Visible=true;
								
							}
							else
							{
								//If Functional Speciality is not null then
								//Retrieves winning Attributes related to Functional Specialities
								ProExpFunctionalSpeciality funcPosWinningAttr = null;
								// funcPosWinningAttr is passed as null.
								posWinningAttributeArrayList=CandidateDBUtil.RetrievePosWinningAttributesFromMaster(posFuncSpecialityArrayList, 
									funcPosWinningAttr,lingo);
								
								if(null != posFuncSpecialityArrayList)
								{
									lstWinningAttributes.DataSource = posWinningAttributeArrayList;
									lstWinningAttributes.DataTextField="Description";
									lstWinningAttributes.DataValueField="Sid";
									lstWinningAttributes.DataBind();
								}
							}
						}
					}
					// no function specialities. so display both genric achievements and generic add new
					else
					{
						pnlWinningAttrList.Visible=false;
						pnlAddanotherWinningAttr.Visible=false;
						pnlGenericWinningAttr.Visible=true;
					}
				}

			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// This function Binds the Responsibilities
		/// </summary>
		/// <param name="objCandidateProfExp"></param>
		/// <param name="lingo"></param>
		private void BindResponsibilities(CandidateProExperience objCandidateProfExp,string lingo)
		{
			//The Responsibility list is first retrived when you have chosen a position 
			//which has responsibilities
			ArrayList posResponsibilityArrayList = null;

			//if there are no positions for a specific title, we check if there are any Functional Specalities
			//which we can retrieve
			ArrayList posFuncSpecialityArrayList = null;

			//To retrieve the Functional Speciality Object, if there are things which are common to
			//always when a Functional Speciality is involved
			ProExpFunctionalSpeciality funcSpeciliaty=null;
			try
			{
				// A real position reads responsibilities from the position master. The generic
				// position (-1) reads them through the candidate's functional specialities.
				if(CONST_POSITION_SID!=objCandidateProfExp.positionSid)
				{
					posResponsibilityArrayList=CandidateDBUtil.RetrievePosResponsibilitiesFromMaster(objCandidateProfExp.positionSid,lingo);
					if(null != posResponsibilityArrayList)
					{
						if (posResponsibilityArrayList.Count > 0)
						{
							lstResponsibilities.DataSource = posResponsibilityArrayList;
							lstResponsibilities.DataTextField="Description";
							lstResponsibilities.DataValueField="Sid";
							lstResponsibilities.DataBind();
							//Stores the Responsibility list from Master
							BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CAN_PROF_EXP_RESPONSIBILITIES_MASTER",Session,posResponsibilityArrayList);
                			
						}
					}
				}
				// IF POSITION SID =-1, THEN RETRIEVE FUNCTIONAL SPECIALITIES OF THE CANDIDATE
				// THE RETRIEVED FUNcTIONAL SPECIALITY IS USED TO RETRIEVE ALL THE RESPONSIBILITIES
				// SAME HOLDS TRUE FOR - ACHIEVEMENTS
				else
				{
						if ( (this.arrCanExpFuncsSpecialites != null) && (this.arrCanExpFuncsSpecialites.Count > 0) )
						{
							posFuncSpecialityArrayList = this.arrCanExpFuncsSpecialites;
						}
					if(null != posFuncSpecialityArrayList)
					{
						// The first speciality decides the layout. When it is "none of the above",
						// free-text panels replace the list and the add-other panel.
						funcSpeciliaty = (ProExpFunctionalSpeciality)posFuncSpecialityArrayList[0];
						if(funcSpeciliaty.isNoneOfTheAbove)
						{
							pnlRespoonsibilites.Visible=false;
							pnlAddOther.Visible =false;
							pnlGenericResponsibilites.Visible=true;

							//awhile ago when we added the delete functionality for the Responsibilities
							//the existing two - no of spec , other panel - would be
							//misnomers because anyone can on the panel
							pnlRemoveResponsibility.Visible=false;
							pnlGenericRemoveResponsibility.Visible=true;
						}
						else
						{
							//If Functional Speciality is not null then
							//Retrieves responsibilities related to Functional Specialities
							ProExpFunctionalSpeciality funcPosResponsibility = null;
							// funcPosResponsibility is passed as null.
							posResponsibilityArrayList=CandidateDBUtil.RetrievePosResponsibilitiesFromMaster(posFuncSpecialityArrayList, funcPosResponsibility, lingo);
							lstResponsibilities.DataSource = posResponsibilityArrayList;
							lstResponsibilities.DataTextField="Description";
							lstResponsibilities.DataValueField="Sid";
							lstResponsibilities.DataBind();
						}
					}
						// no function specialities. so display both genric responsibilites and generic add new
					else
					{
							// With no specialities the generic text panel is shown, but the remove
							// panels keep their default visibility.
							pnlRespoonsibilites.Visible=false;
							pnlAddOther.Visible =false;
							pnlGenericResponsibilites.Visible=true;
					}
				}
			
			}
			catch (InvalidCastException exInvalidCast) //Functional Speciality couldn't be cast, when there are no specialities
			{
				ErrorHandler.HandleError(exInvalidCast);
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}
		
		/// <summary>
		/// This function Binds Achievements
		/// </summary>
		/// <param name="objCandidateProfExp"></param>
		/// <param name="lingo"></param>
		private void BindAchievements(CandidateProExperience objCandidateProfExp,string lingo)
		{

			// The Achievement list is first retrived when you have chosen a position 
			//which has achievements
			ArrayList posAchievementArrayList = null;
			//if there are no positions for a specific title, we check if there are any Functional Specalities
			//which we can retrieve
			ArrayList posFuncSpecialityArrayList = null;

			// To retrieve the Functional Speciality Object, if there are things which are common to
			// always when a Functional Speciality is involved
			ProExpFunctionalSpeciality funcSpeciliaty=null;

			// This method has no try/catch, so database errors here reach the catch in Page_Load.
			if(CONST_POSITION_SID!=objCandidateProfExp.positionSid)
			{
				posAchievementArrayList = CandidateDBUtil.RetrievePosAchievementsFromMaster(objCandidateProfExp.positionSid,lingo);
				if(null != posAchievementArrayList)
				{
					if (posAchievementArrayList.Count > 0)
					{
						lstMajorAchievements.DataSource = posAchievementArrayList;
						lstMajorAchievements.DataTextField="Achievement";
						lstMajorAchievements.DataValueField="Sid";
						lstMajorAchievements.DataBind();
						BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CAN_PROF_EXP_ACHIEVEMENTS_MASTER",Session,posAchievementArrayList);
                			
					}
				}
			}
				// IF POSITION SID =-1, THEN RETRIEVE FUNCTIONAL SPECIALITIES OF THE CANDIDATE
				// THE RETRIEVED FUNcTIONAL SPECIALITY IS USED TO RETRIEVE ALL THE RESPONSIBILITIES
				// SAME HOLDS TRUE FOR - ACHIEVEMENTS
			else
			{
					if ( (this.arrCanExpFuncsSpecialites != null) && (this.arrCanExpFuncsSpecialites.Count > 0) )
					{
						posFuncSpecialityArrayList = this.arrCanExpFuncsSpecialites;
					}
				if(null != posFuncSpecialityArrayList)
				{
					// Only the first speciality is checked for "none of the above", as for
					// responsibilities.
					funcSpeciliaty = (ProExpFunctionalSpeciality)posFuncSpecialityArrayList[0];
					if(funcSpeciliaty.isNoneOfTheAbove)
					{
						pnlAchievements.Visible=false;
						pnlAddAnother.Visible=false;
						pnlGenricAchievements.Visible=true;
					}
					else
					{
						//If Functional Speciality is not null then
						//Retrieves responsibilities related to Functional Specialities
						posAchievementArrayList=CandidateDBUtil.RetrievePosAchievementsFromMaster(posFuncSpecialityArrayList, lingo);
						lstMajorAchievements.DataSource = posAchievementArrayList;
						lstMajorAchievements.DataTextField="Achievement";
						lstMajorAchievements.DataValueField="Sid";
						lstMajorAchievements.DataBind();
					}
				}
					// no function specialities. so display both genric achievements and generic add new
				else
				{
					pnlAchievements.Visible=false;
					pnlAddAnother.Visible=false;
					pnlGenricAchievements.Visible=true;
				}
			}
		}
		
		/// <summary>
		/// This function Binds Selected Responsibilites
		/// </summary>
		/// <param name="objCandidateProfExp"></param>
		/// <param name="lingo"></param>
		private void BindSelectedResponsibilities(CandidateProExperience objCandidateProfExp,string lingo)
		{
			// Selections are read by experience Sid. With Sid -1 nothing stored matches and the
			// list stays empty.
			ArrayList alOfCandidateSelectedResponsibilitiesName = CandidateDBUtil.RetrieveCanProExpResponsibilities(objCandidateProfExp.Sid,lingo);
			if (null != alOfCandidateSelectedResponsibilitiesName)
			{
				if (alOfCandidateSelectedResponsibilitiesName.Count > 0)
				{
					lstSelectedResponsibilities.DataSource = alOfCandidateSelectedResponsibilitiesName;
					// Stored selections bind by posResonsibilityId and posResponsibilityName;
					// these names must match the returned objects' properties.
					lstSelectedResponsibilities.DataValueField="posResonsibilityId";
					lstSelectedResponsibilities.DataTextField="posResponsibilityName";
					lstSelectedResponsibilities.DataBind();
			
				}
			}
		}

		/// <summary>
		/// This function Binds Selected Winning Attributes
		/// </summary>
		/// <param name="objCandidateProfExp"></param>
		/// <param name="lingo"></param>
		private void BindSelectedWinningAttributes(CandidateProExperience objCandidateProfExp,string lingo)
		{
			ArrayList alOfCandidateSelectedWinningAttributeName = (ArrayList)CandidateDBUtil.RetrieveCandidateWinningAttributesForCanExp(objCandidateProfExp.Sid,lingo);
			if (null != alOfCandidateSelectedWinningAttributeName)
			{
				if (alOfCandidateSelectedWinningAttributeName.Count > 0)
				{
					lstSelectedWinningAttributes.DataSource = alOfCandidateSelectedWinningAttributeName;
					lstSelectedWinningAttributes.DataTextField="WinningAttributesSidDescription";
					lstSelectedWinningAttributes.DataValueField="WinningAttributesSid";
					lstSelectedWinningAttributes.DataBind();
				}
			}
		}

		/// <summary>
		/// This function Binds Selected Achievements
		/// </summary>
		/// <param name="objCandidateProfExp"></param>
		/// <param name="lingo"></param>
		private void BindSelectedAchievements(CandidateProExperience objCandidateProfExp,string lingo)
		{
			ArrayList alOfCandidateSelectedAchievementName = CandidateDBUtil.RetrieveCanProExpAchievements(objCandidateProfExp.Sid,lingo);
			if (null != alOfCandidateSelectedAchievementName)
			{
				if (alOfCandidateSelectedAchievementName.Count > 0)
				{
					lstSelectedMajorAchievements.DataSource = alOfCandidateSelectedAchievementName;
					lstSelectedMajorAchievements.DataValueField="posAchievementSid";
					lstSelectedMajorAchievements.DataTextField="posAchievementName";
					lstSelectedMajorAchievements.DataBind();
			
				}
			}
		}
		#region Validation

		protected void reasonValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// An empty reason passes. Only text over 200 characters fails. Example: 201 characters
			// is invalid, 200 is valid.
			if (txtReason.Text.Length > 0)
			{
				if (txtReason.Text.Length > 200)
					args.IsValid = false;
			}
		}

		#endregion

		
		#region Grid Edit Delete Events
		private void dgProfExp_DeleteCommand_1(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			Update();
			// Column 2 of the grid must hold the experience key as plain text. Int32.Parse throws
			// on anything else, and this handler has no catch.
			DeleteEntity(Int32.Parse(e.Item.Cells[2].Text));
			// The deleted experience may be the current one, so it and its generic position name
			// are removed from session.
			BrilaBexCommonSession.BrilaBexSession.RemoveCandidateItem("CANDIDATE_PROF_EXPERIENCE",Session);
			BrilaBexCommonSession.BrilaBexSession.RemoveCandidateItem("PROEXP_GENERIC_POSITION",Session);

			ClearForm();
			// When nothing remains, this call already transfers to the title step, so the check
			// below is reached only with rows bound.
			BindProfExpToGrid(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
			if (!(dgProfExp.Items.Count > 0))
			{
				Server.Transfer("~/UI/candidate/resumebuilder/ProfessionalExperience/ExperienceTitle.aspx");
			}
			else
				Server.Transfer("~/UI/candidate/resumebuilder/ProfessionalExperience/Responsibilites.aspx");
		}

		
		private void responsibilityValidator_ServerValidate_1(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// An empty hidden field means nothing was selected. The selected list is cleared so
			// the re-rendered page matches what was posted.
			if (canResponsibilities.Value.Length <= 0)
			{
				lstSelectedResponsibilities.Items.Clear();
				args.IsValid = false;
			}
			else
				args.IsValid = true;
		}

		private void achievementValidator_ServerValidate_1(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			if (canAchievements.Value.Length <= 0)
			{
				lstSelectedMajorAchievements.Items.Clear();
				args.IsValid = false;
			}
			else
				args.IsValid = true;
		}
		#endregion

		private void dgProfExp_EditCommand_1(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			try
			{
				// The current experience is cleared first. If the key is not found, none is left
				// in session when the details page loads.
				BrilaBexCommonSession.BrilaBexSession.RemoveCandidateItem("CANDIDATE_PROF_EXPERIENCE",Session);
				// Column 2 holds the key here too; a non-integer cell throws and is handled by the
				// catch below.
				RetrieveEntityByPrimary(Int32.Parse(e.Item.Cells[2].Text),this.GetGlobalResourceObject("Resources", "Lingo").ToString());
				Server.Transfer("~/UI/candidate/resumebuilder/ProfessionalExperience/ProfessionalExperienceDetails.aspx");
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}			
		}
	}
}
