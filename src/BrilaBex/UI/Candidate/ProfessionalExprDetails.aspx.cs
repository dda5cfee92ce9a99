/*
 * Handles one step of a multi-page flow in which a candidate enters a professional-experience
 * record: title, dates, hiring department and parent company with their countries and provinces,
 * supervisor and up to ten first-line reports. On the first request it fills the four location
 * lists and shows job titles for the position name kept in session. It then takes the candidate's
 * record from session or, when none is cached, from the database, and caches it and its functional
 * specialities. Next and Back both check Page.IsValid, copy the controls into the session record,
 * and insert or update it depending on whether its Sid equals POSITION_SID, before redirecting.
 * Session keys such as CANDIDATE_PROF_EXPERIENCE, CANDIDATE_PROF_EXP_TITLE,
 * PROEXP_GENERIC_POSITION and PROEXP_FUNC_SPECIALITES carry state from one request to the next.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Brilabex.Admin.Biz.Entity;
using Priremex.BrilaBex.DataAccess;

using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using System.Xml.Xsl;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;


namespace BrilaBex.UI.Candidate
{
	/// <summary>
	/// Summary description for ProfessionalExperienceDetails.
	/// </summary>
	public class ProfessionalExperienceDetails : BaseCandidate, Interfaces.ICandidate
	{
		
		/// <summary>
		/// Sentinel compared with a record's Sid and positionSid. Save takes the insert path when
		/// Sid equals it and the update path otherwise. A positionSid equal to it is set when no
		/// title was picked from the radio list.
		/// </summary>
		public const int POSITION_SID = -1;

		#region Web Controls
		protected System.Web.UI.WebControls.Image imgQuestion;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		/// <summary>
		/// Item values have the form "Sid_index" as built by DisplayPositionTitles and are turned
		/// back into a Sid by SidFromValue.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButtonList rbtJobTitle;

		/// <summary>
		/// Months and years are free-text boxes; the custom validators below parse them with
		/// Convert.ToInt32 and check their lengths.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txtFromMonth;
		protected System.Web.UI.WebControls.TextBox txtFromYear;
				
		protected System.Web.UI.WebControls.TextBox txtToMonth;
		protected System.Web.UI.WebControls.TextBox txtToYear;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator3;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator4;
		protected System.Web.UI.WebControls.TextBox txtNameOfHiringDept;
		protected System.Web.UI.WebControls.TextBox txtHiringDeptCity;
		/// <summary>
		/// Country and province lists come in pairs: changing a country rebuilds its province list
		/// through the SelectedIndexChanged handlers.
		/// </summary>
		protected scirecdotnet.Web.DropDownLists.WebDropDownList_CountryMaster cmbCountry;
		protected scirecdotnet.Web.DropDownLists.WebDropDownList_ProvinceMaster cmbState;
		protected System.Web.UI.WebControls.TextBox txtParentcompany;
		protected System.Web.UI.WebControls.TextBox txtParentcompanycity;
		protected scirecdotnet.Web.DropDownLists.WebDropDownList_CountryMaster cmbParentCompanyCountry;
		protected scirecdotnet.Web.DropDownLists.WebDropDownList_ProvinceMaster cmbParentCompanyState;
		protected System.Web.UI.WebControls.TextBox txtDirectSupervisor;
		/// <summary>
		/// The ten report boxes map to firstLineReports and firstLineReport2 through
		/// firstLineReport10 in both entity builders.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txtFirstLineReports1;
		protected System.Web.UI.WebControls.TextBox txtTotalNoOfReports;
		protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.Button btnNext;
		/// <summary>
		/// Shows a saved or generic title in place of the radio list; BuildEntityFromGUI takes the
		/// title from it when it is visible.
		/// </summary>
		protected System.Web.UI.WebControls.Label lblJobTitle;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.CustomValidator ValidatorFromToYear;
		protected System.Web.UI.WebControls.CustomValidator ValidatorFromToDate;
		protected System.Web.UI.WebControls.CustomValidator ValidatorFourDigits;
		protected System.Web.UI.WebControls.CustomValidator ValidatorFromToMonth;
		protected System.Web.UI.WebControls.CustomValidator ValidatorFromToYearDigits;
		protected System.Web.UI.WebControls.CustomValidator ValidatorFromYearLessCurrent;
		protected System.Web.UI.WebControls.TextBox txtFirstLineReports2;
		protected System.Web.UI.WebControls.TextBox txtFirstLineReports3;
		protected System.Web.UI.WebControls.TextBox txtFirstLineReports4;
		protected System.Web.UI.WebControls.TextBox txtFirstLineReports5;
		protected System.Web.UI.WebControls.TextBox txtFirstLineReports6;
		protected System.Web.UI.WebControls.TextBox txtFirstLineReports7;
		protected System.Web.UI.WebControls.TextBox txtFirstLineReports8;
		protected System.Web.UI.WebControls.TextBox txtFirstLineReports9;
		protected System.Web.UI.WebControls.TextBox txtFirstLineReports10;
		
		#endregion

		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.ContentRegion body;
		protected com.brilabex.template.MasterPage MPContainer;

		private void Page_Load(object sender, System.EventArgs e)
		{
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            try
            {
                // Registers a hidden field, named by postEventSourceID with the value "btnNext",
                // on every request, before the IsPostBack check.
                this.Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");
                ShowHelp("CANDIDATE_PROF_EXPERIENCE", this);

                // Put user code to initialize the page here
                if (!IsPostBack)
                {
                    
                    // Each country list is initialized and filled before its province list,
                    // because the province list's Initialize reads the country's SelectedRecordID.
                    cmbCountry.Initialize("");
                    cmbCountry.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());

                    cmbState.Initialize("", (SqlInt32)(cmbCountry.SelectedRecordID.Value));
                    cmbState.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());

                    cmbParentCompanyCountry.Initialize("");
                    cmbParentCompanyCountry.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());

                    cmbParentCompanyState.Initialize("", (SqlInt32)(cmbParentCompanyCountry.SelectedRecordID.Value));
                    cmbParentCompanyState.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());

                    // The title saved by Save under CANDIDATE_PROF_EXP_TITLE is preferred and the
                    // generic position is the fallback. Both may be null, and
                    // DisplayPositionTitles is then called with null.
                    string positionName = null;
                    if (null != BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_PROF_EXP_TITLE", Session))
                    {
                        positionName = (string)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_PROF_EXP_TITLE", Session);
                    }
                    else
                    {
                        positionName = (string)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("PROEXP_GENERIC_POSITION", Session); 
                    }
                    DisplayPositionTitles(positionName, lingo);

                    // A record already cached in session is used as is; the database is read only
                    // when none is cached.
                    CandidateProExperience objCandidateProfExp = (CandidateProExperience)BrilaBex.CommonClasses.
                        BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_PROF_EXPERIENCE", Session);

                    if (null == (object)objCandidateProfExp)
                    {
                        // Convert.ToInt32 turns a missing CANDIDATE_SID session value into 0.
                        ArrayList candProfExpList = RetriveEntityByCandidateId(
                            Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",
                            Session)), lingo);

                        if (null != candProfExpList)
                        {
                            if (candProfExpList.Count > 0)
                            {
                                
                                // Only the first stored record is used on this page; any others
                                // are ignored.
                                objCandidateProfExp = (CandidateProExperience)candProfExpList[0];
                                ShowOrHideControls(objCandidateProfExp, lingo);
                                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PROF_EXPERIENCE",
                                    Session, objCandidateProfExp);
                                // A stored record whose positionSid equals POSITION_SID has its
                                // positionName cached as the generic position and its specialities
                                // cached. This happens after ShowOrHideControls, so that call saw
                                // the session value as it was before the assignment.
                                if (POSITION_SID == objCandidateProfExp.positionSid)
                                {
                                    BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("PROEXP_GENERIC_POSITION",
                                        Session, objCandidateProfExp.positionName);
                                    
                                    ArrayList funcSpecs = null;
                                    funcSpecs = CandidateDBUtil.
                                        retrieveProExpFunctionalSpeciality(objCandidateProfExp.Sid);

                                    BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("PROEXP_FUNC_SPECIALITES",
                                        Session, funcSpecs);

                                }
                            }
                        }
                    }


                    else
                    {
                        ShowOrHideControls(objCandidateProfExp, lingo);
                        
                    }
                    
                    // For any record found, specialities are read again from the database. The
                    // session list is replaced only when the result has at least one item, so an
                    // empty or null result leaves an earlier list in place.
                    if(null != objCandidateProfExp)
                    {
                        ArrayList funcSpecs = null;
                        funcSpecs = CandidateDBUtil.
                            retrieveProExpFunctionalSpeciality(objCandidateProfExp.Sid);
                    
                        if (null != funcSpecs)
                        {
                            if(funcSpecs.Count > 0)
                            {
                                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("PROEXP_FUNC_SPECIALITES",
                                Session, funcSpecs);
                            }
                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from setup goes to ErrorHandler.HandleError; this catch does not
                // rethrow.
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
		}

		/// <summary>
		/// Recovers the numeric Sid from a radio value by cutting everything from the first
		/// underscore. A value with no underscore is parsed whole, and non-numeric text makes
		/// Int32.Parse throw a FormatException that is rethrown to the caller.
		/// </summary>
		private int SidFromValue(string str)
		{
			try
			{
                
				int iIndex = str.IndexOf("_", 0);
				if (-1 == iIndex)
					return Int32.Parse(str);
				// Example: "42_3" has its underscore at index 2, so Remove(2, 2) leaves "42" and
				// 42 is returned; "-1_0" gives -1.
				str = str.Remove(iIndex, str.Length - iIndex);
				return Int32.Parse(str);
                
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Fills the title radio list for positionName. When no titles are found, it either
		/// redirects to the generic position page or shows the stored generic position in the
		/// label.
		/// </summary>
		private void DisplayPositionTitles(string positionName, string lingo)
		{
			try
			{
                ArrayList posTitles = CandidateDBUtil.RetrieveCandidatePositionName(positionName, lingo);
				
				
				if(null != posTitles)
				{
					if(posTitles.Count > 0)
					{
						int iIndex = 0;

						foreach(CandidatePositionName objPosTitles in posTitles)
						{
							// The running index is appended to the Sid, so every item value is
							// distinct even if two titles share a Sid. For example, Sid 42 as the
							// fourth item gets "42_3".
							rbtJobTitle.Items.Add(new ListItem(objPosTitles.Description,string.Format("{0}_{1}",objPosTitles.Sid,iIndex)));
							iIndex += 1;
						}
						// With titles to choose from, the label is hidden and cleared so it does
						// not override the radio choice in BuildEntityFromGUI.
						lblJobTitle.Visible = false;
						lblJobTitle.Text = "";
					}
					else
					{
                        // With an empty list and no generic position yet, positionName is stored
                        // as the generic position and the user is sent to the generic position
                        // page. The OPTION value names the title page to come back to.
                        if (null == BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("PROEXP_GENERIC_POSITION",
                            Session))
                        {
                            BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("PROEXP_GENERIC_POSITION",
                                Session, positionName);
                            try
                            {
                                // Passing false does not end the response, so the rest of the page
                                // lifecycle still runs after this method returns.
                                Response.Redirect("~/UI/Common/GenericPosition.aspx?OPTION=~/UI/candidate/resumebuilder/ProfessionalExperience/ExperienceTitle.aspx", false);
                                return;
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // When a generic position is already stored, it is shown in the label
                            // instead of redirecting again.
                            lblJobTitle.Visible = true;
                            lblJobTitle.Text = BrilaBexCommonSession.BrilaBexSession.
                                GetCandidateItem("PROEXP_GENERIC_POSITION", Session).ToString();
                        }
                        
					}
				}
				else
				{
                    // A null result, unlike an empty one, never redirects; it only shows the
                    // stored generic position when there is one.
                    if (null != BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("PROEXP_GENERIC_POSITION",
                        Session))
                    {
                        lblJobTitle.Visible = true;
                        lblJobTitle.Text = BrilaBexCommonSession.BrilaBexSession.
                            GetCandidateItem("PROEXP_GENERIC_POSITION", Session).ToString();
                    }
				}

                
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}


		/// <summary>
		/// Chooses between the title label and the radio list for a loaded record. For a record
		/// whose Sid is not POSITION_SID, it also fills the form from that record.
		/// </summary>
		private  void ShowOrHideControls(CandidateProExperience objCandidateProfExp, string lingo)
		{
			try
			{
				// The test is on the record's own Sid, not positionSid. Any other Sid shows the
				// saved positionName in the label, hides the radio list and copies the fields into
				// the controls.
				if(POSITION_SID != objCandidateProfExp.Sid)
				{	
					// DisplayPositionTitles(null) runs first; the label settings it makes are then
					// overwritten by the next two lines.
					DisplayPositionTitles(null, lingo);

					lblJobTitle.Visible = true;
					lblJobTitle.Text = objCandidateProfExp.positionName;

					rbtJobTitle.Visible = false;
				
				
					BuildGUIFromEntity(objCandidateProfExp, lingo);
				}
				else if(POSITION_SID == objCandidateProfExp.Sid)
				{
					
                    // For a record whose Sid equals POSITION_SID, the radio list is offered unless
                    // a generic position is in session. In that case the label shows the generic
                    // position instead.
                    if (null == BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("PROEXP_GENERIC_POSITION", 
                        Session))
                    {
                        lblJobTitle.Visible = false;
                        rbtJobTitle.Visible = true;
                        lblJobTitle.Text = "";
                    }
                    else
                    {
                        lblJobTitle.Visible = true;
                        rbtJobTitle.Visible = false;
                        lblJobTitle.Text = BrilaBexCommonSession.BrilaBexSession.
                           GetCandidateItem("PROEXP_GENERIC_POSITION", Session).ToString();
                    }

				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}

		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ValidatorFromToYear.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.ValidatorFromToYear_ServerValidate);
			this.ValidatorFromToDate.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.ValidatorFromToDate_ServerValidate);
			this.ValidatorFourDigits.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.ValidatorFourDigits_ServerValidate);
			this.ValidatorFromToMonth.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.ValidatorFromToMonth_ServerValidate);
			this.ValidatorFromToYearDigits.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.ValidatorFromToYearDigits_ServerValidate);
			this.ValidatorFromYearLessCurrent.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.ValidatorFromYearLessCurrent_ServerValidate);
			this.cmbCountry.SelectedIndexChanged += new System.EventHandler(this.cmbCountry_SelectedIndexChanged);
			this.cmbParentCompanyCountry.SelectedIndexChanged += new System.EventHandler(this.cmbParentCompanyCountry_SelectedIndexChanged);
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		#endregion

		#region ICandidate Members

		/// <summary>
		/// This method builds the GUI controls from the candidate professional experience entity.
		/// </summary>
		/// <param name="objBusinessObject"></param>
		/// <param name="lingo"></param>
		public void BuildGUIFromEntity(BaseBusinessObject objBusinessObject, string lingo)
		{
			try
			{
				// A null record leaves every control unchanged.
				if(null == (object)objBusinessObject)
					return;

				// An argument of another type throws InvalidCastException, which the catch passes
				// to ErrorHandler.
				CandidateProExperience objProExp = (CandidateProExperience)(object)objBusinessObject;

				lblJobTitle.Text = objProExp.positionName;
				
				
				txtFromMonth.Text = objProExp.fromMonth;
				txtFromYear.Text = objProExp.fromYear;
				txtToMonth.Text = objProExp.toMonth;
				txtToYear.Text = objProExp.toYear;
				txtNameOfHiringDept.Text = objProExp.hiringDeptName;
				txtHiringDeptCity.Text = objProExp.hiringDeptCity;
		
				// Only positive Sids are selected. The country handler is called right after the
				// country is set, so the province list is rebuilt for that country before the
				// province value is looked up in it.
				if(0 < objProExp.hiringCountrySid)
				{
					cmbCountry.SelectedValue = objProExp.hiringCountrySid.ToString();
					cmbCountry_SelectedIndexChanged(null, null);
				}
				if(0 < objProExp.hiringProvinceSid)
				{
					cmbState.SelectedValue = objProExp.hiringProvinceSid.ToString();
				}
				txtParentcompany.Text = objProExp.parentCompanyName;

				txtParentcompanycity.Text = objProExp.parentCompanyCity;
				
				if(0 < objProExp.parentCoCountrySid)
				{
					cmbParentCompanyCountry.SelectedValue = objProExp.parentCoCountrySid.ToString();
					cmbParentCompanyCountry_SelectedIndexChanged(null, null);
				}
				if(0 < objProExp.parentCoProvinceSid)
				{
					cmbParentCompanyState.SelectedValue = objProExp.parentCoProvinceSid.ToString();
				}
				
				txtDirectSupervisor.Text = objProExp.directSupervisor;
				// The first box maps to firstLineReports and the rest to firstLineReport2 through
				// firstLineReport10.
				txtFirstLineReports1.Text = objProExp.firstLineReports;

                txtFirstLineReports2.Text = objProExp.firstLineReport2;
                txtFirstLineReports3.Text = objProExp.firstLineReport3;
                txtFirstLineReports4.Text = objProExp.firstLineReport4;
                txtFirstLineReports5.Text = objProExp.firstLineReport5;
                txtFirstLineReports6.Text = objProExp.firstLineReport6;
                txtFirstLineReports7.Text = objProExp.firstLineReport7;
                txtFirstLineReports8.Text = objProExp.firstLineReport8;
                txtFirstLineReports9.Text = objProExp.firstLineReport9;
                txtFirstLineReports10.Text = objProExp.firstLineReport10;
				txtTotalNoOfReports.Text = objProExp.totalNumberOfReports;
				

			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}

		}

		/// <summary>
		/// This method constructs the candidate professional experience entity from GUI Controls
		/// </summary>
		/// <param name="objBusinessObject"></param>
		/// <param name="lingo"></param>
		public void BuildEntityFromGUI(BaseBusinessObject objBusinessObject, string lingo)
		{
			try
			{
				// A null argument gets a fresh entity, but that entity stays local, so only a
				// non-null argument carries the values back to the caller. Save always passes one.
				CandidateProExperience objCandidateProfExp = (CandidateProExperience)(object)objBusinessObject;
				if(null == (object)objCandidateProfExp)
				{
					objCandidateProfExp = new CandidateProExperience();
				}

                // Title fields come from the radio list only for a record whose Sid equals
                // POSITION_SID. For any other record, only positionName is refreshed from the
                // label and positionSid is kept.
                if (POSITION_SID == objCandidateProfExp.Sid)
				{
                if(null != rbtJobTitle.SelectedItem)
				{
					if(true == rbtJobTitle.SelectedItem.Selected)
					{
						// The Sid is parsed from the "Sid_index" value. The name becomes the label
						// text when the label is visible and the item text otherwise.
						objCandidateProfExp.positionSid = SidFromValue(rbtJobTitle.SelectedValue);
						objCandidateProfExp.positionName = rbtJobTitle.SelectedItem.Text;
						if(true == lblJobTitle.Visible)
						{
							objCandidateProfExp.positionName = lblJobTitle.Text;
						}
						else
						{
							objCandidateProfExp.positionName = rbtJobTitle.SelectedItem.Text;
						}
					}
					else
					{
						objCandidateProfExp.positionName = lblJobTitle.Text;
					}
				}
				else
				{
					// With nothing selected, positionSid becomes POSITION_SID and the label text,
					// such as a generic position, becomes the name.
					objCandidateProfExp.positionSid = POSITION_SID;
					objCandidateProfExp.positionName = lblJobTitle.Text;
				}
				}
				else
				{
					objCandidateProfExp.positionName = lblJobTitle.Text;
				}

				objCandidateProfExp.fromMonth = txtFromMonth.Text; 
				objCandidateProfExp.fromYear = txtFromYear.Text;
				objCandidateProfExp.toMonth = txtToMonth.Text;
				objCandidateProfExp.toYear = txtToYear.Text;
				objCandidateProfExp.hiringDeptName = txtNameOfHiringDept.Text;
				objCandidateProfExp.hiringDeptCity = txtHiringDeptCity.Text;
			
	
				// A list value is copied only when the list has a selection with a positive record
				// id. Otherwise the entity keeps the Sid it had, so an unselected list does not
				// clear a stored country.
				if( string.Empty != cmbCountry.SelectedValue)
				{
					if(0 < cmbCountry.SelectedRecordID.Value)
						objCandidateProfExp.hiringCountrySid = cmbCountry.SelectedRecordID.Value;
				}
			
				if(string.Empty != cmbState.SelectedValue)
				{
					if(0 < cmbState.SelectedRecordID.Value)
						objCandidateProfExp.hiringProvinceSid = cmbState.SelectedRecordID.Value;
				}
				objCandidateProfExp.parentCompanyName = txtParentcompany.Text;
				objCandidateProfExp.parentCompanyCity = txtParentcompanycity.Text;


				
				if(string.Empty != cmbParentCompanyCountry.SelectedValue)
				{
					if(0 < cmbParentCompanyCountry.SelectedRecordID.Value)
						objCandidateProfExp.parentCoCountrySid = cmbParentCompanyCountry.SelectedRecordID.Value;
				}

				// The parent company's province follows the same rule: it is copied only when
				// selected and positive.
				if(string.Empty != cmbParentCompanyState.SelectedValue)
				{
					if(0 < cmbParentCompanyState.SelectedRecordID.Value)
						objCandidateProfExp.parentCoProvinceSid = cmbParentCompanyState.SelectedRecordID.Value;
				}

				objCandidateProfExp.directSupervisor = txtDirectSupervisor.Text;
				objCandidateProfExp.firstLineReports = txtFirstLineReports1.Text;

                objCandidateProfExp.firstLineReport2 = txtFirstLineReports2.Text;
                objCandidateProfExp.firstLineReport3 = txtFirstLineReports3.Text;
                objCandidateProfExp.firstLineReport4 = txtFirstLineReports4.Text;
                objCandidateProfExp.firstLineReport5 = txtFirstLineReports5.Text;
                objCandidateProfExp.firstLineReport6 = txtFirstLineReports6.Text;
                objCandidateProfExp.firstLineReport7 = txtFirstLineReports7.Text;
                objCandidateProfExp.firstLineReport8 = txtFirstLineReports8.Text;
                objCandidateProfExp.firstLineReport9 = txtFirstLineReports9.Text;
                objCandidateProfExp.firstLineReport10 = txtFirstLineReports10.Text;

				// The total number of reports is stored as entered text, without parsing.
				objCandidateProfExp.totalNumberOfReports = txtTotalNoOfReports.Text;


			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// This method captures GUI to an Entity and Persists into the Database
		/// </summary>
		/// <param name="objBusinessObject">This method captures GUI to an Entity and Persists into the Database</param>
		/// <param name="lingo"></param>
		public void CreateEntity(BaseBusinessObject objBusinessObject, string lingo)
		{
			try
			{
				if((object)objBusinessObject == null)
					return;

				CandidateProExperience objCandidateProfExp = (CandidateProExperience)(object)objBusinessObject;
				// The owning candidate comes from session, not from the form; a missing value
				// becomes 0.
				objCandidateProfExp.candidateSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.
            GetCandidateItem("CANDIDATE_SID", Session));
				
				// Persist into the database
                objCandidateProfExp = CandidateDBUtil.InsertCandidateProExperience(objCandidateProfExp);
                // The entity returned by the insert replaces the local one before it is cached.
                // Its Sid is then used for the specialities and decides the path taken by later
                // saves of this session record.
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PROF_EXPERIENCE", Session, objCandidateProfExp);

                // Persist related items 
                ArrayList funcSpecs = null;
                // Specialities cached in session are inserted under the new record's Sid; a null
                // or empty list inserts nothing.
                funcSpecs = (ArrayList)BrilaBexCommonSession.BrilaBexSession.
                    GetCandidateItem("PROEXP_FUNC_SPECIALITES", Session);
                if (null != funcSpecs)
                {
                    if (funcSpecs.Count > 0)
                    {
                        CandidateDBUtil.InsertProExpFuncsSpecealites(funcSpecs,
                            objCandidateProfExp.Sid, lingo);
                    }
                }
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// This method captures GUI to an Entity and UPdates into the Database
		/// </summary>
		/// <param name="objBusinessObject"></param>
		/// <param name="lingo"></param>
		public void UpdateEntity(BaseBusinessObject objBusinessObject, string lingo)
		{
			try
			{
				if((object)objBusinessObject == null)
					return;

				CandidateProExperience objCandidateProfExp = 
					(CandidateProExperience)(object)objBusinessObject;
				objCandidateProfExp.candidateSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.
					GetCandidateItem("CANDIDATE_SID", Session));
				
                // The update result is not read back; the same object, now with candidateSid set,
                // is stored in session.
                CandidateDBUtil.UpdateCandidateProExperience(objCandidateProfExp, lingo);
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PROF_EXPERIENCE", Session, objCandidateProfExp);
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		public void DeleteEntity(int iPrimaryKey)
		{

		}

        /// <summary>
        /// Returns the candidate's stored experience records. When the lookup throws, the error
        /// goes to ErrorHandler and null is returned.
        /// </summary>
        public ArrayList RetriveEntityByCandidateId(int iCandidateSid, string lingo)
        {
            ArrayList retList = null;
            try
            {
                retList = CandidateDBUtil.RetrieveCandidateProExperience(iCandidateSid, lingo);
            }
            catch(Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
            return retList;
        }

		public BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey, string lingo)
		{
			return null;
		}

		/// <summary>
		/// Next Button Click Event handler which switches to Responsibility page.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();

			try
			{
                // Nothing is saved or redirected unless every validator on the page has passed.
                if (this.Page.IsValid) 
				{
					Save(lingo);			
					// Passing false lets the request finish instead of aborting the thread, so the
					// surrounding catch does not receive a ThreadAbortException.
					Response.Redirect("~/UI/candidate/resumebuilder/ProfessionalExperience/Responsibilites.aspx",false);
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// Back button click event handler which switches to title page.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			
			try
			{
                // Back also validates and saves before leaving, so invalid input keeps the user on
                // this page whichever button is used.
                if (this.Page.IsValid) 
				{
					Save(lingo);	
					Response.Redirect("~/UI/candidate/resumebuilder/ProfessionalExperience/ExperienceTitle.aspx",false);
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		private void Save(string lingo)
		{
			CandidateProExperience objCandidateProfExp = null;
			try
			{
				// The shown title is remembered under CANDIDATE_PROF_EXP_TITLE, which Page_Load
				// reads first when this page is next shown.
				if(null != rbtJobTitle.SelectedItem)
				{
					BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PROF_EXP_TITLE",
						Session, rbtJobTitle.SelectedItem.Text);
				}
				else
				{
					BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PROF_EXP_TITLE",
						Session, lblJobTitle.Text);					
				}

                // The session record is reused so that its Sid decides between insert and update;
                // when there is none, a new entity is built.
                objCandidateProfExp = (CandidateProExperience)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_PROF_EXPERIENCE", Session);
				if((object)objCandidateProfExp == null)
				{
					objCandidateProfExp = new CandidateProExperience();
				}
				BuildEntityFromGUI(objCandidateProfExp, lingo);
				
                // A Sid equal to POSITION_SID means insert and anything else means update.
                // CreateEntity caches the inserted record, so later saves see its returned Sid.
                if (POSITION_SID == objCandidateProfExp.Sid)
				{
					CreateEntity(objCandidateProfExp, lingo);					
				}
				else
				{
					UpdateEntity(objCandidateProfExp, lingo);
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		
		/// <summary>
		///  combox indexchanged event to rebind the Province / State based on Country Sid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbCountry_SelectedIndexChanged(object sender, System.EventArgs e)
		{   
			// Rebuilds the province list for the selected country. BuildGUIFromEntity also calls
			// this handler directly with null arguments.
			cmbState.Initialize("", (SqlInt32)(cmbCountry.SelectedRecordID.Value));
			cmbState.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
		}

		/// <summary>
		/// combox indexchanged event to rebind the Province / State based on Parent Company Country Sid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbParentCompanyCountry_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Rebuilds the parent company province list for the selected parent company country;
			// BuildGUIFromEntity also calls it directly.
			cmbParentCompanyState.Initialize("", (SqlInt32)(cmbParentCompanyCountry.SelectedRecordID.Value));
			cmbParentCompanyState.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
		}
		

		#endregion

		#region Custom Validation 

		#region Validation of From and to date 
		// check the fromdate should be less than to date.
		// server validate event of the custom validator which compare the from and to year.
		private void ValidatorFromToYear_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// Both years are parsed with Convert.ToInt32. Empty or non-numeric text throws a
			// FormatException, which this handler does not catch.
			if(Convert.ToInt32(txtFromYear.Text) > Convert.ToInt32(txtToYear.Text))
				args.IsValid=false;
			
		}
		// check the fromdate is less than to date.
		// server validate event of the custom validator which compare the from months.
		private void ValidatorFromToDate_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// Months are compared only when the years match. For example, 2019/11 to 2019/03
			// fails, while 2018/11 to 2019/03 passes because the years differ.
			if(Convert.ToInt32(txtFromYear.Text) == Convert.ToInt32(txtToYear.Text))
			{
				if(Convert.ToInt32(txtFromMonth.Text) > Convert.ToInt32(txtToMonth.Text))
					args.IsValid=false;
			}
		}

		// check the from year has four digits.
		// server validate event of the custom validator which checks the from year.
		private void ValidatorFourDigits_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// Only a minimum length is checked: "2019" passes, "19" fails, and longer text such as
			// "20190" also passes.
			if(txtFromYear.Text.Length <4)
				args.IsValid=false;
		}

		// check the to year has four digits.
		// server validate event of the custom validator which checks the to year.
		private void ValidatorFromToYearDigits_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
            if (txtToYear.Text.Length < 4)
                args.IsValid = false;
		}

		// check the to year is not after the current year.
		// server validate event of the custom validator which compare to year is less than current year.
		private void ValidatorFromYearLessCurrent_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// Compared with the current year on the server's clock, so a to-year equal to the
			// current year is allowed.
			if(Convert.ToInt32(txtToYear.Text) > System.DateTime.Now.Year)
			{
                args.IsValid = false;
			}
		}

		// check the from and to months are entered with two digits.
		// server validate event of the custom validator which checks the from and to months.
		private void ValidatorFromToMonth_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// A month shorter than two characters in either box fails the check, so "3" is
			// rejected and "03" passes. The month's value range is not checked here.
			if(txtToMonth.Text.Length < 2 || txtFromMonth.Text.Length < 2 )
			{
				args.IsValid = false;
			}
		}
		#endregion

		#endregion 

	}
}
