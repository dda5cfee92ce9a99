/*
 * Drives the candidate compensation-and-benefits step, where a stored CandidateCompensation is
 * shown in the form and the form's values are saved back. On first load it fills three dropdowns.
 * It then shows the entity cached in session under "CANDIDATE_COMPENSATION", or, if none is
 * cached, loads one from the database by the session's candidate id, which also caches it. On
 * Next, once validators pass, Save copies the form into the cached entity or a new one. It inserts
 * or updates, caches the result, records a resume step when an expected salary is given, and
 * redirects. Blank numeric boxes are stored as -1 (months as 0), and only values above zero are
 * shown again, so those markers come back as blank boxes. Back and Skip redirect without saving.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.Interfaces;
using scirecdotnet.Web.DropDownLists;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace BrilaBex.UI.Candidate
{
	/// <summary>
	/// CompensationAndBenifits.
	/// </summary>
	public class CompensationAndBenifits : BaseCandidate, ICandidate 
	{
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected System.Web.UI.WebControls.Image imgQuestion;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.TextBox txtAnnualsalary;
		/// <summary>
		/// Currency dropdown whose selected value "0" is read by currencyValidator as no currency
		/// chosen.
		/// </summary>
		protected WebDropDownList_CurrencyMaster cmbCurrency;
		protected System.Web.UI.WebControls.TextBox txtOvermonths;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.TextBox txtBonusFixed;
		protected System.Web.UI.WebControls.TextBox txtBonusVariable;
		protected WebDropDownList_BonusBasisMaster cmbVariableBonus;
		protected WebDropDownList_StockPlanMaster cmbStockplan;
		protected System.Web.UI.WebControls.TextBox txtHousing;
		protected System.Web.UI.WebControls.TextBox txtExpectSalary;
		protected System.Web.UI.WebControls.TextBox txtHousingAllowance;
		protected System.Web.UI.WebControls.TextBox txtChashAllowanceFix;
		protected System.Web.UI.WebControls.TextBox txtCashAllowanceVari;
		protected System.Web.UI.WebControls.CheckBox chkMedical;
		protected System.Web.UI.WebControls.CheckBox chkDental;
		protected System.Web.UI.WebControls.CheckBox chkLife;
		protected System.Web.UI.WebControls.CheckBox chkDisablity;
		protected System.Web.UI.WebControls.TextBox txtOtherbenefits;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
		protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.Button btnNext;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator2;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator2;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator3;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator4;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator5;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator6;
		protected System.Web.UI.WebControls.CustomValidator currencyValidator;
		protected System.Web.UI.WebControls.CustomValidator otherBenifitsValidator;
		protected System.Web.UI.WebControls.CustomValidator bonusBasisMasterValidator;
		protected System.Web.UI.WebControls.RangeValidator Rangevalidator7;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator3;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator5;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator6;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator7;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator8;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator9;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator10;
		protected com.brilabex.template.MasterPage MPContainer;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.PlaceHolder plhRewardTxt;
		protected System.Web.UI.WebControls.Button btnSkip;

		#region private Page_Load Method

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Language code read once and passed to the database lookup and to BuildGUIFromEntity;
			// the dropdowns read the same resource again themselves.
			string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
			try
			{
				// Registered on every request, including postbacks, before the first-load check.
				Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");
                ShowHelp("CANDIDATE_COMPENSATION", this);

				// Controls are filled only on the first request; on postback they keep the posted
				// values through view state, and refilling them here would overwrite what the user
				// typed.
				if (!IsPostBack)
				{
                    // Each dropdown is initialized and loaded before the entity is applied below,
                    // so that setting SelectedValue has items to match.
                    cmbCurrency.Initialize("");
                    cmbCurrency.RefreshData(GetGlobalResourceObject("Resources", "Lingo").ToString());
                    cmbStockplan.Initialize("");
                    cmbStockplan.RefreshData(GetGlobalResourceObject("Resources", "Lingo").ToString());
                    cmbVariableBonus.Initialize("");
                    cmbVariableBonus.RefreshData(GetGlobalResourceObject("Resources", "Lingo").ToString());

					// Session cache is checked first; RetriveEntityByCandidateId, CreateEntity and
					// UpdateEntity all store into this same key.
					CandidateCompensation objCompensation = (CandidateCompensation)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_COMPENSATION",Session);
					if (null == objCompensation)
					{
						// If the session candidate id is missing (null), Convert.ToInt32 yields 0
						// and the lookup runs for id 0.
						System.Collections.ArrayList objArrayList = RetriveEntityByCandidateId(Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session)), lingo);
						// A null or empty list means no stored record or a failed lookup; the form
						// then stays blank and Save will later insert a new record.
						if (objArrayList != null && objArrayList.Count > 0)
						{
							objCompensation = (CandidateCompensation)objArrayList[0];
							BuildGUIFromEntity(objCompensation, lingo);
						}
					}
					else
					{
						BuildGUIFromEntity(objCompensation, lingo);
					}
				}
			}
			catch (Exception exc)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exc);
			}
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so that the Load handler and the button and
		/// validator handlers are attached before those events fire.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.currencyValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.currencyValidator_ServerValidate);
			this.otherBenifitsValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.otherBenifitsValidator_ServerValidate);
			this.bonusBasisMasterValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.bonusBasisMasterValidator_ServerValidate);
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region ICandidate Members

		#region BuildGUIFromEntity Method

		/// <summary>
		/// Copies an entity into the controls. Numeric fields and dropdown ids are written only
		/// when above zero, so the -1 and 0 markers written by BuildEntityFromGUI leave the control
		/// at its current value. For example, fixedBonus -1 leaves txtBonusFixed empty on first
		/// load. Checkboxes and the other-benefits text are always written.
		/// </summary>
		public void BuildGUIFromEntity(BaseBusinessObject  objBusinessObject, string lingo)
		{
			try
			{
				if (null == objBusinessObject) return;
				
				CandidateCompensation objCandidateCompensation = (CandidateCompensation)objBusinessObject;
				
				if(objCandidateCompensation.annualBaseSalary > 0) 
					txtAnnualsalary.Text = objCandidateCompensation.annualBaseSalary.ToString();
				
				if(objCandidateCompensation.expectSalary > 0) 
					txtExpectSalary.Text = objCandidateCompensation.expectSalary.ToString();

				if(objCandidateCompensation.currencySid > 0)
					cmbCurrency.SelectedValue = objCandidateCompensation.currencySid.ToString();
				
				if(objCandidateCompensation.overMonths > 0) 
					txtOvermonths.Text = objCandidateCompensation.overMonths.ToString();
				
				if(objCandidateCompensation.fixedBonus > 0) 
					txtBonusFixed.Text = objCandidateCompensation.fixedBonus.ToString();
				
				if(objCandidateCompensation.variableBonus > 0) 
					txtBonusVariable.Text = objCandidateCompensation.variableBonus.ToString();
				
				if(objCandidateCompensation.bonusBasisSid > 0)
					cmbVariableBonus.SelectedValue = objCandidateCompensation.bonusBasisSid.ToString();
				
				if(objCandidateCompensation.optionsSid > 0)
					cmbStockplan.SelectedValue = objCandidateCompensation.optionsSid.ToString();
				
				if(objCandidateCompensation.housing > 0) 
					txtHousing.Text = objCandidateCompensation.housing.ToString();
				
				if(objCandidateCompensation.housingAllowance > 0) 
					txtHousingAllowance.Text = objCandidateCompensation.housingAllowance.ToString();
				
				if(objCandidateCompensation.fixedCashAllowance > 0) 
					txtChashAllowanceFix.Text = objCandidateCompensation.fixedCashAllowance.ToString();
				
				if(objCandidateCompensation.variableCashAllowance > 0) 
					txtCashAllowanceVari.Text = objCandidateCompensation.variableCashAllowance.ToString();
				
				chkMedical.Checked = objCandidateCompensation.isMedicalInsurance;
				chkDental.Checked = objCandidateCompensation.isDentalInsurance;
				chkLife.Checked = objCandidateCompensation.isLifeInsurance;
				chkDisablity.Checked = objCandidateCompensation.isDisabilityInsurance;

				txtOtherbenefits.Text = objCandidateCompensation.otherBenefits;
				
			}
			catch(Exception exc)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exc);
			}

		}



		#endregion

		#region BuildEntityFromGUI Method

		/// <summary>
		/// Reverse of BuildGUIFromEntity: each trimmed text box is converted into its entity field,
		/// and a blank box becomes -1. If a conversion fails, for example "12a" or a value too
		/// large for the target type, the exception is logged and the fields after it keep their
		/// old values; Save then continues with that entity.
		/// </summary>
		public void BuildEntityFromGUI(BaseBusinessObject  objBusinessObject, string lingo)
		{
			try
			{
				CandidateCompensation objCandidateCompensation = (CandidateCompensation)objBusinessObject;
				if (objBusinessObject == null)
				{
					objCandidateCompensation = new CandidateCompensation();
				}

				if (txtAnnualsalary.Text.Trim().Length  > 0)
				{
					// Annual salary is an Int32, so "50000.5" fails here, while expected salary
					// below is a double and accepts decimals.
					objCandidateCompensation.annualBaseSalary = Convert.ToInt32(txtAnnualsalary.Text.Trim());
				}
				else
				{
					objCandidateCompensation.annualBaseSalary = -1;
				}
				
				if(txtExpectSalary.Text.Trim().Length > 0)
				{
					objCandidateCompensation.expectSalary = Convert.ToDouble(txtExpectSalary.Text.Trim());
				}				
				else
				{
					objCandidateCompensation.expectSalary = -1;
				}
				
				// Dropdown ids are copied whatever is selected; currencyValidator has already
				// reset the currency to the first item when no salary was entered.
				objCandidateCompensation.currencySid = cmbCurrency.SelectedRecordID.Value;

				if(txtOvermonths.Text.Trim() != string.Empty)
				{
					// Convert.ToByte limits months to 0–255; a blank box gives 0 rather than -1,
					// which BuildGUIFromEntity also shows as blank because it displays only values
					// above zero.
					objCandidateCompensation.overMonths = Convert.ToByte(txtOvermonths.Text.Trim());
				}
				else
				{
					objCandidateCompensation.overMonths = 0;
				}
				
				if(txtBonusFixed.Text.Trim() != string.Empty)
				{
					objCandidateCompensation.fixedBonus = Convert.ToInt32(txtBonusFixed.Text.Trim());
				}
				else
				{
					objCandidateCompensation.fixedBonus = -1;
				}
				
				if(txtBonusVariable.Text.Trim() != string.Empty)
				{
					objCandidateCompensation.variableBonus = Convert.ToInt32(txtBonusVariable.Text.Trim());
				}
				else
				{
					objCandidateCompensation.variableBonus = -1;
				}
				
				objCandidateCompensation.bonusBasisSid = cmbVariableBonus.SelectedRecordID.Value;
				objCandidateCompensation.optionsSid = cmbStockplan.SelectedRecordID.Value;

				if(txtHousing.Text.Trim() != string.Empty)
				{
					objCandidateCompensation.housing = Convert.ToInt32(txtHousing.Text.Trim());
				}
				else
				{
					objCandidateCompensation.housing = -1;
				}
				
				if(txtHousingAllowance.Text.Trim() != string.Empty)
				{
					objCandidateCompensation.housingAllowance = Convert.ToInt32(txtHousingAllowance.Text.Trim());
				}
				else
				{
					objCandidateCompensation.housingAllowance = -1;
				}
				
				if(txtChashAllowanceFix.Text.Trim() != string.Empty)
				{
					objCandidateCompensation.fixedCashAllowance = Convert.ToInt32(txtChashAllowanceFix.Text.Trim());
				}
				else
				{
					objCandidateCompensation.fixedCashAllowance = -1;
				}
				
				if(txtCashAllowanceVari.Text.Trim() != string.Empty)
				{
					objCandidateCompensation.variableCashAllowance = Convert.ToInt32(txtCashAllowanceVari.Text.Trim());
				}
				else
				{
					objCandidateCompensation.variableCashAllowance = -1;
				}

				objCandidateCompensation.isMedicalInsurance = chkMedical.Checked;
				objCandidateCompensation.isDentalInsurance = chkDental.Checked;
				objCandidateCompensation.isLifeInsurance = chkLife.Checked;
				objCandidateCompensation.isDisabilityInsurance = chkDisablity.Checked;

				objCandidateCompensation.otherBenefits = txtOtherbenefits.Text;
				
			}
			catch(Exception exc)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exc);
			}


		}
	
		#endregion

		#region CreateEntity Method

		/// <summary>
		/// Stamps the session candidate id on the entity, inserts it, and replaces the session
		/// entry with the object the insert returns; Save reads that entry on the next save to
		/// choose between insert and update.
		/// </summary>
		public void CreateEntity(BaseBusinessObject objBusinessObject, string lingo)
		{
			try
			{
				if (null == objBusinessObject) return;
				CandidateCompensation objCandidateCompensation = (CandidateCompensation)objBusinessObject;
				objCandidateCompensation.candidateSid=Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session));
				objCandidateCompensation = BrilaBex.DBUtils.CandidateDBUtil.InsertCandidateCompensation(objCandidateCompensation);
				BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_COMPENSATION",Session,objCandidateCompensation);
			}
			catch(Exception exc)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exc);
				// Rethrown after logging so Save, and in turn btnNext_Click, stop before the
				// redirect.
				throw;
			}
		}
		#endregion

		#region UpdateEntity Method

		/// <summary>
		/// Same as CreateEntity but updates the existing row and caches the object that was passed
		/// in.
		/// </summary>
		public void UpdateEntity(BaseBusinessObject objBusinessObject, string lingo)
		{
			try
			{
				if (null == objBusinessObject) return;
				CandidateCompensation objCandidateCompensation = (CandidateCompensation)objBusinessObject;
				objCandidateCompensation.candidateSid= Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session));
				BrilaBex.DBUtils.CandidateDBUtil.UpdateCandidateCompensation(objCandidateCompensation);
				BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_COMPENSATION",Session,objCandidateCompensation);
			}
			catch(Exception exc)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exc);
				throw;
			}

		}
		#endregion

		#region DeleteEntity Method

		public void DeleteEntity(int iPrimaryKey)
		{
			try
			{
			}
			catch(Exception exc)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exc);
			}

		}
		#endregion

		#region RetriveEntityByCandidateId Method

		/// <summary>
		/// Wraps the single stored compensation in a one-item list and caches it in session, which
		/// lets a later Save update this record instead of inserting another. Returns null when
		/// nothing is found or the lookup throws.
		/// </summary>
		public System.Collections.ArrayList RetriveEntityByCandidateId(int iCandidateSid, string lingo)
		{
			System.Collections.ArrayList objReturnList = null;
			try
			{
				CandidateCompensation objCandidateCompensation = BrilaBex.DBUtils.CandidateDBUtil.RetrieveCandidateCompensation(iCandidateSid,lingo);
				if (objCandidateCompensation != null)
				{
					BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_COMPENSATION",Session,objCandidateCompensation);
					objReturnList = new System.Collections.ArrayList();
					objReturnList.Add(objCandidateCompensation);
				}
			}
			catch(Exception exc)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exc);
			}
			return objReturnList;
		}
		#endregion

		#region RetrieveEntityByPrimary Method

		public Brilabex.Admin.Biz.Entity.BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey, string lingo)
		{
			CandidateCompensation objCandidateCompensation = null;
			try
			{
			}
			catch(Exception exc)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exc);
			}
			return objCandidateCompensation;
		}
		#endregion
		
		
		#endregion

		/// <summary>
		/// Fails only when an annual salary is typed and the currency value is "0". With no salary
		/// it resets the currency to the first item, so a currency chosen without a salary is
		/// dropped before Save copies the selection. The event args start valid, so the other paths
		/// pass.
		/// </summary>
		private void currencyValidator_ServerValidate(object source, ServerValidateEventArgs args)
		{
			if (txtAnnualsalary.Text.Length > 0 ) 
			{
				if (this.cmbCurrency.SelectedValue == "0") 
				{
					args.IsValid = false;
					// Message text comes from the page's local resources so it follows the user's
					// language.
					this.currencyValidator.ErrorMessage = this.GetLocalResourceObject("currencytype.text").ToString();
				}
			}
			else 
			{
				this.cmbCurrency .SelectedIndex = 0 ;
			}
		}

		/// <summary>
		/// Saves only when every validator passed. If Save throws, the exception is logged here and
		/// the redirect is skipped, so the user stays on the page.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (Page.IsValid)
				{
					Save(GetGlobalResourceObject("Resources", "Lingo").ToString());
					// Passing false to Redirect lets the request finish instead of aborting the
					// thread, so the catch below does not see a thread-abort exception.
					Response.Redirect("~/UI/candidate/resumebuilder/ProfessionalExperience/References.aspx",false);
				}
			}
			catch (Exception exc)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exc);
			}
			
		}

		/// <summary>
		/// Moves on to the next step without validating or saving; any edits on this page are lost.
		/// </summary>
		private void btnSkip_Click(object sender, System.EventArgs e)
		{
			try
			{
				Response.Redirect("~/UI/candidate/resumebuilder/ProfessionalExperience/References.aspx",false);
			}
			catch(Exception exc)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exc);
			}

		}


		/// <summary>
		/// Returns to the previous step without saving.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				Response.Redirect("~/UI/candidate/resumebuilder/personaldetails/Qualifications.aspx",false);
			}
			catch(Exception exc)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exc);
			}

		}

		/// <summary>
		/// Reuses the session entity when one exists, so an update keeps its Sid; otherwise it
		/// starts from a new entity.
		/// </summary>
		private void Save(string lingo)
		{
			try
			{
				CandidateCompensation objCandidateCompensation = (CandidateCompensation)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_COMPENSATION",Session);

				if (null == objCandidateCompensation)
				{
					objCandidateCompensation = new CandidateCompensation();
				}
				BuildEntityFromGUI(objCandidateCompensation,lingo);

				// Sid -1 marks an entity that has not been stored yet, so it is inserted; any
				// other Sid is updated.
				if (-1 == objCandidateCompensation.Sid)
				{
					CreateEntity(objCandidateCompensation, lingo);
				}
				else
				{
					UpdateEntity(objCandidateCompensation, lingo);
				}

				// The resume step is recorded only when an expected salary above zero was entered;
				// a blank box (-1) or 0 records nothing. It runs after the insert or update.
				BrilaBex.CommonClasses.RetrieveCandidateInfo  objRetrieveCandidateInfo = new BrilaBex.CommonClasses.RetrieveCandidateInfo(Session);
				int candidateSid = objRetrieveCandidateInfo.RetrieveCandidateSid();
				if(objCandidateCompensation.expectSalary > 0)
					BrilaBex.DBUtils.AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(candidateSid,"Compensation & Benefits",true,0,lingo);
				
			}
			catch(Exception exc)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exc);
				throw;
			}
		}


		/// <summary>
		/// Fails when a variable bonus amount is entered but the bonus-basis dropdown is still on
		/// value "0".
		/// </summary>
		private void bonusBasisMasterValidator_ServerValidate(object source, ServerValidateEventArgs args)
		{
			if(this.txtBonusVariable.Text.Trim().Length>0)
			{
				if (this.cmbVariableBonus.SelectedValue.ToString()=="0")
				{
					args.IsValid=false;
				}
			}
		}

		/// <summary>
		/// Fails when the other-benefits text is longer than 200 characters; exactly 200 passes.
		/// </summary>
		private void otherBenifitsValidator_ServerValidate(object source, ServerValidateEventArgs args)
		{
			if (this.txtOtherbenefits.Text.Length > 0)
			{
				if(this.txtOtherbenefits.Text.Length>200)
				{
					args.IsValid=false;
				}
			}
		}
	}
}
