/*
 * Holds fixed values for the candidate side of the application: app-relative page paths, a few key
 * strings, mail-type names and two publish flags. The paths begin with ~/, so they are resolved
 * against the application root when passed to ResolveUrl or a redirect. There is no behaviour
 * here. Every member is a const, and C# copies const values into the code that uses them, so a
 * change only reaches assemblies that are rebuilt against this class.
 */
namespace BrilaBex.CommonClasses
{
    /// <summary>
    /// All constants/Application settings for Candidate Front end
    /// formats
    /// </summary>
    public class CandidateConstants
    {
        //brilabex urls
        public const string CandidateHomePage = "~/UI/candidate/CandidateHome.aspx";
        public const string CandidateRegistration = "~/UI/candidate/CandidateRegistration.aspx";
        public const string CandidateResumeUpload = "~/UI/candidate/CandidateResumeUpload.aspx";
        public const string CandidateWelComePage = "~/UI/candidate/CandidateWelComepage.aspx";
        public const string CandidateThanksPage = "~/UI/candidate/CandidateThanksForm.aspx";
        public const string CandidateLoginPage = "~/UI/candidate/CandidateLoginForm.aspx";
        public const string CandidateInvitation = "~/UI/Candidate/CandidateInvitation.aspx";
        public const string CandidateIntro = "~/UI/Candidate/CandidateIntro.aspx";
        
        //Resume builder ResumePages
        public const string Qualifications = "~/UI/candidate/resumebuilder/personaldetails/Qualifications.aspx";        
        public const string PersonalInfo = "~/UI/candidate/resumebuilder/personaldetails/PersonalInfo.aspx";
        public const string CompensationAndBenefits = "~/UI/candidate/resumebuilder/personaldetails/CompensationAndBenifits.aspx";
        public const string ProfExpSummary = "~/UI/candidate/resumebuilder/ProfessionalExperience/ExperienceSummary.aspx";
        public const string ProfExpTitle = "~/UI/candidate/resumebuilder/ProfessionalExperience/ExperienceTitle.aspx";
        public const string ProfExpDetails = "~/UI/candidate/resumebuilder/ProfessionalExperience/ProfessionalExperienceDetails.aspx";
        public const string References = "~/UI/candidate/resumebuilder/ProfessionalExperience/References.aspx";
        public const string Responsibilities = "~/UI/candidate/resumebuilder/ProfessionalExperience/Responsibilites.aspx";
        public const string ResponsibilitiesSummary = "~/UI/candidate/resumebuilder/ProfessionalExperience/ResponsibilitesSummary.aspx";
        public const string WinningAttributeSummary = "~/UI/candidate/resumebuilder/ProfessionalExperience/WinningAttributesSummary.aspx";
        /// <summary>
        /// Points at the same ExperienceTitle page as ProfExpTitle but carries the query value
        /// SubIx=0, so the two constants are not equal as strings and cannot be swapped in
        /// comparisons.
        /// </summary>
        public const string EmployerHistory = "~/UI/Candidate/ResumeBuilder/ProfessionalExperience/ExperienceTitle.aspx?SubIx=0";
        public const string CandidateSummary = "~/UI/candidate/resumebuilder/SelfProfiling/CandidateSummary.aspx";
        public const string CharacterAttributes = "~/UI/candidate/resumebuilder/SelfProfiling/CharacterAttributes.aspx";
        public const string CVWriterPage = "~/UI/candidate/PurchaseCVWriter.aspx";
        public const string OtherCertification = "~/UI/candidate/resumebuilder/SelfProfiling/OtherCertification.aspx";
        public const string OtherCertificationDetails = "~/UI/candidate/resumebuilder/SelfProfiling/OtherCertificationsDetails.aspx";
        public const string ProfessionalAchievements = "~/UI/candidate/resumebuilder/SelfProfiling/ProfessionalAchievement.aspx";
        public const string CreateResume = "~/UI/candidate/ResumeBuilder/CreateResume.aspx";
        public const string QualificationQuestionnaire = "~/UI/candidate/QualificationQuestionnaire.aspx";
        public const string PublishResume = "~/UI/candidate/resumebuilder/SelfProfiling/PublishResume.aspx";
        public const string CoverLetter = "~/UI/candidate/resumebuilder/SelfProfiling/CoverLetter.aspx";
        public const string ThankYou = "~/UI/candidate/resumebuilder/SelfProfiling/ThankYou.aspx";
        public const string UploadResume = "~/UI/candidate/ManageUploadedResume.aspx";
        public const string SummarizeExperience = "~/UI/candidate/CandidateRegistrationSummarizeExperience.aspx";
        /// <summary>
        /// The constant's name and the page differ: PollScoreStatus routes to ProcessBar.aspx.
        /// </summary>
        public const string PollScoreStatus = "~/UI/candidate/ProcessBar.aspx";
        public const string SummarizeExperienceUpdated = "~/UI/candidate/CandidateSummaryExperienceUpdated.aspx";
        public const string PrintCandidateResume = "~/UI/Candidate/Popups/PrintCandidateResume.aspx";
        public const string GenericPosition = "~/UI/Common/GenericPosition.aspx";
        
        /// <summary>
        /// The upper-case constants follow a second naming style. CANDIDATE_HOME names the same
        /// page as CandidateHomePage, with different letter casing in the path.
        /// </summary>
        public const string CANDIDATE_JOB_SEARCH = "~/UI/Candidate/SearchJob/CandidateJobSearchResults.aspx";
        public const string CANDIDATE_HOME = "~/UI/Candidate/CandidateHome.aspx";
        public const string CANDIDATE_APPLICATION_CONFIRMATION = "~/UI/Candidate/SearchJob/ApplicationConfirmation.aspx";
        public const string CANDIDATE_RTP_SELECTION = "~/UI/Candidate/RTPSelection.aspx";
        public const string CANDIDATE_DEFAULT_RTP_SELECTION = "~/UI/Candidate/DefaultRTPSelection.aspx";
        public const string DUPLICATE_LOGIN = "~/UI/Common/DuplicateLogin.aspx";
        /// <summary>
        /// A lookup key rather than a page path.
        /// </summary>
        public const string CONNECTIONSTRING_KEY = "ConnectionString";
        /// <summary>
        /// RESUME_PUBLISHED is a key string. PUBLISH_RESUME and DO_NOT_PUBLISH_RESUME give the
        /// numeric values 1 and 0 for the publish choice.
        /// </summary>
        public const string RESUME_PUBLISHED = "RESUME_PUBLISHED";
        public const int PUBLISH_RESUME = 1;
        public const int DO_NOT_PUBLISH_RESUME = 0;

        /// <summary>
        /// Mail types come in pairs: a base name, and the same name with a _zh_CN suffix for the
        /// Simplified Chinese culture. Code that picks a template by culture needs both members of
        /// a pair to exist.
        /// </summary>
        public const string MAIL_TYPE_NEW_REGISTRATION = "Welcome";
        public const string MAIL_TYPE_NEW_REGISTRATION_zh_CN = "Welcome_zh_CN";
        public const string MAIL_TYPE_CANDIDATE_PASSWORD_RECOVERY = "PasswordRecovery";
        public const string MAIL_TYPE_CANDIDATE_PASSWORD_RECOVERY_zh_CN = "PasswordRecovery_zh_CN";
        
        //octopus pages
        public const string OctopusMemberCredentials = "~/UI/candidate/octopus/OctopusMemberCredentials.aspx";

        public const string CandidateRewardsBalance = "~/UI/Candidate/Rewards/RewardsBalance.aspx";

        /// <summary>
        /// AfterPersonalInfoSave sits in the personaldetails folder beside PersonalInfo.
        /// AfterCoverLetter and AfterPublishResume sit in SelfProfiling beside CoverLetter and
        /// PublishResume.
        /// </summary>
        public const string AfterPersonalInfoSave = "~/UI/candidate/resumebuilder/personaldetails/AfterPersonalInfoSaved.aspx";
        public const string AfterCoverLetter = "~/UI/candidate/resumebuilder/SelfProfiling/AfterCoverLetter.aspx";

        public const string AfterPublishResume = "~/UI/candidate/resumebuilder/SelfProfiling/AfterPublishResume.aspx";

        /*University Based Resume Service*/
        public const string NO_RTP_CASE = "~/NoRTP.aspx";
    }
}
