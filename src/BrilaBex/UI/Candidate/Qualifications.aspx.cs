/*
 * Runs the qualifications step of a candidate's resume builder: the candidate enters education and
 * certification details, saves them, and sees the saved list in a grid. Page_Load fills the degree
 * and country lists and binds the grid. It then fills the form from the qualification held in
 * session under "CANDIDATE_QUALIFICATION", or else from the last one loaded from the database.
 * Each save copies the form into that session entity, inserts it when its Sid is -1 and updates it
 * otherwise, then stores the certification and certification year. The "ADD_ANOTHER" session flag
 * and the session entity decide, across redirects back to this page, whether the next load shows a
 * blank form or an existing record. Database errors numbered 50001 are shown through
 * CustomValidator1; all other exceptions go to ErrorHandler.HandleError.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlTypes;
using System.Data.SqlClient;

using Brilabex.Admin.Biz.Entity;
using BrilaBex.Interfaces;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
namespace BrilaBex.UI.Candidate
{
	/// <summary>
	/// Summary description for Qualifications.
	/// </summary>
	public class Qualifications : BaseCandidate,ICandidate
	{
		/// <summary>
		/// Resolved in Page_Load into the client openWindow call string, which opens this page in a
		/// 400 by 400 window.
		/// </summary>
		private const string SUMMARIZE_QUALIFICATIONS = "~/UI/candidate/SummarizationAndView/SummarizeQualifications.aspx";
		private const string SELECT_OPTION="--Select--";
		private const int QUAL_SID = 2;
		private const int GRADUATION_START_YEAR=1950;
		private const int GRADUATION_END_YEAR=2020;
		/// <summary>
		/// web controls
		/// </summary>
		

		#region Web Controls
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Image imgQuestion;
		protected scirecdotnet.Web.DropDownLists.WebDropDownList_DegreeMaster cmbDegree;
		protected System.Web.UI.WebControls.CheckBox chkAuthenticate;
		protected System.Web.UI.WebControls.TextBox txtMajor;
		protected System.Web.UI.WebControls.TextBox txtSchoolprogram;
		protected System.Web.UI.WebControls.TextBox txtCity;
		protected scirecdotnet.Web.DropDownLists.WebDropDownList_CountryMaster cmbCountry;
		protected scirecdotnet.Web.DropDownLists.WebDropDownList_ProvinceMaster cmbState;
		protected System.Web.UI.WebControls.TextBox txtDescirption;
		protected System.Web.UI.WebControls.Button btnAddanother;
		protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.Button btnNext;
		/// <summary>
		/// Cell 2 of each grid row is parsed as the qualification Sid by the edit and delete
		/// handlers.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid dgQualifications;
		protected System.Web.UI.WebControls.DropDownList cmbGraduationYear;
		protected System.Web.UI.WebControls.CustomValidator specialHonoursValidator;
		protected System.Web.UI.WebControls.TextBox txtGradYear;
		protected System.Web.UI.WebControls.TextBox txtCertYear;
		protected System.Web.UI.WebControls.RegularExpressionValidator regValGradYr;
		protected System.Web.UI.WebControls.RangeValidator rngValGradYr;
		protected System.Web.UI.WebControls.RegularExpressionValidator regValCertYr;
		protected System.Web.UI.WebControls.RangeValidator rngValCertYr;
		protected com.brilabex.template.ContentRegion body;
		protected com.brilabex.template.MasterPage MPContainer;
		protected System.Web.UI.WebControls.TextBox txtProfessionalCertification;
		protected System.Web.UI.WebControls.CustomValidator provinceListValidator;
		/// <summary>
		/// Despite its name this is a custom validator, wired in InitializeComponent to
		/// customValidatorcmbDegree_ServerValidate to require a degree.
		/// </summary>
		protected System.Web.UI.WebControls.CustomValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.PlaceHolder plhRewardTxt;
		/// <summary>
		/// Receives the message of a database error numbered 50001 so it appears in the validation
		/// summary instead of going to the error handler.
		/// </summary>
		protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
        /// <summary>
        /// Shown only when the candidate has at least one saved qualification; see
        /// BindQualificationsToGrid.
        /// </summary>
        protected System.Web.UI.WebControls.PlaceHolder tblQualifications;
		#endregion Web Controls		

		#region Event Handlers

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Registers a hidden form field, named by postEventSourceID, with the value "btnNext".
			Page.ClientScript.RegisterHiddenField(postEventSourceID,"btnNext");	
			// The last argument is false, so the text returned by createOpenWindowJavascript must
			// already contain its own script tags.
			Page.ClientScript.RegisterStartupScript(GetType(), "openWindow", 
				GeneralUtil.createOpenWindowJavascript("Qualifications"),false );

			// The trailing "return false" keeps the clicked element from doing its default action
			// once the window is opened.
			string scriptString ="openWindow( '" 
				+ ResolveUrl(SUMMARIZE_QUALIFICATIONS) 
				+ "', 400, 400, 100, 100, 1, 1);return false;";
			// The resource value "Lingo" is passed to every list refresh and database call so
			// lookups come back in the page's language.
			string lingo=(string)GetGlobalResourceObject("Resources","Lingo");
			try
			{
				this.ShowHelp("CANDIDATE_QUALIFICATION",this);
				// Runs only on the first request. On postbacks the controls keep their values
				// through view state, and the button handlers do the work.
				if(!IsPostBack)
				{
					this.cmbCountry.Initialize("");
					cmbCountry.RefreshData(lingo);
					this.cmbDegree.Initialize("");
					cmbDegree.RefreshData(lingo);

					this.BindQualificationsToGrid(lingo);					
					
					// ADD ANOTHER FEATURE
					string bEditMode=null;
					
					// Set to "true" by btnAddanother_Click just before it redirects back here, so
					// this load shows an empty form for a new entry.
					bEditMode=(string)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("ADD_ANOTHER",this.Session);
					if(bEditMode!=null && bEditMode=="true" )
					{
						// The form is cleared and the grid bound again. The flag is then reset to
						// "false" so that later loads restore the session entity again.
						this.ClearForm();
						this.BindQualificationsToGrid(lingo);
						BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("ADD_ANOTHER",Session,"false");
					}				
					else
					{
						// Put in session by RetrieveEntityByPrimary (grid edit), by an earlier
						// load, or by btnNext_Click.
						Brilabex.Admin.Biz.Entity.CandidateQualification candidateQualification
							=(Brilabex.Admin.Biz.Entity.CandidateQualification)
							BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_QUALIFICATION",this.Session);
						if(candidateQualification==null)
						{
                            // With no session entity, all qualifications are loaded for the
                            // candidate id in session. Convert.ToInt32 of a missing (null) item
                            // gives 0.
                            ArrayList arrExperiences = this.RetriveEntityByCandidateId(Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", this.Session)), lingo);
							//last one
							if(arrExperiences!=null)
							{
								if(arrExperiences.Count>0)
								{
									// Takes the most recently listed record; with three records,
									// index 2 is loaded into the form.
									candidateQualification=(Brilabex.Admin.Biz.Entity.CandidateQualification)arrExperiences[arrExperiences.Count-1];
									// Kept in session so the next save updates this record rather
									// than inserting a duplicate.
									BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_QUALIFICATION",this.Session,candidateQualification);
									this.BuildGUIFromEntity(candidateQualification,lingo);
								}
							}
						}
						else
						{
							this.BuildGUIFromEntity(candidateQualification,lingo);
							BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_QUALIFICATION",this.Session,candidateQualification);
						}
					}

					// The reward placeholder is hidden on every first load.
					this.plhRewardTxt.Visible = false;
				}

			}
			catch(Exception ex)
			{
				// Any failure during load is handed to the error handler, and the page renders
				// with whatever was bound before the failure.
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}

		#endregion Event Handlers

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent attaches the handlers, including the one for Load, before
		/// base.OnInit runs, so Page_Load is already subscribed when the Load event fires.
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
			this.RequiredFieldValidator1.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.customValidatorcmbDegree_ServerValidate);
			this.btnAddanother.Click += new System.EventHandler(this.btnAddanother_Click);
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.dgQualifications.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgQualifications_EditCommand);
			this.dgQualifications.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgQualifications_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Copies an entity into the form. Ids and years of zero or less are skipped, so those
		/// controls keep their current selection or text, and a null entity changes nothing.
		/// </summary>
		public void BuildGUIFromEntity(BaseBusinessObject objBusinessObject, string lingo)
		{
			try
			{
				if(objBusinessObject==null)
				{
					return;
				
				}
				Brilabex.Admin.Biz.Entity.CandidateQualification candidateQualification
					=(Brilabex.Admin.Biz.Entity.CandidateQualification)objBusinessObject;

				if(candidateQualification.degreeSid>0)
				{
					cmbDegree.SelectedValue=candidateQualification.degreeSid.ToString();
				}
				if(candidateQualification.gradYear >0)
				{
					txtGradYear.Text=candidateQualification.gradYear.ToString();
				}
				chkAuthenticate.Checked=candidateQualification.isAuthenticate;
				txtMajor.Text=candidateQualification.major;
				txtSchoolprogram.Text=candidateQualification.schoolProgName;
				txtCity.Text=candidateQualification.city;

				if(candidateQualification.countrySid>0)
				{
					cmbCountry.SelectedValue=candidateQualification.countrySid.ToString();
				}
				if(candidateQualification.provinceSid>0)
				{
					// cmbState is filled only by cmbCountry_SelectedIndexChanged, so on a fresh
					// load the saved province may not be in its list. Any exception from this
					// assignment is ignored and the province stays unselected.
					try
					{
						cmbState.SelectedValue=candidateQualification.provinceSid.ToString();
					}
					catch
					{
					}
				}
				if(candidateQualification.profCertSid>0)
				{
					// The entity holds only the certification id, so the name shown in the text
					// box is looked up by that id.
					this.txtProfessionalCertification.Text=this.RetrieveProfessionalCertificationByPK(candidateQualification.profCertSid);
				}

				if(candidateQualification.attainedYearCert > 0)
				{
					this.txtCertYear.Text = candidateQualification.attainedYearCert.ToString();
				}
			}
			catch(Exception ex)
			{				
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// Build object from GUI
		/// </summary>
		/// <param name="objBusinessObject"></param>
		public void BuildEntityFromGUI(BaseBusinessObject objBusinessObject, string lingo)
		{
			try
			{
				// If the cast gives null, a new local object is filled instead, and the caller's
				// reference does not see it.
				Brilabex.Admin.Biz.Entity.CandidateQualification candidateQualification
					=(Brilabex.Admin.Biz.Entity.CandidateQualification)objBusinessObject;
				if(candidateQualification==null)
					candidateQualification=new Brilabex.Admin.Biz.Entity.CandidateQualification();

				candidateQualification.candidateSid=Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",this.Session));
				candidateQualification.city=txtCity.Text.Trim();
				// A selected record id that is not positive leaves the entity's previous country,
				// province or degree id in place.
				if(cmbCountry.SelectedRecordID.Value>0)
				{
					candidateQualification.countrySid=cmbCountry.SelectedRecordID.Value;
				}	
				if(cmbState.SelectedRecordID.Value>0)
				{
					candidateQualification.provinceSid=cmbState.SelectedRecordID.Value;
				}
				candidateQualification.degreeName=cmbDegree.SelectedItem.Text.Trim();
				if(cmbDegree.SelectedRecordID.Value>0)
				{
					candidateQualification.degreeSid=cmbDegree.SelectedRecordID.Value;
				}
				// An empty year is stored as 0, which BuildGUIFromEntity treats as no year. A
				// value that is not numeric, or is outside the Int16 range, makes Convert.ToInt16
				// throw. The catch below then reports it, and the fields set before the failure
				// stay changed.
				if(txtGradYear.Text.Trim()!=string.Empty)
				{
					candidateQualification.gradYear=Convert.ToInt16(txtGradYear.Text.Trim());
				}
				else
				{
					candidateQualification.gradYear=(short)0;
				}
				candidateQualification.isAuthenticate=chkAuthenticate.Checked;
				candidateQualification.major=txtMajor.Text.Trim();
				candidateQualification.schoolProgName=txtSchoolprogram.Text.Trim();
				candidateQualification.countryName=cmbCountry.SelectedItem.Text.Trim();
				// The certification is stored by id, looked up from the typed name.
				candidateQualification.profCertSid=CandidateDBUtil.getProfessionalCertificationID(this.txtProfessionalCertification.Text.Trim());
			}
			catch(Exception ex)
			{				
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}

		}

		/// <summary>
		/// add new entity
		/// </summary>
		/// <param name="objBusinessObject"></param>
		public void CreateEntity(BaseBusinessObject objBusinessObject,string lingo)
		{
			if(objBusinessObject==null)
			{
				return;
			}
			Brilabex.Admin.Biz.Entity.CandidateQualification candidateQualification
				=(Brilabex.Admin.Biz.Entity.CandidateQualification)objBusinessObject;
			candidateQualification.candidateSid=Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",this.Session));
			candidateQualification=BrilaBex.DBUtils.CandidateDBUtil.InsertCandidateQualification(candidateQualification,lingo);
		}
		/// <summary>
		/// updates the entity
		/// </summary>
		/// <param name="objBusinessObject"></param>
		public void UpdateEntity(BaseBusinessObject objBusinessObject,string lingo)
		{
			if(objBusinessObject==null)
				return;
			Brilabex.Admin.Biz.Entity.CandidateQualification candidateQualification
				=(Brilabex.Admin.Biz.Entity.CandidateQualification)objBusinessObject;
			candidateQualification.candidateSid=Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",this.Session));
			BrilaBex.DBUtils.CandidateDBUtil.UpdateCandidateQualification(candidateQualification,lingo);
		}

		/// <summary>
		/// delete entity by primary key
		/// </summary>
		/// <param name="iPrimaryKey"></param>
		public void DeleteEntity(int iPrimaryKey)
		{
			try
			{
				// Failures are reported and not rethrown, so the delete handler carries on to
				// clear the session and redirect.
				BrilaBex.DBUtils.CandidateDBUtil.DeleteCandidateQualification(iPrimaryKey);
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		/// <summary>
		/// Returns arraylist of qualifications for the given candidate id
		/// </summary>
		/// <param name="iCandidateSid"></param>
		/// <returns></returns>
		public ArrayList RetriveEntityByCandidateId(int iCandidateSid, string lingo)
		{
			// Stays null when retrieval throws, which is why every caller checks for null before
			// using Count.
			ArrayList arrCandidateQualification=null;
			try
			{
				arrCandidateQualification=BrilaBex.DBUtils.CandidateDBUtil.RetrieveCandidateQualification(iCandidateSid, lingo);
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
			return arrCandidateQualification;
		}

		/// <summary>
		/// Loads one qualification by key and, when found, makes it the session entity. A redirect
		/// back to this page then shows it, and the next save updates it.
		/// </summary>
		public BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey, string lingo)
		{
			CandidateQualification objCandidateQualification=null;
			try
			{
				objCandidateQualification=BrilaBex.DBUtils.CandidateDBUtil.RetrieveCandidateQualificationByPK(iPrimaryKey, lingo);
				if(objCandidateQualification!=null)
				{
					BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_QUALIFICATION",this.Session,objCandidateQualification);
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
			return objCandidateQualification;
		}
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			string lingo=(string)GetGlobalResourceObject("Resources","Lingo");
			try
			{
				// Nothing is saved unless every validator passed, including the degree and
				// description checks.
				if(Page.IsValid)
				{
					// The entity being edited, if any; without one a new entity is built. A Sid of
					// -1 is taken as not yet in the database.
					Brilabex.Admin.Biz.Entity.CandidateQualification candidateQualification
						=(Brilabex.Admin.Biz.Entity.CandidateQualification)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_QUALIFICATION",this.Session);
					if(candidateQualification==null)
					{
						candidateQualification=new Brilabex.Admin.Biz.Entity.CandidateQualification();
					}
					this.BuildEntityFromGUI(candidateQualification,lingo);
					if(candidateQualification.Sid==-1)
					{
						this.CreateEntity(candidateQualification,lingo);
					}
					else
					{
						this.UpdateEntity(candidateQualification,lingo);
					}
					// A non-empty certification name is written against this qualification's Sid
					// and candidate, and the id returned is kept on the entity.
					if(this.txtProfessionalCertification.Text.Length>0)
					{
						candidateQualification.profCertSid=GeneralDBUtil.UpdateProfessionalCertification(candidateQualification.Sid,candidateQualification.candidateSid,this.txtProfessionalCertification.Text,true,false);
						candidateQualification.profCertName=this.txtProfessionalCertification.Text;
					}

					// The certification year is written on every save, even when the box is empty.
					GeneralDBUtil.UpdateCertificationYear(candidateQualification.Sid, this.txtCertYear.Text);
				
					// Mirrors the year onto the session entity, with an empty box stored as 0 to
					// match BuildGUIFromEntity.
					if(this.txtCertYear.Text.Length == 0)
					{
						candidateQualification.attainedYearCert = (short)0;
					}
					else
					{
						candidateQualification.attainedYearCert = Convert.ToInt16(this.txtCertYear.Text);
					}

					BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_QUALIFICATION",this.Session,candidateQualification);
					BrilaBex.CommonClasses.RetrieveCandidateInfo rci = new RetrieveCandidateInfo(this.Session);
					int candidateSid = rci.RetrieveCandidateSid();
                    // Records the "Qualifications" step as complete for this candidate before
                    // moving on.
                    AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(candidateSid,"Qualifications",true,0,lingo);
					// Passing false lets the response finish normally instead of ending it at
					// once, so the catch blocks below are not triggered by the redirect itself.
					Response.Redirect("~/UI/candidate/resumebuilder/personaldetails/CompensationAndBenifits.aspx",false);
				}
					
				
			}
				
			catch(SqlException ex)
			{
				// Only error number 50001 is shown to the user; every other SQL error goes to the
				// error handler.
				if(ex.Number == 50001)
				{
					CustomValidator1.ErrorMessage = ex.Message;
					CustomValidator1.IsValid = false;
				}
				else
					BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}

		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Goes to the previous step without saving the form.
				Response.Redirect("~/UI/candidate/resumebuilder/SelfProfiling/CharacterAttributes.aspx",false);
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}//----btn_Back

		/// <summary>
		/// Saves exactly as btnNext_Click does, then returns to this page with an empty form for
		/// the next qualification.
		/// </summary>
		private void btnAddanother_Click(object sender, System.EventArgs e)
		{
			string lingo=(string)GetGlobalResourceObject("Resources","Lingo");
			try
			{
				if(Page.IsValid)
				{
					Brilabex.Admin.Biz.Entity.CandidateQualification candidateQualification
						=(Brilabex.Admin.Biz.Entity.CandidateQualification)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_QUALIFICATION",this.Session);
					if(candidateQualification==null)
					{
						candidateQualification=new Brilabex.Admin.Biz.Entity.CandidateQualification();
					}
					this.BuildEntityFromGUI(candidateQualification,lingo);
					if(candidateQualification.Sid==-1)
					{
						this.CreateEntity(candidateQualification,lingo);
					}
					else
					{
						this.UpdateEntity(candidateQualification,lingo);
					}
					if(this.txtProfessionalCertification.Text.Length>0)
					{
						candidateQualification.profCertSid=GeneralDBUtil.UpdateProfessionalCertification(candidateQualification.Sid,candidateQualification.candidateSid,this.txtProfessionalCertification.Text,true,false);
						candidateQualification.profCertName=this.txtProfessionalCertification.Text;
					}

					GeneralDBUtil.UpdateCertificationYear(candidateQualification.Sid, this.txtCertYear.Text);
					// Dropping the session entity makes the saved record no longer the one being
					// edited, so the next form entry is inserted as new.
					BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.RemoveCandidateItem("CANDIDATE_QUALIFICATION",this.Session);
					// The grid binding and ClearForm affect only this response, which is replaced
					// by the redirect. The blank form actually comes from the "ADD_ANOTHER" flag
					// on the next load.
					BindQualificationsToGrid(((string)GetGlobalResourceObject("Resources","Lingo")));
					ClearForm();
					BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("ADD_ANOTHER",this.Session,"true");
					Response.Redirect("~/UI/candidate/resumebuilder/personaldetails/Qualifications.aspx",false);
				}
			}
			catch(SqlException ex)
			{
				if(ex.Number == 50001)
				{
					CustomValidator1.ErrorMessage = ex.Message;
					CustomValidator1.IsValid = false;
				}
				else
					BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}		
		private void dgQualifications_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			try
			{
				// Cell 2 holds the row's Sid; int.Parse throws on any other text, and the catch
				// reports it. The chosen record goes into session, and the redirect reloads the
				// page to show it.
				RetrieveEntityByPrimary(int.Parse(e.Item.Cells[2].Text),(string)GetGlobalResourceObject("Resources","Lingo"));
				Response.Redirect("~/UI/candidate/resumebuilder/personaldetails/Qualifications.aspx",false);
			}
			catch(Exception ex)
			{				
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}//--edit command

		private void dgQualifications_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			string lingo=(string)GetGlobalResourceObject("Resources","Lingo");
			try
			{
				//get entity
				Brilabex.Admin.Biz.Entity.CandidateQualification candidateQualification
					=(Brilabex.Admin.Biz.Entity.CandidateQualification)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_QUALIFICATION",this.Session);
				// Any entity already being edited is first saved from the form, so unsaved edits
				// are not lost by the delete.
				if(candidateQualification!=null)
				{
					BuildEntityFromGUI(candidateQualification,lingo);
					if(candidateQualification.Sid==-1)
					{
						CreateEntity(candidateQualification,lingo);
					}
					else
					{
						UpdateEntity(candidateQualification,lingo);
					}
				}
				// The Sid of the clicked row, read from cell 2.
				int iAwardSid = int.Parse(e.Item.Cells[2].Text);
				DeleteEntity(iAwardSid);
				// Removed so the reload does not put a deleted record back into the form.
				BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.RemoveCandidateItem("CANDIDATE_QUALIFICATION",this.Session);
				BindQualificationsToGrid(((string)GetGlobalResourceObject("Resources","Lingo")));
				ClearForm();
				Response.Redirect("~/UI/candidate/resumebuilder/personaldetails/Qualifications.aspx",false);
			}
			catch(Exception ex)
			{				
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}//---dgQualifications_DeleteCommand



		private void BindQualificationsToGrid(string lingo)
		{
			try
			{
                ArrayList arrCandidateQualifications = RetriveEntityByCandidateId(Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", this.Session)), lingo);
				// The grid area is hidden both when the candidate has no qualifications and when
				// retrieval failed and returned null.
				if(arrCandidateQualifications!=null && arrCandidateQualifications.Count>0)
				{
					this.tblQualifications.Visible = true;
					dgQualifications.DataSource=arrCandidateQualifications;
					dgQualifications.DataBind();
				}
				else
				{
                    this.tblQualifications.Visible = false;
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		} //---- method BindQualificationsToGrid()

		/// <summary>
		/// rests all the controls
		/// </summary>
		private void ClearForm()
		{
			try
			{
				// Index 0 is the first list entry, which the degree validator treats as nothing
				// selected.
				cmbDegree.SelectedIndex = 0;
				txtGradYear.Text = string.Empty;
				txtCertYear.Text = string.Empty;
				chkAuthenticate.Checked = false;
				txtMajor.Text = string.Empty;
				txtSchoolprogram.Text = string.Empty;
				txtCity.Text=string.Empty;
				cmbCountry.SelectedIndex = 0;
				// After the country is reset, the list is reinitialized and refilled in the
				// current language.
				cmbCountry.Initialize("");
				cmbCountry.RefreshData((string)GetGlobalResourceObject("Resources","Lingo"));

            }
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		protected void specialHonoursValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			try
			{
				// Fails only when the description is longer than 500 characters (501 fails, 500
				// passes). Otherwise IsValid keeps its default of true.
				if(this.txtDescirption.Text.Length>0)
				{
					if(this.txtDescirption.Text.Length>500)
						args.IsValid=false;
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}

		protected void cmbCountry_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Rebuilds the province list for the newly chosen country id, then refills it in
				// the current language.
				cmbState.Initialize("",cmbCountry.SelectedRecordID.Value);
				cmbState.RefreshData((string)GetGlobalResourceObject("Resources","Lingo"));
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}

		#endregion
		/// <summary>
		/// retrieves the professional certification name based on the sid.
		/// </summary>
		/// <param name="professionalCertificationSid"></param>
		/// <returns></returns>
		private string RetrieveProfessionalCertificationByPK(int professionalCertificationSid)
		{
			// Returns the certification name for an id, used when filling the form from an entity.
			return GeneralDBUtil.RetrieveProfessionalCertificationByPK(professionalCertificationSid);
		}
		/// <summary>
		/// customValidator to verify that a degree has been selected in the dropdown list.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="args"></param>
		private void customValidatorcmbDegree_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			try
			{
				// Index 0 means no degree was chosen; the error text comes from the page's local
				// resource "PleaseEnterDegree.text".
				if(this.cmbDegree.SelectedIndex==0)
				{
					RequiredFieldValidator1.ErrorMessage=(string)this.GetLocalResourceObject("PleaseEnterDegree.text");
					args.IsValid=false;
				}
				else
					args.IsValid=true;
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
			
		}

		/// <summary>
		/// fired when each item is bound
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DataGridQualifications_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Cell 2 of a data row is expected to hold a button as its first control.
			int EDIT_COLUMN=2;
			// Execute the following logic for Items and Alternating Items.
				if (e.Item.ItemType == ListItemType.Item || 
					e.Item.ItemType == ListItemType.AlternatingItem)
				{
					Button deleteButton=(Button) e.Item.Cells[EDIT_COLUMN].Controls[0];
					deleteButton.Attributes.Add("onclick","alert(true)");
				}
	}
	}
}
