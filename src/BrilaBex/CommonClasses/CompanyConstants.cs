/*
 * Holds shared constants for the employer side of the program. These are app-relative page paths
 * used for navigation, the text values of job and invitation statuses, mail type and configuration
 * key names, mail and price setting key names, and enums that describe a company. Every member is
 * a compile-time const or a nested enum, so each value is copied into calling assemblies at build
 * time, and a change here needs those callers rebuilt. No state is held and no methods are
 * declared.
 */
namespace BrilaBex.CommonClasses
{
	using System;

	/// <summary>
	/// Summary description for CompanyConstants.
	/// </summary>
	public class CompanyConstants
	{
		//Company Role
		public const string	CompanyLogin = "~/UI/Company/EmployersLogin.aspx";
		/// <summary>
		/// Paths start with ~, the ASP.NET application-root marker, so they must pass through a
		/// call that resolves it, such as Response.Redirect or ResolveUrl; they cannot be used as
		/// raw browser links.
		/// </summary>
		public const string	CompanyHome = "~/UI/Company/CompanyHome.aspx";
		public const string	CompanyHomeAccepted = "~/UI/Company/ManageCompany.aspx";
		public const string	CompanyHomeRejected = "~/UI/Company/EditCompanyUser2.aspx";
		public const string	CompanyEditPage = "~/UI/Company/EditCompanyUser.aspx";
		public const string	CompanyHomeConfrimed = "~/UI/Company/Purchase.aspx";
		public const string	CompanyHomeUpdated = "~/UI/Company/UpdateFinish.aspx";
		/// <summary>
		/// Some names share a target. CompanyUnAccepted and CompanyHomeAccepted both go to
		/// ManageCompany.aspx, CompanyHomeRejected and CompanyUpdate both go to
		/// EditCompanyUser2.aspx, and CompanyEditPage and CompanyHomeTemplate both go to
		/// EditCompanyUser.aspx. Editing one path leaves its twin unchanged.
		/// </summary>
		public const string	CompanyUnAccepted = "~/UI/Company/ManageCompany.aspx";
		public const string	CompanyHomeUpdated2 = "~/UI/Company/UpdateFinish2.aspx";
		public const string	CompanyUpdate = "~/UI/Company/EditCompanyUser2.aspx";
		public const string	CompanyHomeRegistered = "~/UI/Company/RegisterFinish.aspx";
		public const string	CompanyHomeTemplate = "~/UI/Company/EditCompanyUser.aspx";

		/// <summary>
		/// COMPANYTITLE, CompanyPositionTitle and CompanyPositionsSearch all resolve to
		/// CompanyPositionTitle.aspx, while CompanyPositions below goes to the _B page.
		/// </summary>
		public const string	COMPANYTITLE = "~/UI/Company/NewJob/CompanyPositionTitle.aspx";
		public const string	CompanyPersonalCharacters = "~/UI/Company/NewJob/PersonalCharacters.aspx";
		public const string	CompanyPositionTitle = "~/UI/Company/NewJob/CompanyPositionTitle.aspx";
		 //This is done in order to manage the backward compatability.
		public const string	CompanyPositions = "~/UI/Company/NewJob/CompanyPositionTitle_B.aspx";
		public const string	CompanyPositionsSearch = "~/UI/Company/NewJob/CompanyPositionTitle.aspx";
		public const string	CompanyProfessionalExp = "~/UI/Company/NewJob/CompanyProfessionalExp.aspx";
		public const string	CompanyQualifications = "~/UI/Company/NewJob/CompanyQualifications.aspx";
		public const string	ProgressionProspects = "~/UI/Company/NewJob/ProgressionProspects.aspx";
		public const string	CompanySummary = "~/UI/Company/NewJob/CompanySummary.aspx";
		public const string	CompanyCompensation = "~/UI/Company/Newjob/Compensation.aspx";
        /// <summary>
        /// This page is in the OpenJob folder, although it is listed among the NewJob wizard pages.
        /// </summary>
        public const string KeySelectionCriteriaConfirmation = "~/UI/Company/OpenJob/KeySelectionCriteriaConfirmation.aspx";
        public const string CompanyAttributes = "~/UI/Company/NewJob/OrganizationalAttributes.aspx";
        public const string CompanyJobObjectives = "~/UI/Company/NewJob/JobObjectives.aspx";
        public const string	CompanyReportingStructure = "~/UI/Company/NewJob/ReportingStructure.aspx";
		public const string JobResponsibilities = "~/UI/Company/NewJob/JobResponsibilities.aspx";
		/// <summary>
		/// Same target as CompanyProfessionalExp.
		/// </summary>
		public const string ProfessionalExperience = "~/UI/Company/NewJob/CompanyProfessionalExp.aspx";

        public const string EditJobSpec = "~/UI/Company/NewJob/EditJobSpec.aspx";
        public const string ShortJobSpec = "~/UI/Company/NewJob/JobSpecification.aspx";
        public const string ShortJobSummary = "~/UI/Company/NewJob/SummarizeShortJobSpec.aspx";
		public const string SummarizeShortJobPopup = "~/UI/Company/NewJob/SummarizeShortJobPopup.aspx";
		public const string OpenPositions = "~/UI/Company/OpenJob/OpenPositions.aspx";
		public const string WinningAttributes = "~/UI/Company/NewJob/WinningAttributes.aspx";
		public const string PublishPosition = "~/UI/Company/NewJob/PublishPosition.aspx";
		public const string CandidateLongList = "~/UI/Company/OpenJob/CandidateLongList.aspx";
		public const string CandidateShortList = "~/UI/Company/OpenJob/CandidateShortList.aspx";
		public const string JobApplicants = "~/UI/Company/OpenJob/JobApplicants.aspx";
		public const string ShortListActivation = "~/UI/Company/OpenJob/ShortListActivation.aspx";
		public const string UpdateCandidate = "~/UI/Company/OpenJob/UpdateCandidate.aspx";
		public const string HireCandidate = "~/UI/Company/OpenJob/HireCandidate.aspx";
		public const string LongListThankYou = "~/UI/Company/OpenJob/LongListThankYou.aspx";
		public const string ActivatedShortList = "~/UI/Company/OpenJob/ActivatedShortList.aspx";
		public const string SearchCandidate = "~/UI/Company/OpenJob/SearchCandidate.aspx";
		public const string CloseShortList = "~/UI/Company/OpenJob/CloseShortList.aspx";
		public const string ConfirmLongList = "~/UI/Company/OpenJob/ConfirmLongList.aspx";
		public const string DummyClose = "~/UI/Company/OpenJob/DummyClose.aspx";
		public const string NotRetentionReason = "~/UI/Company/OpenJob/NotRetentionReason.aspx";
		public const string CloseJob = "~/UI/Company/OpenJob/CloseJob.aspx";
		public const string CloseJobThankYou = "~/UI/Company/OpenJob/CloseJobThankYou.aspx";
		public const string PrintResume = "~/UI/Company/Popups/PrintResume.aspx";
		

		public const string CompanyBuffer = "~/UI/Company/Buffer/JobSummary.aspx";
		public const string ShortListPopups = "~/UI/Company/Popups/PrintShortList.aspx";
		
		// "Not Posted" means that the job was not finished.
		public const string STATUS_PENDING = "Not Posted";

		/// <summary>
		/// Each status constant holds the text stored for a job, and several names differ from
		/// their text: STATUS_SELECTING is "Active" and STATUS_ACTIVATION is "Selecting". Compare
		/// against the constant, never against text guessed from its name.
		/// </summary>
		public const string STATUS_PUBLISHED = "Posted";

		public const string STATUS_SELECTING = "Active";

		public const string STATUS_ACTIVATION = "Selecting";

		public const string STATUS_ACTIVATED = "Shortlisting";

		public const string STATUS_CLOSE = "Closed";

		public const string STATUS_EMPTY = "";

		/// <summary>
		/// Invitation statuses share the text "Active" with STATUS_SELECTING, so a bare value does
		/// not tell a job status apart from an invitation status.
		/// </summary>
		public const string INVITATION_STATUS_ACTIVE = "Active";

		public const string INVITATION_STATUS_PENDING = "Pending";

		/// <summary>
		/// Localized counterpart of INVITATION_STATUS_PENDING for the zh-cn culture. A pending
		/// check that tests only the English text will not match this value.
		/// </summary>
		public const string INVITATION_STATUS_PENDING_zh_cn = "等待回复"; 

		public const string INVITATION_STATUS_DECLINED = "Declined";

		public const string INVITATION_STATUS_RETAINED = "Retained";

		public const string INVITATION_STATUS_HIRED = "Hired";


		/// <summary>
		/// Mail type names are plain lookup keys. Each _zh_CN variant is a separate key, so a mail
		/// type available in both languages appears as two distinct keys.
		/// </summary>
		public const string MAIL_TYPE_ACTIVATE_SHORT_LIST = "ActivateShortList";
		public const string MAIL_TYPE_HIRE_CANDIDATE = "HireCandidate";
		public const string MAIL_TYPE_RETAIN_CANDIDATE = "RetainCandidate";
		public const string MAIL_TYPE_INVITATION_MAIL = "Invitation Mail";
		public const string MAIL_TYPE_INVITATION_MAIL_zh_CN = "Invitation Mail_zh_CN";
		public const string MAIL_TYPE_NOTIFICATION_MAIL = "Notification Mail";
		public const string MAIL_TYPE_NOTIFICATION_MAIL_zh_CN = "Notification Mail_zh_CN";
		public const string MAIL_TYPE_CONFIRMATION_MAIL = "Confirmation Mail";
		public const string MAIL_TYPE_CONFIRMATION_MAIL_zh_CN = "Confirmation Mail_zh_CN";
		public const string MAIL_TYPE_WELCOME_MAIL = "Welcome";

		/// <summary>
		/// Key names for the charge and expiry settings; the percentages and the hour count
		/// themselves are not held here.
		/// </summary>
		public const string CONFIGURATION_ACTIVATION_CHARGE = "Activation charge percentage";
		public const string CONFIGURATION_PLACEMENT_CHARGE = "Placement percentage";
		public const string CONFIGURATION_HIRE_PLACEMENT_CHARGE = "Hire candidate percentage";
		public const string CONFIGURATION_RETAIN_CANDIDATE_PERCENTAGE = "Retain candidate percentage";
		public const string CONFIGURATION_EXPITY_HOURS = "Activation expiry hrs";

		public const string DUPLICATE_LOGIN = "~/UI/Common/DuplicateLogin.aspx";

		public const string MAIL_TYPE_REQUEST_CANDIDATE_APP = "Request Candidate Application Mail";

        public const string MAIL_TYPE_REQUEST_MEMBERSHIP_CRED = "Request Candidate Membership Credentials Mail";

		// Email Settings
		public const string SMTP_SERVER_NAME = "smtpServerName";
		 //EMAIL_USER_NAME + @ + EMAIL_DOMAIN_NAME
		public const string FROM_EMAIL_ADDRES = "fromEmailAddress";
		 //the name of the account of is administrator --> EMAIL_ADMIN 
		public const string TO_ACCOUNT_EMAIL_ADDRESS = "toAccountEmailAddress";
		/// <summary>
		/// These email settings hold only the names of the keys to read, not server names,
		/// addresses or credentials.
		/// </summary>
		public const string WEB_ADDRESS = "webAddress";
		public const string THANK_YOU = "~/UI/Company/ThankYou.aspx";
		public const string MAIL_TYPE_EMPLOYER_PASSWORD_RECOVERY="PasswordRecovery";
		public const string MAIL_TYPE_EMPLOYER_PASSWORD_RECOVERY_zh_CN="PasswordRecovery_zh_CN";
		public const string TO_OPEN_JOBS_EMAIL_ADDRESS = "toOpenJobsEmailAddress";
		public const string MAIL_TYPE_NEW_JOB_NOTICE="NewJobNotice";
		public const string SMTP_USER = "smtpUser";
		// smtpPassword
		public const string SMTP_PASSWORD = "smtpPassword";
		// showLogo
		public const string SHOW_LOGO = "showLogo";
		//starAvatorPrice
		public const string STAR_AVATOR_PRICE = "starAvatorPrice";
		//flashLogoPrice
		public const string FLASH_LOGO_PRICE = "flashLogoPrice";
		//boldStypePrice
		public const string BOLD_STYLE_PRICE = "boldStypePrice";
		//colorPrice
		public const string COLOR_PRICE = "colorPrice";
		//basePrice
		public const string BASE_PRICE = "basePrice";

		/// <summary>
		/// Company size codes run from the largest band at 1 to the smallest at 5; for example, a
		/// company of 200 people is Employees100_500 = 3.
		/// </summary>
		public enum CompanySize
		{
			Greaterthan1000Employees = 1,
			Employees500_1000 = 2,
			Employees100_500 = 3,
			Employees50_100 = 4,
			Under50Employees = 5
		}

		/// <summary>
		/// Like every enum here, numbering starts at 1, so an unset field of this type holds 0,
		/// which matches no member.
		/// </summary>
		public enum IndustryType
		{
			Product = 1,
			Service = 2,
			ProductandService = 3
		}

		public enum MarketSector
		{
			Government = 1,
			Industrial = 2,
			Consumer = 3
		}

		public enum OperationCoverage
		{
			Multinational = 1,
			National = 2,
			Regional = 3
		}

		public enum OrganizationEnvironment
		{
			Complex = 1,
			Simple = 2
		}

		/// <summary>
		/// Values are explicit, so reordering the members does not renumber them, but changing a
		/// number changes what any stored integer maps to.
		/// </summary>
		public enum OrganizationStage
		{
			Startup = 1,
			Growth = 2,
			Ongoing = 3,
			Turnaround = 4
		}

		public enum OrganizationStyle
		{
			Stable = 1,
			Dynamic = 2
		}
	}
}
