/*
 * Records whether a shortlisted candidate on the dashboard was retained. On first load the page
 * shows the dashboard position and uses the grid item index from the query string to pick that
 * candidate's OpenJobDetails from the DASHBOARD_SHORT_LIST session list. It shows the name, salary
 * and start date and stores the record under CANDIDATE_OPEN_JOB. On submit, Retained marks that
 * stored record retained with the current time and a computed retention charge, writes it to the
 * database, and builds the retention email text from configured percentages. Not Retained forwards
 * the item index to the reason page. Every other outcome ends at the activated short list.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;

using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.UI.Company
{
	/// <summary>
	/// Summary description for UpdateCandidate.
	/// </summary>
	public class UpdateCandidate : BaseCompany
	{
        /// <summary>
        /// Session key that links the two requests: the submit handler works only on the record the
        /// first load stored under it.
        /// </summary>
        private const string CANDIDATE_OPEN_JOB = "CANDIDATE_OPEN_JOB";

		protected System.Web.UI.WebControls.Label lblCandidateName; 
		protected System.Web.UI.WebControls.Label lblStartDate; 
		protected System.Web.UI.WebControls.Label lblSalary; 
		protected System.Web.UI.WebControls.RadioButton radRetained; 
		protected System.Web.UI.WebControls.RadioButton radNotRetained; 
		protected System.Web.UI.WebControls.Button btnSubmit; 
		protected System.Web.UI.WebControls.Label lblJobPositionSid;
		protected System.Web.UI.WebControls.Label lblJobPositionName;

        private void Page_Load(object sender, System.EventArgs e)
        {
            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();

            try
            {
                if (!IsPostBack)
                {
                    Position position = new RetrieveCompanyInfo(Session).GetDashBoardPositionFromPositionSid(lingo);
                    if (null != position)
                    {
                        lblJobPositionSid.Text = position.Sid.ToString();
                        lblJobPositionName.Text = position.positionName;
                    }

                    //  Get the current candidate
                    int selectedIndex = -1;
                    selectedIndex = GetGridItemIndexFromQueryString();

                    // A negative index means no candidate was chosen, so the labels stay blank and
                    // nothing is stored.
                    if (selectedIndex >= 0)
                    {
                        ArrayList aryCandidate = null;

                        object aryShortListPositionCandidateInfo = null;

                        aryShortListPositionCandidateInfo = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem(
                            "DASHBOARD_SHORT_LIST", Session);
                
                        if (null != aryShortListPositionCandidateInfo)
                        {
                            aryCandidate = (ArrayList)aryShortListPositionCandidateInfo;
                        }
                
                        OpenJobDetails openJobDetails = null;

                        // An index past the end of the list leaves the labels blank and stores no
                        // new record.
                        if (aryCandidate.Count > selectedIndex)
                        {
                            openJobDetails = (OpenJobDetails)aryCandidate[selectedIndex];

                            if (null != openJobDetails)
                            {
                                // Label does not encode its Text, so the candidate name is
                                // HTML-encoded before display.
                                lblCandidateName.Text = HttpUtility.HtmlEncode(openJobDetails.CandidateFullName);
                                lblSalary.Text = openJobDetails.Salary.ToString();
                                // The "d" format gives the short date pattern of the current
                                // culture.
                                lblStartDate.Text = openJobDetails.StartDate.ToString("d");

                            }


                            BrilaBexCommonSession.BrilaBexSession.SetCompanyItem(
                                CANDIDATE_OPEN_JOB, Session, openJobDetails);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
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
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.ContentRegion body;
		protected com.brilabex.template.MasterPage MPContainer;

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			string lingo = GetGlobalResourceObject("Resources","Lingo").ToString();

			CompanyUsers companyUsers = null;
			
			ArrayList aryFoundPosition = null;
			ArrayList aryFoundPositionBenefits = null;
			Position position = null;
			string companyEmailAddress = string.Empty;
			int companySid = -1;

			try
			{
                OpenJobDetails openJobDetails = null;

				object companyOpenJobDetails = null;

                companyOpenJobDetails = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem(
                    CANDIDATE_OPEN_JOB, Session);
                
                if (null != companyOpenJobDetails)
                {
                    openJobDetails = (OpenJobDetails)companyOpenJobDetails;
                }

				if (null != openJobDetails)
				{
					// Retained path. The charge calculation and the email both need the company
					// user, the position and its first benefits row, so these are gathered first.
					if (radRetained.Checked == true)
					{
						PositionBenefits positionBenefits = null;

						companyUsers = (CompanyUsers)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem(
							Constants.CompanySessionConstants.COMPANY, Session);
						
						if (null != companyUsers)
						{
							companyEmailAddress = companyUsers.EmailAddress;
							companySid = companyUsers.CompanySid;
						}

						aryFoundPosition = BrilaBex.DBUtils.CompanyDBUtil.retrievePosition(
							openJobDetails.JobPositionSid, lingo);

						if (null != aryFoundPosition)
						{
							if (aryFoundPosition.Count > 0)
							{
								position = (Position)aryFoundPosition[0];
							}
						}

						// Only the first benefits row is used. positionBenefits stays null when
						// none are found.
						aryFoundPositionBenefits = BrilaBex.DBUtils.CompanyDBUtil.retrievePositionBenefits(
                            position.Sid,
                            this.GetGlobalResourceObject("Resources", "Lingo").ToString());
						
						if (null != aryFoundPositionBenefits)
						{
							if (aryFoundPositionBenefits.Count > 0)
							{
								positionBenefits = (PositionBenefits)aryFoundPositionBenefits[0];
							}
						}

						// IsRetained is stored as the integer value of TrueFalse.True.
						openJobDetails.IsRetained = (int)Constants.TrueFalse.True;
						openJobDetails.RetentionDate = DateTime.Now;

                        // The charge is computed before the update so the stored row carries it
                        // together with the retention date.
                        openJobDetails.RetentionCharge = CommonMath.returnRetentionCharge(position, positionBenefits, openJobDetails, companyEmailAddress, companySid);



                        BrilaBex.DBUtils.CompanyDBUtil.updateOpenJobDetails(openJobDetails);

						object aryConfig = null;
						// The address is left empty when the toAccountEmailAddress configuration
						// entry is missing.
						aryConfig = Global.Configuration["toAccountEmailAddress"];
						Configuration configuration = null;
						string adminToAccountEmailAddress = string.Empty;
						
						if (null != aryConfig)
						{
							configuration = (Configuration)aryConfig;
							adminToAccountEmailAddress = Convert.ToString(configuration.ConfigValue);
						}

						//  Get the e-mail templates

						MailMessages mailMessages = null;

						object aryMailMessages = null;

						aryMailMessages = Global.MailMessages["RetainCandidate"];
						
						if (null != aryMailMessages)
						{
							mailMessages = (MailMessages)aryMailMessages;
						}

						if (null != mailMessages)
						{
                            try
                            {
                                object companyConfigItem = null;

                                Configuration companyConfiguration = null;

                                // Each percentage stays -1 when its configuration entry is
                                // missing, and that -1 is passed on as is to the email builder. A
                                // non-numeric value makes Convert.ToInt32 throw, which the catch
                                // below handles.
                                int activationChargePercentage = -1;
                                int placementFeePercentage = -1;
                                int hireCandidateChargePercentage = -1;
                                int retainCandidateChargePercentage = -1;

                            
                                //  Activation charge for template
                                companyConfigItem = Global.Configuration["Activation charge percentage"];

                                if (null != companyConfigItem)
                                {
                                    companyConfiguration = (Configuration)companyConfigItem;
                                    activationChargePercentage = Convert.ToInt32(companyConfiguration.ConfigValue);
                                }

                                companyConfigItem = null;
                                companyConfigItem = Global.Configuration["Placement percentage"];

                                if (null != companyConfigItem)
                                {
                                    companyConfiguration = (Configuration)companyConfigItem;
                                    placementFeePercentage = Convert.ToInt32(companyConfiguration.ConfigValue);
                                }

                                companyConfigItem = null;
                                companyConfigItem = Global.Configuration["Hire candidate percentage"];

                                if (null != companyConfigItem)
                                {
                                    companyConfiguration = (Configuration)companyConfigItem;
                                    hireCandidateChargePercentage = Convert.ToInt32(companyConfiguration.ConfigValue);
                                }

                                companyConfigItem = null;
                                companyConfigItem = Global.Configuration["Retain candidate percentage"];

                                if (null != companyConfigItem)
                                {
                                    companyConfiguration = (Configuration)companyConfigItem;
                                    retainCandidateChargePercentage = Convert.ToInt32(companyConfiguration.ConfigValue);
                                }

						
                                string retentionMessage = string.Empty;
								
                                retentionMessage = GeneralUtil.CreateRetainedCandidateEmail(mailMessages.MailMessage,
									position, positionBenefits, openJobDetails, companyEmailAddress,
									companySid, activationChargePercentage, placementFeePercentage, hireCandidateChargePercentage,
									retainCandidateChargePercentage);

								string subject = string.Empty;

								subject = GeneralUtil.CreateSubjectString(
									mailMessages.MailSubject, position);
                            }
                            catch
                            {
                                Response.Redirect("~/UI/Company/OpenJob/ActivatedShortList.aspx", false);
                                return;
                            }
						}


					}
					else if (radNotRetained.Checked == true)
					{
						// Not Retained path: the same query-string index is forwarded so the
						// reason page can find the candidate. A negative index falls through to
						// the short-list redirect.
						int selectedIndex = -1;
						selectedIndex = GetGridItemIndexFromQueryString();

						if (selectedIndex >= 0)
						{
							Response.Redirect(
								String.Format("{0}?itemIndex={1}", "~/UI/Company/OpenJob/NotRetentionReason.aspx",
								selectedIndex.ToString()), false);
							return;
						}

					}
				}

				// Reached when neither option is checked, when no record is in session, or after
				// the Retained path completes.
				Response.Redirect("~/UI/Company/OpenJob/ActivatedShortList.aspx", false);
			}
			catch (Exception ex)
			{
				// Errors are passed to ErrorHandler and no redirect follows, so the page is
				// rendered again.
				ErrorHandler.HandleError(ex);
				return;
			}
		}
	}
}
