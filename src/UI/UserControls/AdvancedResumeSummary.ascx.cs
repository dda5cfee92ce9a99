/*
 * Renders a candidate's resume-completion checklist as HTML table rows written straight to the
 * response. Page_Load first reads the reward-partner lookup and the CV-writer flag for the session
 * candidate, filling fields for border colour, point symbol and which status images to use.
 * GenerateAdvancedResumeCompetionTable must run after that, since it branches on isRTPExist. The
 * no-partner path loads the candidate's completion steps, turns each step title into a flag, then
 * writes one row per resume section with a link and a check or uncheck image. With the CV writer
 * off, rows from Qualifications on point to the purchase page and show one placeholder image.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using System.Configuration;
using System.Resources;
using Brilabex.Admin.Biz.Entity;

namespace UI.UserControls
{
	/// <summary>
	/// Per-request state is set in Page_Load and read by the table writers; the fields declared at
	/// the end of the class keep their initial values until Page_Load changes them.
	/// </summary>
	public class AdvancedResumeSummary : System.Web.UI.UserControl
	{
		#region PRIVATE FIELDS
		/// <summary>
		/// Image file names appended after the /en/UI/images/ prefix in status cells; checkImg and
		/// uncheckImg start as these and are replaced by CVWRITEIMG when the CV writer is off.
		/// </summary>
		private	const string	CHECKIMG  = "check.gif";
		private const string	UNCHECKIMG  = "uncheck.gif";
		private const string	RESUME_UPLOAD = "Resume";
		private const string	REGISTRATION = "Registration";
		/// <summary>
		/// Compared against step titles in the completion loop, alongside the inline literal
		/// titles.
		/// </summary>
		private	const string	REGISTRATION2 = "Registration Page 2";
		/// <summary>
		/// Hidden when the table is built on the no-partner path.
		/// </summary>
		protected System.Web.UI.WebControls.PlaceHolder plhBottomTxt;
		#endregion
		#region PUBLIC PROPERTIES

		/// <summary>
		/// Written out by GetTotal after the point symbol.
		/// </summary>
		private int totalRewardsEarned = 0;
        /// <summary>
        /// Taken from the AdvancedResumeCompletionStepProfExpSid of the Employment History 1 and 2
        /// step rows; 0 means no such row was seen and selects the AddNew=1 link instead of ExpSid.
        /// </summary>
        private int employmentHistory1ProfExpSid = 0;
        private int employmentHistory2ProfExpSid = 0;
		#endregion

		#region	EVENT HANDLERS
		/// <summary>
		/// Sets the reward-partner fields, the CV-writer flag and the image choices that the table
		/// writers read later in the request.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
            // setting border color of the the cell of the parent div
			ArrayList arrCandidateRTP = CandidateDBUtil.GetCandidateRTPInfo(0,"NoRTP");
            //check whether session candidate exists
			object objUserLogined = Session["CandidateLogined"];
			// Stays 0 when no candidate is in session; otherwise the value's string form is
			// parsed, so a non-numeric value throws here.
			int candidateSid = 0;
			if(objUserLogined!= null)
			{
				candidateSid =Convert.ToInt32(objUserLogined.ToString());
			
			}

			// With the CV writer not enabled, both status images become square.jpg, so rows using
			// checkImg and uncheckImg look the same whether complete or not, and display changes
			// from "none" to empty.
			bool cvwrite_enabled = CandidateDBUtil.CVWriteEnabled(candidateSid);
			if(!cvwrite_enabled)
			{
				checkImg = CVWRITEIMG;
				uncheckImg = CVWRITEIMG;
				display = "";
			}

			// Read by the no-partner table writer to choose links and cell wrappers; its initial
			// true applies if the table is built before this line runs.
			cvwriteDisabled = !(cvwrite_enabled);



            // A non-empty result marks a reward partner: its primary colour, point symbol and name
            // keyword are kept. Otherwise the border falls back to red and the symbol stays empty.
            if (arrCandidateRTP.Count > 0)
            {
                isRTPExist = true;
				RewardPartner rtp = (RewardPartner) arrCandidateRTP[0];
                sBorderColor = rtp.PrimaryColor;
				candidateRTPSymbol = rtp.PointSymbol;
                rtpNameKeyWord = GeneralUtil.GetRTPNameKeyWord(rtp.Sid);
            }
            else
            {
                isRTPExist = false;
                sBorderColor = "#FF0000";
            }
		}
		#endregion
		#region Web Form Designer generated code
		/// <summary>
		/// Attaches Page_Load to Load before the base class raises Init.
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region PUBLIC MEMBER FUNCTIONS
        //Generates the Completion Table
		public void GenerateAdvancedResumeCompetionTable()
		{
            // Relies on Page_Load having already run; isRTPExist defaults to false, which selects
            // the no-partner table.
            if (isRTPExist)
                GenerateAdvancedResumeCompetionTableWithRTP();
            
            else
            {
                GenerateAdvancedResumeCompetionTableWithoutRTP();
                // The bottom text placeholder stays visible only when a reward partner exists.
                plhBottomTxt.Visible = false;
            }    
		}
   //Generates the Completion of the Table with RTP
        public void GenerateAdvancedResumeCompetionTableWithRTP()
        {
            return;
           
        }
        //Generates the Completion of the Table and the Links
        public void GenerateAdvancedResumeCompetionTableWithoutRTP()
        {
		// checking cvwriter status
		string temp_link = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/PurchaseCVWriter.aspx"));
		// cv_tag and cv_tag2 open and close a status cell around an image name. When the CV writer
		// is disabled they wrap the image in a link to the relative PurchaseCVWriter.aspx, so a
		// row renders as <td ...><a href="PurchaseCVWriter.aspx"><img
		// src="/en/UI/images/square.jpg" ...></a></td>.
		string cv_tag = (cvwriteDisabled ? "<td align=\"center\" style=\"border-bottom:#bbbbbb 1px solid\"><a href=\"PurchaseCVWriter.aspx\"><img src=\"/en/UI/images/" : "<td align=\"center\" style=\"border-bottom:#bbbbbb 1px solid\"><img src=\"/en/UI/images/");
		string cv_tag2 = (cvwriteDisabled ? "\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></a></td>" : "\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td>");            
                     
            // Reassigned before each row is written, holding that row's link target.
            string actualLink = "";

			// One flag per checklist step; each starts false and becomes true only when its title
			// appears in the status list.
			bool regComplete = false, perInfoComplete = false, cvComplete = false, publishComplete = false,
					qualComplete = false, empHist1Complete = false, empHist2Complete = false, achieveComplete = false,
					respComplete = false, winComplete = false, attComplete = false, compensateComplete = false,
					refComplete = false, reg2Complete = false, compInfo1Complete = false, compInfo2Complete = false,
					compDetails1Complete = false, compDetails2Complete = false, resumeComplete = false;

			// The candidate id here comes from RetrieveCandidateInfo over the session, not from
			// the parsing done in Page_Load.
			BrilaBex.CommonClasses.RetrieveCandidateInfo retrieveInfo = new BrilaBex.CommonClasses.RetrieveCandidateInfo(this.Session);
			int candidateSid = retrieveInfo.RetrieveCandidateSid();
			Brilabex.Admin.Biz.Entity.CandidateBizEntity candidateStatus = new CandidateBizEntity();

            // Each element is a CandidateBizEntity carrying a step title, a completion status and
            // an experience id; an empty list leaves every flag false.
            ArrayList arrCandStatus = AdvancedResumeCompletionDBUtil.SelectAdvancedResumeCompletionStatusInfo(candidateSid, "reward");

            // Header row pairing the localized section and status labels, separated by four
            // non-breaking spaces.
            Response.Write("<tr><td bgcolor=\"#cccccc\" class=\"big_text\" colspan=\"2\"><b>");
            Response.Write(GetLocalResourceObject("resumeSection.Text").ToString() + "&nbsp; &nbsp; &nbsp; &nbsp;" + GetLocalResourceObject("status.Text").ToString());
            Response.Write("</b></td></tr>"); 

			//	Get the status for the elements in the profile
            for (int i=0; i < arrCandStatus.Count ; i++)
			{
				// The cast throws InvalidCastException if the list holds any other type.
				candidateStatus = (CandidateBizEntity)arrCandStatus[i];

				// Titles match by exact, case-sensitive equality, and an unknown title sets
				// nothing. Most steps count as done just by being present; only the Company
				// Information and Company Details steps also need AdvancedResumeCompletionStatus
				// to be true.
				if(candidateStatus.AdvancedResumeCompletionStepTitle == "Character Attributes")
				{
					actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/SelfProfiling/CharacterAttributes.aspx"));
					attComplete = true;
				}
				else if(candidateStatus.AdvancedResumeCompletionStepTitle == "Responsibility Summary")
				{
					actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/ProfessionalExperience/ResponsibilitesSummary.aspx"));
					respComplete = true;
				}
				else if(candidateStatus.AdvancedResumeCompletionStepTitle == "Achievement Summary")
				{
					actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/SelfProfiling/ProfessionalAchievement.aspx"));
					achieveComplete = true;
				}
				else if(candidateStatus.AdvancedResumeCompletionStepTitle == "Winning Attribute Summary")
				{
					actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/ProfessionalExperience/WinningAttributesSummary.aspx"));
					winComplete = true;
				}
				else if(candidateStatus.AdvancedResumeCompletionStepTitle == "Company Information 1" && candidateStatus.AdvancedResumeCompletionStatus == true)
				{
					compInfo1Complete = true;
				}
				else if(candidateStatus.AdvancedResumeCompletionStepTitle == "Company Information 2" && candidateStatus.AdvancedResumeCompletionStatus == true)
				{
					compInfo2Complete = true;
				}
				else if(candidateStatus.AdvancedResumeCompletionStepTitle == "Company Details 1" &&	candidateStatus.AdvancedResumeCompletionStatus == true)
				{
					compDetails1Complete = true;
				}
				else if(candidateStatus.AdvancedResumeCompletionStepTitle == "Company Details 2" &&	candidateStatus.AdvancedResumeCompletionStatus == true)
				{
					compDetails2Complete = true;
				}
				else if(candidateStatus.AdvancedResumeCompletionStepTitle == "Employment History 1")
				{
					// Presence alone sets this flag; the experience id is kept for building the
					// edit or summary link later.
					empHist1Complete = true;
                    employmentHistory1ProfExpSid = candidateStatus.AdvancedResumeCompletionStepProfExpSid;
				}
				else if(candidateStatus.AdvancedResumeCompletionStepTitle == "Employment History 2")
				{
					empHist2Complete = true;
                    employmentHistory2ProfExpSid = candidateStatus.AdvancedResumeCompletionStepProfExpSid;
				}
				else if(candidateStatus.AdvancedResumeCompletionStepTitle == "Compensation & Benefits")
				{
					actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/personaldetails/CompensationAndBenifits.aspx"));
					compensateComplete = true;
				}
				else if(candidateStatus.AdvancedResumeCompletionStepTitle == "References")
				{
					actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/ProfessionalExperience/References.aspx"));
					refComplete = true;
				}
				else if(candidateStatus.AdvancedResumeCompletionStepTitle == "Qualifications")
				{
					actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/personaldetails/Qualifications.aspx"));
					qualComplete = true;
				}
				else if(candidateStatus.AdvancedResumeCompletionStepTitle == "Personal Information")
				{
					actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/personaldetails/PersonalInfo.aspx"));
					perInfoComplete = true;
				}
				else if(candidateStatus.AdvancedResumeCompletionStepTitle == "Cover Letter")
				{
					actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/SelfProfiling/CoverLetter.aspx"));
					cvComplete = true;
				}
				else if(candidateStatus.AdvancedResumeCompletionStepTitle == "Upload Resume")
				{
					actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/ManageUploadedResume.aspx"));
					resumeComplete = true;
				}
				else if(candidateStatus.AdvancedResumeCompletionStepTitle == "Submit Status")
				{
					actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/SelfProfiling/PublishResume.aspx"));
					publishComplete = true;
				}
				else if(candidateStatus.AdvancedResumeCompletionStepTitle == "Registration Page 1")
				{
					actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/CandidateResumeUpload.aspx"));
					regComplete = true;
				}
                    else if(candidateStatus.AdvancedResumeCompletionStepTitle == REGISTRATION2)
				{
     				actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/CandidateRegistrationSummarizeExperience.aspx"));
					reg2Complete = true;
				}
			}
			//Generate Resume Section in the Profile

			Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\" style=\"border-bottom:#bbbbbb 1px solid\">");
            Response.Write(GetLocalResourceObject("registration.Text").ToString());
			Response.Write("</td>");
			// The registration row always shows CHECKIMG, the constant rather than checkImg, so it
			// ignores both the loop flags and the CV-writer image swap.
			Response.Write("<td align=\"center\" style=\"border-bottom:#bbbbbb 1px solid\"><img src=\"/en/UI/images/");
			Response.Write(CHECKIMG);
			Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td>");

			// The resume row links to ManageUploadedResume.aspx and is likewise always checked
			// with CHECKIMG.
			actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/ManageUploadedResume.aspx"));
			Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\" style=\"border-bottom:#bbbbbb 1px solid\"><a href=\"");
			Response.Write(actualLink);
			Response.Write("\" class=body_text>");
            Response.Write(GetLocalResourceObject("resume.Text").ToString());
			Response.Write("</a></td>");
			Response.Write("<td align=\"center\" style=\"border-bottom:#bbbbbb 1px solid\"><img src=\"/en/UI/images/");
			Response.Write(CHECKIMG);
			Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td>");

			// Personal info, cover letter and submit status rows use the fixed constants, so they
			// show a real check or uncheck even when the CV writer is off.
			actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/personaldetails/PersonalInfo.aspx"));
			Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\" style=\"border-bottom:#bbbbbb 1px solid\"><a href=\"");
			Response.Write(actualLink);
			Response.Write("\" class=body_text>");
            Response.Write(GetLocalResourceObject("persionalInfo.Text").ToString());
			Response.Write("</a></td>");
			Response.Write("<td align=\"center\" style=\"border-bottom:#bbbbbb 1px solid\"><img src=\"/en/UI/images/");
			Response.Write(perInfoComplete == true ? CHECKIMG : UNCHECKIMG);
			Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td>");

			actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/SelfProfiling/CoverLetter.aspx"));
			Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\" style=\"border-bottom:#bbbbbb 1px solid\"><a href=\"");
			Response.Write(actualLink);
			Response.Write("\" class=body_text>");
            Response.Write(GetLocalResourceObject("coverLetter.Text").ToString());
			Response.Write("</a></td>");
			Response.Write("<td align=\"center\" style=\"border-bottom:#bbbbbb 1px solid\"><img src=\"/en/UI/images/");
			Response.Write(cvComplete == true ? CHECKIMG : UNCHECKIMG);
			Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td>");

			actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/SelfProfiling/PublishResume.aspx"));
			Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\" style=\"border-bottom:#bbbbbb 1px solid\"><a href=\"");
			Response.Write(actualLink);
			Response.Write("\" class=body_text>");
            Response.Write(GetLocalResourceObject("submitStatus.Text").ToString());
			Response.Write("</a></td>");
			Response.Write("<td align=\"center\" style=\"border-bottom:#bbbbbb 1px solid\"><img src=\"/en/UI/images/");
			Response.Write(publishComplete == true ? CHECKIMG : UNCHECKIMG);
			Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td>");

			// From here on, rows link to the purchase page when cvwriteDisabled and put the
			// swappable checkImg or uncheckImg inside cv_tag and cv_tag2.
			actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/personaldetails/Qualifications.aspx"));
			Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\" style=\"border-bottom:#bbbbbb 1px solid\"><a href=\"");
			Response.Write( cvwriteDisabled ? temp_link : actualLink);
			Response.Write("\" class=body_text>");
            Response.Write(GetLocalResourceObject("qualifications.Text").ToString());
			Response.Write("</a></td>");
			Response.Write(cv_tag);
			Response.Write(qualComplete == true ? checkImg : uncheckImg  );
			Response.Write(cv_tag2);

            // An employment history counts as complete only when its own step, its Company
            // Information step and its Company Details step were all seen with the required
            // status. Example: Employment History 1 and Company Information 1 (status true)
            // present but no Company Details 1 gives false.
            if ((empHist1Complete == true && compInfo1Complete != false) && compDetails1Complete == true)
                empHist1Complete = true;
            else
                empHist1Complete = false;

            if ((empHist2Complete == true && compInfo2Complete != false) && compDetails2Complete == true)
                empHist2Complete = true;
            else
                empHist2Complete = false;

			// An incomplete history links to ExperienceTitle.aspx: with a captured id, e.g. 17,
			// the query is ?ExpSid=17; with 0 it is ?AddNew=1.
			if(empHist1Complete == false)
			{
                if (employmentHistory1ProfExpSid != 0)
                    actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"], "", ResolveUrl("~/UI/candidate/resumebuilder/ProfessionalExperience/ExperienceTitle.aspx"), "?ExpSid=", employmentHistory1ProfExpSid);
                else
                    actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"], "", ResolveUrl("~/UI/candidate/resumebuilder/ProfessionalExperience/ExperienceTitle.aspx"), "?AddNew=1");
				Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\" style=\"border-bottom:#bbbbbb 1px solid\"><a href=\"");
				Response.Write( cvwriteDisabled ? temp_link : actualLink);
				Response.Write("\" class=body_text>");
                Response.Write(GetLocalResourceObject("employmentHist1.Text").ToString());
				Response.Write("</a></td>");
				Response.Write(cv_tag);
				Response.Write(uncheckImg);
				Response.Write(cv_tag2);
			}
			else
			{
				// A complete history links to ExperienceSummary.aspx for its captured id and shows
				// checkImg.
				actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/ProfessionalExperience/ExperienceSummary.aspx"),"?ExpSid=",employmentHistory1ProfExpSid);
				Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\" style=\"border-bottom:#bbbbbb 1px solid\"><a href=\"");
				Response.Write(cvwriteDisabled ? temp_link : actualLink);
				Response.Write("\" class=body_text>");
                Response.Write(GetLocalResourceObject("employmentHist1.Text").ToString());
				Response.Write("</a></td>");
				Response.Write(cv_tag);
				Response.Write(checkImg);
				Response.Write(cv_tag2);
			}
			// Same choice for the second history, using employmentHistory2ProfExpSid.
			if(empHist2Complete == false)
			{
                if (employmentHistory2ProfExpSid != 0)
                    actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"], "", ResolveUrl("~/UI/candidate/resumebuilder/ProfessionalExperience/ExperienceTitle.aspx"), "?ExpSid=", employmentHistory2ProfExpSid);
                else
                    actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"], "", ResolveUrl("~/UI/candidate/resumebuilder/ProfessionalExperience/ExperienceTitle.aspx"), "?AddNew=1");
				Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\" style=\"border-bottom:#bbbbbb 1px solid\"><a href=\"");
				Response.Write(cvwriteDisabled ? temp_link : actualLink);
				Response.Write("\" class=body_text>");
                Response.Write(GetLocalResourceObject("employmentHist2.Text").ToString());
				Response.Write("</a></td>");
				Response.Write(cv_tag);
				Response.Write(uncheckImg);
				Response.Write(cv_tag2);
			}
			else
			{
                actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"], "", ResolveUrl("~/UI/candidate/resumebuilder/ProfessionalExperience/ExperienceSummary.aspx"), "?ExpSid=", employmentHistory2ProfExpSid);
				Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\" style=\"border-bottom:#bbbbbb 1px solid\"><a href=\"");
				Response.Write(cvwriteDisabled ? temp_link : actualLink);
				Response.Write("\" class=body_text>");
                Response.Write(GetLocalResourceObject("employmentHist2.Text").ToString());
				Response.Write("</a></td>");
				Response.Write(cv_tag);
				Response.Write(checkImg);
				Response.Write(cv_tag2);
			}
        
			// Achievement, responsibility, winning attribute, character attribute, compensation
			// and reference rows below share one pattern: a fixed page link, the purchase link
			// when the CV writer is off, and checkImg or uncheckImg by their loop flag.
			actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/SelfProfiling/ProfessionalAchievement.aspx"));
			Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\" style=\"border-bottom:#bbbbbb 1px solid\"><a href=\"");
			Response.Write(cvwriteDisabled ? temp_link : actualLink);
			Response.Write("\" class=body_text>");
            Response.Write(GetLocalResourceObject("achievementSummary.Text").ToString());
			Response.Write("</a></td>");
			Response.Write(cv_tag);
			Response.Write(achieveComplete == true ? checkImg : uncheckImg);
			Response.Write(cv_tag2);

			actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/ProfessionalExperience/ResponsibilitesSummary.aspx"));
			Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\" style=\"border-bottom:#bbbbbb 1px solid\"><a href=\"");
			Response.Write(cvwriteDisabled ? temp_link : actualLink);
			Response.Write("\" class=body_text>");
            Response.Write(GetLocalResourceObject("responsibilitySummary.Text").ToString());
			Response.Write("</a></td>");
			Response.Write(cv_tag);
			Response.Write(respComplete == true ? checkImg : uncheckImg);
			Response.Write(cv_tag2);

			actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/ProfessionalExperience/WinningAttributesSummary.aspx"));
			Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\" style=\"border-bottom:#bbbbbb 1px solid\"><a href=\"");
			Response.Write(cvwriteDisabled ? temp_link : actualLink);
			Response.Write("\" class=body_text>");
            Response.Write(GetLocalResourceObject("winAttributeSummary.Text").ToString());
			Response.Write("</a></td>");
			Response.Write(cv_tag);
			Response.Write(winComplete == true ? checkImg : uncheckImg);
			Response.Write(cv_tag2);

			// attComplete is set by the Character Attributes title alone, with no status check.
			actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/SelfProfiling/CharacterAttributes.aspx"));
			Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\" style=\"border-bottom:#bbbbbb 1px solid\"><a href=\"");
			Response.Write(cvwriteDisabled ? temp_link : actualLink);
			Response.Write("\" class=body_text>");
            Response.Write(GetLocalResourceObject("characterAttribute.Text").ToString());
			Response.Write("</a></td>");
			Response.Write(cv_tag);
			Response.Write(attComplete == true ? checkImg : uncheckImg);
			Response.Write(cv_tag2);

			actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/personaldetails/CompensationAndBenifits.aspx"));
			Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\" style=\"border-bottom:#bbbbbb 1px solid\"><a href=\"");
			Response.Write(cvwriteDisabled ? temp_link : actualLink);
			Response.Write("\" class=body_text>");
            Response.Write(GetLocalResourceObject("compensation.Text").ToString());
			Response.Write("</a></td>");
			Response.Write(cv_tag);
			Response.Write(compensateComplete == true ? checkImg : uncheckImg);
			Response.Write(cv_tag2);

			// Last row of the table; the rows written here carry no closing row tag of their own.
			actualLink = string.Concat(System.Configuration.ConfigurationManager.AppSettings["SiteURL"],"",ResolveUrl("~/UI/candidate/resumebuilder/ProfessionalExperience/References.aspx"));
			Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\" style=\"border-bottom:#bbbbbb 1px solid\"><a href=\"");
			Response.Write(cvwriteDisabled ? temp_link : actualLink);
			Response.Write("\" class=body_text>");
            Response.Write(GetLocalResourceObject("references.Text").ToString());
			Response.Write("</a></td>");
			Response.Write(cv_tag);
			Response.Write(refComplete == true ? checkImg : uncheckImg);
			Response.Write(cv_tag2);		
        }

		/// <summary>
		/// Writes the partner's point symbol followed by the reward count; with no reward partner
		/// the symbol is empty, so only the number appears.
		/// </summary>
		public void GetTotal()
		{
			Response.Write(candidateRTPSymbol + totalRewardsEarned.ToString());
		}
		#endregion

		/// <summary>
		/// Holds the reward partner's primary colour, or "#FF0000" when there is none; it is empty
		/// until Page_Load runs.
		/// </summary>
		public string sBorderColor = string.Empty;
		private bool isRTPExist = false;
		private string candidateRTPSymbol = string.Empty;
        private string rtpNameKeyWord = string.Empty;
		/// <summary>
		/// Start as the real check and uncheck images and both become CVWRITEIMG when Page_Load
		/// finds the CV writer not enabled.
		/// </summary>
		private	string	checkImg = CHECKIMG; 
		private	string	uncheckImg = UNCHECKIMG; 
		private	string	CVWRITEIMG = "square.jpg";
		/// <summary>
		/// Starts true, so links point to the purchase page until Page_Load reads the real setting.
		/// </summary>
		private bool cvwriteDisabled = true;
		private bool purchased = false;
		/// <summary>
		/// Starts as "none" and is cleared to an empty string only when the CV writer is not
		/// enabled.
		/// </summary>
		protected string display = "none";
     }
}
