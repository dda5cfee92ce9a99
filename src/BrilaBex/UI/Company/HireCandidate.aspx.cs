/*
 * On first load, finds a position, takes the short-list entry picked by a query-string index,
 * shows the position and candidate names, and stores that entry in the company session. On submit,
 * once all validators pass, it reads the entry back and writes in the salary, start date, hire
 * time and a close charge built from the position, its first benefit record and the company
 * profile, then saves it. Next it records an open-job status and sets the candidate to Closed,
 * then redirects to the activated short list. So Page_Load must store the entry before the submit
 * can find it.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using com.brilabex.template;


using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;




namespace BrilaBex.UI.Company
{
    using Candidate = Brilabex.Admin.Biz.Entity.Candidate;
	/// <summary>
	/// Summary description for HireCandidate.
	/// </summary>
	public class HireCandidate : BaseCompany
	{
		/// <summary>
		/// Session key that Page_Load writes and btnSubmit_Click reads; both sides must use the
		/// same value, or the submit finds no entry.
		/// </summary>
		private const string CANDIDATE_OPEN_JOB = "CANDIDATE_OPEN_JOB";
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected System.Web.UI.WebControls.TextBox txtSalary;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Label lblJobPositionSid;
		protected System.Web.UI.WebControls.Label lblJobTitleName;
		protected System.Web.UI.WebControls.Label lblCandidateName;
		protected System.Web.UI.WebControls.TextBox txtMonth;
		protected System.Web.UI.WebControls.TextBox txtDate;
		protected System.Web.UI.WebControls.TextBox txtYear;
		protected System.Web.UI.WebControls.RegularExpressionValidator salaryValidator;
		protected System.Web.UI.WebControls.RangeValidator monthValidator;
		protected System.Web.UI.WebControls.RangeValidator yearValidator;
		protected System.Web.UI.WebControls.RangeValidator dateValidator;
		protected System.Web.UI.WebControls.CustomValidator vdCheckStartDate;
		protected System.Web.UI.WebControls.RequiredFieldValidator dateRequiredValidator;
		protected System.Web.UI.WebControls.RequiredFieldValidator monthRequiredValidator;
		protected System.Web.UI.WebControls.RequiredFieldValidator yearRequiredValidator;
		protected System.Web.UI.WebControls.RequiredFieldValidator salaryRequiredvalidator;
		protected com.brilabex.template.ContentRegion body;
		protected com.brilabex.template.MasterPage MPContainer;


		private void Page_Load(object sender, System.EventArgs e)
		{
			// The resource string is read on every request and passed as the second argument to
			// the position lookups.
			string pageType = this.GetGlobalResourceObject("Resources","Lingo").ToString();
			try
			{
				if(!IsPostBack)
				{
					RetrieveCompanyInfo retrieveCompanyInfo = new RetrieveCompanyInfo(Session);
					// If no position comes back, both position labels keep the text from the
					// markup.
					Position jobPosition = retrieveCompanyInfo.GetDashBoardPositionFromPositionSid(pageType);
					if(null!=jobPosition)
					{
						lblJobPositionSid.Text = jobPosition.Sid.ToString();
						lblJobTitleName.Text = jobPosition.positionName;
					}
					// -1 means no usable index, and only an index of 0 or more selects an entry.
					int itemIndex = -1;
					itemIndex = GetGridItemIndexFromQueryString();
			
					if(itemIndex>=0)
					{
						ArrayList dashBoardShortList = null;
						object objectValue = null; 
				
						objectValue = BrilaBexSession.GetCompanyItem("DASHBOARD_SHORT_LIST",Session);
						if (null!=objectValue)
						{
							dashBoardShortList = (ArrayList) objectValue;

						}
						OpenJobDetails openJobDetails = null;
						// Bounds check: with 3 entries, index 2 is the last one that selects an
						// entry, while index 3 leaves the session value as it was.
						if(dashBoardShortList.Count>itemIndex)
						{
							openJobDetails  = (OpenJobDetails)dashBoardShortList[itemIndex];
							if(null!=openJobDetails)
							{
								// The name is HTML-encoded because the label writes its text
								// straight into the page markup.
								lblCandidateName.Text = HttpUtility.HtmlEncode(openJobDetails.CandidateFullName);
							}
							// This runs even when the list slot is null, so a later read of this
							// key gets null.
							BrilaBexSession.SetCompanyItem(CANDIDATE_OPEN_JOB,Session,openJobDetails);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Load errors go to the shared handler and the page still renders.
				ErrorHandler.HandleError(ex);
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent attaches the Load handler before base.OnInit, so it is in place when
		/// Load fires.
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.vdCheckStartDate.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.vdCheckStartDate_ServerValidate);
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			string pageType = this.GetGlobalResourceObject("Resources","Lingo").ToString();
			
			try
			{
				// IsValid covers the required, range, regex and custom validators; if any of them
				// fails, nothing is saved and there is no redirect.
				if(this.Page.IsValid)
				{
					OpenJobDetails openJobDetails = null;
					object objectValue = null; 
				
					objectValue = BrilaBexSession.GetCompanyItem(CANDIDATE_OPEN_JOB,Session);
					if (null!=objectValue)
					{
						openJobDetails = (OpenJobDetails) objectValue;
					}
					if(null!=openJobDetails)
					{
						int companyId = -1;
						// Each configuration value stays -1 if its entry is missing, and all three
						// are used only to build the mail body.
						int configValuePlacement = -1;
						int configValueHire = -1;
						int configValueActivate = -1;
						
						object configurationObject = null;
						Brilabex.Admin.Biz.Entity.Configuration configuration = null;
						CompanyUsers comapnyProfile = null;
						//To be read from the config file / DB to calculate the close charge
						configurationObject = Global.Configuration["Activation charge percentage"];
						if (null!=configurationObject)
						{
							configuration = (Brilabex.Admin.Biz.Entity.Configuration) configurationObject;
							// Convert.ToInt32 throws on a non-numeric value, which jumps to the
							// outer catch and skips both the save and the redirect.
							configValueActivate = Convert.ToInt32(configuration.ConfigValue);
						}
						configurationObject = null;
						configurationObject = Global.Configuration["Placement percentage"];
						if (null!=configurationObject)
						{
							configuration = (Brilabex.Admin.Biz.Entity.Configuration) configurationObject;
							configValuePlacement = Convert.ToInt32(configuration.ConfigValue);
						}
						configurationObject = null;
						configurationObject = Global.Configuration["Hire candidate percentage"];
						if (null!=configurationObject)
						{
							configuration = (Brilabex.Admin.Biz.Entity.Configuration) configurationObject;
							configValueHire = Convert.ToInt32(configuration.ConfigValue);
						}
						ArrayList positionBenefitList = null; 
						ArrayList alPosition = null;
						Position position = null;
						string companyEmailAddress = string.Empty;
						PositionBenefits positionBenefit = null;


						// Without a company profile, an empty email and a company id of -1 go into
						// the charge calculation.
						comapnyProfile = (CompanyUsers) BrilaBexSession.GetCompanyItem("COMPANY",Session);
						if (null!=comapnyProfile)
						{
							companyEmailAddress = comapnyProfile.EmailAddress;
							companyId = comapnyProfile.CompanySid;
						}
						//Retrieve position details.
						alPosition = CompanyDBUtil.retrievePosition(openJobDetails.JobPositionSid, pageType);
						if( null!=alPosition)
						{
							if(alPosition.Count>0)
							{
								// Only the first returned position is used.
								position = (Position) alPosition[0];
							}
						}
						//Retrieve position benefit details
						positionBenefitList = CompanyDBUtil.retrievePositionBenefits(position.Sid,this.GetGlobalResourceObject("Resources","Lingo").ToString());

						if(null!=positionBenefitList)
						{
							if(positionBenefitList.Count>0)
							{
								// Only the first benefit record is used; positionBenefit stays
								// null when there is none.
								positionBenefit = (PositionBenefits)positionBenefitList[0];
							}
						}


						//update open job details.
						if(txtSalary.Text.Length>0)
						{
							openJobDetails.Salary = Convert.ToInt32(txtSalary.Text.Trim());
						}

						if(txtMonth.Text.Length>0 && txtDate.Text.Length>0 && txtYear.Text.Length>0)
						{
							// The start date is set only when all three boxes have text; the
							// custom validator has already rejected impossible dates such as month
							// 2, day 30.
							openJobDetails.StartDate= new System.DateTime(Convert.ToInt32(txtYear.Text.Trim()),Convert.ToInt32(txtMonth.Text.Trim()),Convert.ToInt32(txtDate.Text.Trim()));

						}
						// Local server time.
						openJobDetails.HiredDate = System.DateTime.Now;
						openJobDetails.IsHired = true;
						// The charge is computed after salary and start date are written, so the
						// call gets the entry with the values just entered.
						openJobDetails.CloseCharge = CommonMath.returnCloseCharge(position, positionBenefit,openJobDetails,  companyEmailAddress, companyId);
						// This save is outside the inner try, so if it fails the status steps and
						// the redirect are skipped.
						CompanyDBUtil.updateOpenJobDetails(openJobDetails);
						// Failures from here on are handled inside, so the redirect below still
						// runs.
						try
						{
							configurationObject = null;
							string emailAddressSGPortal=string.Empty;
							configurationObject = Global.Configuration["toAccountEmailAddress"];
							if (null!=configurationObject)
							{
								configuration = (Brilabex.Admin.Biz.Entity.Configuration) configurationObject;
								emailAddressSGPortal =  System.Convert.ToString(configuration.ConfigValue);
								
							}
							MailMessages mailMessages = null;
							object mailMessageValue = null;
							
							// Looks up the mail template by key; if it is missing, no body or
							// subject is built.
							mailMessageValue = Global.MailMessages["HireCandidate"];
							if(null!=mailMessageValue)
							{
								mailMessages =  (MailMessages)mailMessageValue;
							}
							string messageBody;
							string messageHeader;
							if(null!=mailMessages)
							{
								
								messageBody = BrilaBex.CommonClasses.GeneralUtil.CreateHiredCandidateEmail(mailMessages.MailMessage,position,positionBenefit,
									openJobDetails,companyEmailAddress, companyId,configValueActivate, configValuePlacement, configValueHire);
								messageHeader = BrilaBex.CommonClasses.GeneralUtil.CreateSubjectString(
									mailMessages.MailSubject,position);
								
							}

							
							int intEBStatus=0;


							// Adds a status record for the candidate with the fixed code and
							// status value shown.
							OpenJobStatusDBUtil.InsertOpenJobStatusInfo(openJobDetails.CandidateSid,"NoRTP",intEBStatus);
						
							Candidate candidate = new Candidate();
							candidate.Sid = openJobDetails.CandidateSid;
							// Only Sid and status are set on this Candidate before it is passed to
							// the update.
							candidate.status=(int)DataElements.CandidateStatus.Closed;
							CandidateDBUtil.UpdateCandidateStatus(candidate,true);
					

						}
						catch(Exception ex)
						{
							ErrorHandler.HandleError(ex);
						}



					}

					// Passing false keeps the current response from being ended at once. This line
					// runs even when no session entry was found.
					Response.Redirect("~/UI/Company/OpenJob/ActivatedShortList.aspx",false);
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}

		}
		/// <summary>
		/// args.IsValid starts true, so only ArgumentOutOfRangeException, as for day 31 in month 4,
		/// marks the input invalid. Empty or non-numeric text raises FormatException, which goes to
		/// the generic handler and leaves IsValid true, so rejecting that input is left to the
		/// other validators.
		/// </summary>
		private void vdCheckStartDate_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			System.DateTime startDateValidate = System.DateTime.MinValue;

			try
			{
				startDateValidate = new System.DateTime(Convert.ToInt32(txtYear.Text.Trim()),Convert.ToInt32(txtMonth.Text.Trim()),Convert.ToInt32(txtDate.Text.Trim()));
				
			}
			catch (ArgumentOutOfRangeException )
			{
				args.IsValid = false;
				vdCheckStartDate.ErrorMessage="Please enter valid date";
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}
	}
}
