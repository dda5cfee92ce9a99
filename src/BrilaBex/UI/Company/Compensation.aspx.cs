/*
 * Code-behind for the compensation step of a company position: it loads the benefits record for
 * the position in session, shows it in salary, bonus, allowance, insurance and stock-plan
 * controls, and writes edits back. Page_Load sends the user away when no position is in session.
 * On the first load, RetriveEntityByPositionId fetches the record and caches it in session under
 * POSITIONBENEFITS, and BuildGUIFromEntity fills the form. On Next, the validators run first. Then
 * save copies the form into the cached object through BuildEntityFromGUI, inserts or updates it
 * depending on its Sid, and stores the result back in session before moving to the next menu URL.
 */
namespace BrilaBex.UI.Company
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
			using BrilaBex.Constants;
	using BrilaBex.CommonClasses;
	using BrilaBex.DBUtils;
	using Interfaces;
	using Brilabex.Admin.Biz.Entity;

	using System.Data.SqlClient;

	

	/// <summary>
	/// Page class that combines the BaseCompany helpers (help text, position checks, the post-event
	/// field id) with the ICompany contract for a PositionBenefits entity.
	/// </summary>
	public class Compensation : BaseCompany, ICompany
	{
		protected System.Web.UI.WebControls.TextBox txtBaseSalaryFrom;
		protected System.Web.UI.WebControls.Button btnBack;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected System.Web.UI.WebControls.RegularExpressionValidator regExpBaseSalaryTo;
		protected System.Web.UI.WebControls.CompareValidator comValSal;
		protected System.Web.UI.WebControls.ValidationSummary ValSummary;
		/// <summary>
		/// Despite its name, this box holds the number of months the salary is paid over
		/// (OverMonths); the upper salary bound lives in txtBaseSalaryTo2.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txtBaseSalaryTo;
		protected System.Web.UI.WebControls.TextBox txtBonusFixed;
		protected System.Web.UI.WebControls.TextBox txtBonusVariable;
		protected System.Web.UI.WebControls.DropDownList dpdFixedType;
		protected System.Web.UI.WebControls.DropDownList dpdVariableType;
		protected System.Web.UI.WebControls.TextBox txtHousing;
		protected System.Web.UI.WebControls.TextBox txtHousingAllowance;
		protected System.Web.UI.WebControls.TextBox txtChashAllowanceFix;
		protected System.Web.UI.WebControls.TextBox txtCashAllowanceVari;
		protected System.Web.UI.WebControls.CheckBox chkMedical;
		protected System.Web.UI.WebControls.CheckBox chkDental;
		protected System.Web.UI.WebControls.CheckBox chkLife;
		protected System.Web.UI.WebControls.CheckBox chkDisablity;
		protected System.Web.UI.WebControls.TextBox txtOtherbenefits;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
		protected scirecdotnet.Web.DropDownLists.WebDropDownList_StockPlanMaster cmbStockplan;
		protected scirecdotnet.Web.DropDownLists.WebDropDownList_BonusBasisMaster cmbVariableBonus;
		protected scirecdotnet.Web.DropDownLists.WebDropDownList_CurrencyMaster cmbCurrency;
		protected System.Web.UI.WebControls.RangeValidator rngValMonths;
		protected System.Web.UI.WebControls.Image imgQuestion;
		protected System.Web.UI.WebControls.RangeValidator regHousing;
		protected System.Web.UI.WebControls.RegularExpressionValidator valAnnualBaseSalary;
		protected com.brilabex.template.ContentRegion ody;
		protected System.Web.UI.WebControls.CustomValidator validatetxtBaseSalaryFrom;
		protected System.Web.UI.WebControls.CustomValidator validatetxtOtherbenefits;
		protected System.Web.UI.WebControls.CustomValidator bonusBasisMasterValidator;
		protected System.Web.UI.WebControls.RangeValidator fixedBonusValidator;
		protected System.Web.UI.WebControls.RangeValidator variableBonusValidator;
		protected System.Web.UI.WebControls.RangeValidator housingValidator;
		protected System.Web.UI.WebControls.RangeValidator fixCashAllowanceValidator;
		protected System.Web.UI.WebControls.RangeValidator varCashAloowanceValidator;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.Label overDiv;
		protected System.Web.UI.WebControls.RequiredFieldValidator UsEquivalentValidator;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.WebControls.ValidationSummary valSum;
		protected System.Web.UI.WebControls.CompareValidator valCompare;
		protected System.Web.UI.WebControls.TextBox txtUSEquivalent;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
		protected System.Web.UI.WebControls.RangeValidator baseSalaryValidator;
		protected System.Web.UI.WebControls.RangeValidator baseSalaryToValidator1;
		/// <summary>
		/// Upper bound of the annual base salary range. Leaving it runs the client copyUSEquivalent
		/// script, and btnNext_Click requires it to be filled exactly when txtBaseSalaryFrom is.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txtBaseSalaryTo2;
		protected System.Web.UI.WebControls.Label lblCurrentPosition;
		protected System.Web.UI.WebControls.RequiredFieldValidator BaseSalaryFromvalidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator BaseSalaryTovalidator2;
		protected System.Web.UI.WebControls.CheckBox chkIsSalaryforAdCopy;

		#region "Event Handler Region"
		private void Page_Load(object sender, System.EventArgs e)
		{
			//Add this script to create the hidden field of _EVENTSOURCE
			this.Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");

			// A selected position id is required; without it the page sends the user back to pick
			// a position title.
			object oTest = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
			if(null == oTest)
			{
				// Passing false does not end the response, so the page lifecycle goes on, but
				// nothing else in this method runs because of the else branch.
				Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx", false);
			}
			else
			{
				// The position name is expected in session alongside POSITION_SID; a missing entry
				// throws here.
				lblCurrentPosition.Text = Session["CURRENT_JOB_POSITION_NAME"].ToString();
				ShowHelp("COMPANY_COMPENSATION",this);
				// The record is loaded only on the first request; on postbacks the controls keep
				// what the user typed.
				if(!IsPostBack)
				{
                    ValidateCompanyPosition();

					// The session value must be a boxed int for this unboxing cast. A non-null
					// result is read at index 0, so a returned list is expected to hold at least
					// one record.
					ArrayList arEntities = RetriveEntityByPositionId((int)oTest,this.GetGlobalResourceObject("Resources","Lingo").ToString());
					PositionBenefits objBusinessObject = null;
					if (null!=arEntities)
					{
						objBusinessObject = (PositionBenefits) arEntities[0];
						BuildGUIFromEntity(objBusinessObject);
					}
					
					cmbCurrency.Initialize("");
					cmbCurrency.RefreshData(this.GetGlobalResourceObject("Resources","Lingo").ToString());

					cmbVariableBonus.Initialize("");
					cmbVariableBonus.RefreshData(this.GetGlobalResourceObject("Resources","Lingo").ToString());

					cmbStockplan.Initialize("");
					cmbStockplan.RefreshData(this.GetGlobalResourceObject("Resources","Lingo").ToString());
				}
				
				// Added on every request, so the client copyUSEquivalent script runs when the
				// currency changes or the upper salary box loses focus.
				cmbCurrency.Attributes.Add("onchange","copyUSEquivalent()");
				txtBaseSalaryTo2.Attributes.Add("onblur","copyUSEquivalent()");
				
			}
		}

		/// <summary>
		/// Returns -1 only when the conversion throws; a missing session item gives 0, since
		/// Convert.ToInt32(null) yields 0.
		/// </summary>
		private int GetPositionSidFromSession()
		{
			int iPositionSid = -1;
			try
			{
				iPositionSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session));
			}
			catch(Exception exe)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exe);
			}
			return iPositionSid;
		}
		#endregion

		#region "Overridden Methods"
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the Load and control handlers are
		/// attached before any later lifecycle event fires.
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
			this.validatetxtOtherbenefits.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.validatetxtOtherbenefits_ServerValidate);
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.validatetxtBaseSalaryFrom.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.validatetxtBaseSalaryFrom_ServerValidate);
			this.bonusBasisMasterValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.bonusBasisMasterValidator_ServerValidate);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		#region "ICompany Interface Implementation"
		/// <summary>
		/// Implements the ICompany:BuildGUIFromEntity interface function
		/// </summary>
		/// <param name="objBusinessObject"></param>
		public void BuildGUIFromEntity(PositionBenefits objBusinessObject)
		{
			try
			{
				// A null entity leaves every control as it is.
				if(null==objBusinessObject)
					return ;
		
				PositionBenefits objPositionBenefits = objBusinessObject;
				// For numeric amounts, both -1 and 0 mean no value, so the box stays empty.
				// BuildEntityFromGUI turns an empty box back into 0, so a blank field stays blank
				// across a round trip. Example: AnnualBaseSalary 0 shows nothing, and 45000 shows
				// 45000.
				if (objPositionBenefits.AnnualBaseSalary != -1 && objPositionBenefits.AnnualBaseSalary != 0)
				{
					this.txtBaseSalaryFrom.Text = objPositionBenefits.AnnualBaseSalary.ToString();
				}

				if (objPositionBenefits.AnnualBaseSalaryTo != -1 && objPositionBenefits.AnnualBaseSalaryTo != 0) 
				{
					this.txtBaseSalaryTo2.Text = objPositionBenefits.AnnualBaseSalaryTo.ToString();
				}

				// Lookup ids skip only -1, so a stored 0 is still pushed into the drop-down as the
				// selection.
				if (objPositionBenefits.CurrencyNameSid != -1) 
				{
					this.cmbCurrency.SelectedValue = objPositionBenefits.CurrencyNameSid.ToString();
				}
				
				if (objPositionBenefits.FixedBonus != -1 && objPositionBenefits.FixedBonus != 0) 
				{
					this.txtBonusFixed.Text = objPositionBenefits.FixedBonus.ToString();
				}

				if (objPositionBenefits.FixedCashAllowance != -1 && objPositionBenefits.FixedCashAllowance != 0) 
				{
					this.txtChashAllowanceFix.Text = objPositionBenefits.FixedCashAllowance.ToString();
				}
				
				// Housing is free text and is copied as is.
				this.txtHousing.Text = objPositionBenefits.Housing ;
				if (objPositionBenefits.HousingAllowance != -1 && objPositionBenefits.HousingAllowance != 0) 
				{
					this.txtHousingAllowance.Text = objPositionBenefits.HousingAllowance.ToString();	
				}

				this.chkDental.Checked = objPositionBenefits.IsDentalInsurance;
				this.chkDisablity.Checked = objPositionBenefits.IsDisabilityInsurance;
				this.chkLife.Checked = objPositionBenefits.IsLifeInsurance;
				this.chkMedical.Checked = objPositionBenefits.IsMedInsurance;

				this.txtOtherbenefits.Text = objPositionBenefits.Notes;

				if (objPositionBenefits.OptionsSid != -1)
				{
					this.cmbStockplan.SelectedValue = objPositionBenefits.OptionsSid.ToString();
				}

				// OverMonths goes into txtBaseSalaryTo, not into the salary range boxes.
				if (objPositionBenefits.OverMonths != -1 && objPositionBenefits.OverMonths != 0) 
				{
					txtBaseSalaryTo.Text = objPositionBenefits.OverMonths.ToString();
				}
				
                // usEquivalent is a double and is shown only when positive, so 0 or a negative
                // value leaves the box empty.
                if (objPositionBenefits.usEquivalent > 0)
                {
                    txtUSEquivalent.Text = objPositionBenefits.usEquivalent.ToString();
                }
                
				if (objPositionBenefits.VariableBonusRate != -1 && objPositionBenefits.VariableBonusRate != 0)
				{
					txtBonusVariable.Text = objPositionBenefits.VariableBonusRate.ToString();
				}

				if (objPositionBenefits.VariableBonusBasisSid != -1 )
				{
					this.cmbVariableBonus.SelectedValue = objPositionBenefits.VariableBonusBasisSid.ToString();
				}
							
				if (objPositionBenefits.VariableCashAllowance != -1 && objPositionBenefits.VariableCashAllowance != 0)
				{
					this.txtCashAllowanceVari.Text = objPositionBenefits.VariableCashAllowance.ToString();
				}
				this.chkIsSalaryforAdCopy.Checked = objPositionBenefits.isSalaryforAdCopy;
			}
			catch(Exception exe)
			{
				// An exception stops filling at the failing field. Controls before it keep their
				// new values and the rest keep their old ones.
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exe);
			}	

		}

		/// <summary>
		/// Implements the ICompany:BuildEntityFromGUI interface function
		/// </summary>
		/// <param name="objBusinessObject"></param>
		public void BuildEntityFromGUI(PositionBenefits objBusinessObject)
		{
			try
			{
				// Fills the passed object in place; save keeps its own reference to that object
				// and sends it to the database.
				PositionBenefits objPositionBenefits = objBusinessObject;
				if(null==objPositionBenefits)objPositionBenefits = new PositionBenefits();
				
				// Unboxing cast: the session POSITION_SID must be an int, or this throws and the
				// catch leaves the object unfilled.
				objPositionBenefits.JobPositionSid = (int)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID",Session);
				
				// Each numeric box maps empty to 0. Any non-numeric text makes Convert.ToInt32
				// throw, and the catch at the end then leaves that field and every later one
				// unchanged. Example: "120000" becomes 120000, and "" becomes 0.
				if(this.txtBaseSalaryFrom.Text!= string.Empty)
				{
					objPositionBenefits.AnnualBaseSalary = Convert.ToInt32(this.txtBaseSalaryFrom.Text.Trim());
				}
				else
				{
					objPositionBenefits.AnnualBaseSalary = 0;
				}

				if(this.txtBaseSalaryTo2.Text!= string.Empty)
				{
					objPositionBenefits.AnnualBaseSalaryTo = Convert.ToInt32(this.txtBaseSalaryTo2.Text.Trim());
				}
				else
				{
					objPositionBenefits.AnnualBaseSalaryTo = 0;
				}

				// The US equivalent is parsed as a double from the untrimmed text, so decimals
				// such as 1234.5 are kept; empty means 0.
				if (txtUSEquivalent.Text.Length > 0)
				{
                    objPositionBenefits.usEquivalent = Convert.ToDouble(txtUSEquivalent.Text);
				}
                else
                {
                    objPositionBenefits.usEquivalent = 0;
                }


				// With no currency value selected, the id keeps its earlier value, unlike
				// VariableBonusBasisSid below, which is reset to 0.
				if (this.cmbCurrency.SelectedValue != string.Empty)
				{
					objPositionBenefits.CurrencyNameSid = this.cmbCurrency.SelectedRecordID.Value;
				}

				if(this.txtBonusFixed.Text!= string.Empty)
				{
					objPositionBenefits.FixedBonus = Convert.ToInt32(this.txtBonusFixed.Text.Trim());
				}
				else
				{
					objPositionBenefits.FixedBonus = 0;
				}

				if(this.txtChashAllowanceFix.Text!= string.Empty)
				{
					objPositionBenefits.FixedCashAllowance = Convert.ToInt32(this.txtChashAllowanceFix.Text.Trim());
				}
				else
				{
					objPositionBenefits.FixedCashAllowance = 0;
				}

				objPositionBenefits.Housing = this.txtHousing.Text.Trim();
				if(this.txtHousingAllowance.Text!= string.Empty)
				{
					objPositionBenefits.HousingAllowance = Convert.ToInt32(this.txtHousingAllowance.Text.Trim());;
				}
				else
				{
					objPositionBenefits.HousingAllowance = 0;
				}

				objPositionBenefits.IsDentalInsurance = this.chkDental.Checked;
				objPositionBenefits.IsDisabilityInsurance = this.chkDisablity.Checked;
				objPositionBenefits.IsLifeInsurance = this.chkLife.Checked;
				objPositionBenefits.IsMedInsurance = this.chkMedical.Checked ;


				objPositionBenefits.Notes = this.txtOtherbenefits.Text.Trim();


				// The stock plan id, like the currency id, keeps its earlier value when nothing is
				// selected.
				if (this.cmbStockplan.SelectedValue != string.Empty)
				{
					objPositionBenefits.OptionsSid = this.cmbStockplan.SelectedRecordID.Value;
				}
				
				// txtBaseSalaryTo supplies OverMonths.
				if(this.txtBaseSalaryTo.Text!= string.Empty)
				{
					objPositionBenefits.OverMonths = Convert.ToInt32(this.txtBaseSalaryTo.Text.Trim());
				}
				else
				{
					objPositionBenefits.OverMonths = 0;
				}

				
				if(this.txtBonusVariable.Text!= string.Empty)
				{
					objPositionBenefits.VariableBonusRate = Convert.ToInt32(this.txtBonusVariable.Text.Trim());
				}
				else
				{
					objPositionBenefits.VariableBonusRate = 0;
				}


				if (this.cmbVariableBonus.SelectedValue != string.Empty)
				{
					objPositionBenefits.VariableBonusBasisSid = this.cmbVariableBonus.SelectedRecordID.Value;
				}
				else
				{
					objPositionBenefits.VariableBonusBasisSid = 0;
				}

				if (this.txtCashAllowanceVari.Text!= string.Empty)
				{
					objPositionBenefits.VariableCashAllowance = Convert.ToInt32(this.txtCashAllowanceVari.Text.Trim());
				}
				else
				{
					objPositionBenefits.VariableCashAllowance = 0;
				}

                // The display names of the three selections are stored beside their ids. A list
                // with no items has a null SelectedItem, and the catch then ends the copy here.
                objPositionBenefits.CurrencyName=cmbCurrency.SelectedItem.Text.Trim();
				objPositionBenefits.VariableBonusBasisName  = cmbVariableBonus.SelectedItem.Text.Trim();
				objPositionBenefits.OptionStockPlan = cmbStockplan.SelectedItem.Text.Trim();

				objPositionBenefits.isSalaryforAdCopy = this.chkIsSalaryforAdCopy.Checked;
			}
			catch(Exception exe)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exe);

			}	
		}

		/// <summary>
		/// Implements the ICompany:CreateEntity interface function
		/// </summary>
		/// <param name="objBaseBusinessObject"></param>
		public void CreateEntity(BaseBusinessObject objBaseBusinessObject)
		{
			try
			{
				if(null==objBaseBusinessObject)return;
			}
			catch(Exception exe)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exe);
			}

		}

		/// <summary>
		/// Implements the ICompany:UpdateEntity interface function
		/// </summary>
		/// <param name="objBaseBusinessObject"></param>
		public void UpdateEntity(BaseBusinessObject objBaseBusinessObject)
		{
			try
			{
				if(null==objBaseBusinessObject)return;
			}
			catch(Exception exe)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exe);

			}

		}

		/// <summary>
		/// Implements the ICompany:DeleteEntity interface function
		/// </summary>
		/// <param name="iPrimaryKey"></param>
		public void DeleteEntity(int iPrimaryKey)
		{
			
		}

		/// <summary>
		/// Implements the ICompany:RetriveEntityByPositionId interface function
		/// </summary>
		public ArrayList RetriveEntityByPositionId(int iPositionSid,string lingo)
		{
			// Stays null when the lookup throws, which Page_Load treats as no record.
			ArrayList arEntities=null;
			try
			{
				PositionBenefits objPositionBenefits = null;
				// The session copy takes priority over the database, so edits saved earlier in the
				// session are what later visits show.
				objPositionBenefits=(PositionBenefits)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITIONBENEFITS", Session);

				if(null==objPositionBenefits)
				{
					// The database lookup runs in the language from the Lingo resource.
					arEntities = CompanyDBUtil.retrievePositionBenefits(iPositionSid,this.GetGlobalResourceObject("Resources","Lingo").ToString());
				}
				else
				{
					arEntities = new ArrayList();
					arEntities.Add(objPositionBenefits);
				}
				if (arEntities!=null)
				{
					// The first record is cached under POSITIONBENEFITS; save later reads this
					// same cached object and fills it in place.
					objPositionBenefits = (PositionBenefits) arEntities[0];
					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITIONBENEFITS", Session, objPositionBenefits);
				}

			}
			catch(Exception exe)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exe);
			}
			return arEntities;
		}

		/// <summary>
		/// Implements the ICompany:RetrieveEntityByPrimary interface function
		/// </summary>
		/// <param name="iPrimaryKey"></param>
		/// <returns></returns>
		public BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey)
		{
			return null;
		}
		#endregion
		
		#region "User Defined Methods Region"
		private void save()
		{
			// Validation is checked again here, so nothing is written when any validator failed.
			if(this.Page.IsValid)
			{
				PositionBenefits objPositionBenefits =(PositionBenefits)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITIONBENEFITS", Session);
				// Falls back to a new entity when the session holds none, as when Page_Load found
				// no record.
				if(objPositionBenefits == null) objPositionBenefits = new PositionBenefits();
				
				this.BuildEntityFromGUI(objPositionBenefits);
				// A Sid of -1 or 0 marks a record not yet stored, so it is inserted; any other Sid
				// updates the existing row.
				if(objPositionBenefits.Sid == -1 || objPositionBenefits.Sid == 0)
					objPositionBenefits = CompanyDBUtil.insertPositionBenefits(objPositionBenefits);
				else
					objPositionBenefits = CompanyDBUtil.updatePositionBenefits(objPositionBenefits);
				// The returned object replaces the session copy, so a later save in the same
				// session decides insert or update from that object's Sid.
				BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITIONBENEFITS", Session, objPositionBenefits);
			}
		}
		#endregion

        #region "Button events"
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if (this.Page.IsValid)
			{  
				// The salary range must be both filled or both empty. Example: From "50000" with
				// an empty To shows the alert and saves nothing, while both empty or both set goes
				// on to save.
				if ((this.txtBaseSalaryFrom.Text.Trim().Length == 0 && this.txtBaseSalaryTo2.Text.Trim().Length > 0) ||
					(this.txtBaseSalaryTo2.Text.Trim().Length == 0 && this.txtBaseSalaryFrom.Text.Trim().Length > 0))
				{
					string msg = this.GetLocalResourceObject("inputthebasic.Text").ToString();
					MessageBox.CreateMessageAlert(this,msg,"strKey1");
					
					// Both bounds are cleared after the alert, so the half-filled range is not
					// kept in the form.
					this.txtBaseSalaryFrom.Text = null;
					this.txtBaseSalaryTo2.Text = null;
				}
				else
				{
					save();
					// The next page URL comes from the shared navigation menu; false keeps the
					// response open.
					Response.Redirect(BrilaBex.UI.Templates.NavMenu.GetNextMenuUrl(), false);
				}
			}
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			// Back leaves the page without saving.
			Response.Redirect(BrilaBex.UI.Templates.NavMenu.GetPrevMenuUrl(), false);
		}
        #endregion

		#region "Webform Validator Events region"

		/// <summary>
		/// Rejects other-benefits text longer than 200 characters; shorter text leaves IsValid at
		/// its default of true.
		/// </summary>
		private void validatetxtOtherbenefits_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			if	(txtOtherbenefits.Text.Length > 200)
				args.IsValid = false;
		}

		/// <summary>
		/// Fails only when a starting salary is entered, a currency value is selected and that
		/// selection's record id is not positive; an empty salary or empty selection passes.
		/// </summary>
		private void validatetxtBaseSalaryFrom_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{  
			if (txtBaseSalaryFrom.Text.Length > 0)
			{
				if (cmbCurrency.SelectedValue != string.Empty)
				{
					if (!(cmbCurrency.SelectedRecordID.Value > 0))
					{
						args.IsValid = false;
					}
				}
			}
		}

		/// <summary>
		/// Fails when a variable bonus is entered but the bonus-basis list has the value "0"
		/// selected; an empty bonus always passes.
		/// </summary>
		private void bonusBasisMasterValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			if (txtBonusVariable.Text.Trim().Length > 0)
			{
				if (cmbVariableBonus.SelectedValue.ToString() == "0")
				{
					args.IsValid = false;
				}
            }
		}
		
		private void otherBenifitsValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			if (txtOtherbenefits.Text.Length    >   0)
			{
				if (txtOtherbenefits.Text.Length > 200)
				{
					args.IsValid = false;
				}
			}
		}

		#endregion

		
	}
}
