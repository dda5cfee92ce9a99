namespace Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "8.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Resources", global::System.Reflection.Assembly.Load("App_GlobalResources"));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AchievementSummary {
            get {
                return ResourceManager.GetString("AchievementSummary", resourceCulture);
            }
        }
        
        internal static string ApplyNow {
            get {
                return ResourceManager.GetString("ApplyNow", resourceCulture);
            }
        }
        
        internal static string BrowserTitle {
            get {
                return ResourceManager.GetString("BrowserTitle", resourceCulture);
            }
        }
        
        internal static string CandidateFaq {
            get {
                return ResourceManager.GetString("CandidateFaq", resourceCulture);
            }
        }
        
        internal static string CharacterAttributes {
            get {
                return ResourceManager.GetString("CharacterAttributes", resourceCulture);
            }
        }
        
        internal static string Compensation {
            get {
                return ResourceManager.GetString("Compensation", resourceCulture);
            }
        }
        
        internal static string ContactEmail {
            get {
                return ResourceManager.GetString("ContactEmail", resourceCulture);
            }
        }
        
        internal static string Copyright {
            get {
                return ResourceManager.GetString("Copyright", resourceCulture);
            }
        }
        
        internal static string CoverLetter {
            get {
                return ResourceManager.GetString("CoverLetter", resourceCulture);
            }
        }
        
        internal static string cv {
            get {
                return ResourceManager.GetString("cv", resourceCulture);
            }
        }
        
        internal static string cvwriter {
            get {
                return ResourceManager.GetString("cvwriter", resourceCulture);
            }
        }
        
        internal static string CVWriter0 {
            get {
                return ResourceManager.GetString("CVWriter0", resourceCulture);
            }
        }
        
        internal static string CVWriterImageURL {
            get {
                return ResourceManager.GetString("CVWriterImageURL", resourceCulture);
            }
        }
        
        internal static string defaultAll {
            get {
                return ResourceManager.GetString("defaultAll", resourceCulture);
            }
        }
        
        internal static string EmploymentHistory {
            get {
                return ResourceManager.GetString("EmploymentHistory", resourceCulture);
            }
        }
        
        internal static string fair {
            get {
                return ResourceManager.GetString("fair", resourceCulture);
            }
        }
        
        internal static string good {
            get {
                return ResourceManager.GetString("good", resourceCulture);
            }
        }
        
        internal static string helpImage {
            get {
                return ResourceManager.GetString("helpImage", resourceCulture);
            }
        }
        
        internal static string invalidEmail {
            get {
                return ResourceManager.GetString("invalidEmail", resourceCulture);
            }
        }
        
        internal static string JobApplicationHistory {
            get {
                return ResourceManager.GetString("JobApplicationHistory", resourceCulture);
            }
        }
        
        internal static string jobInvitationStatusActive {
            get {
                return ResourceManager.GetString("jobInvitationStatusActive", resourceCulture);
            }
        }
        
        internal static string jobInvitationStatusDeclined {
            get {
                return ResourceManager.GetString("jobInvitationStatusDeclined", resourceCulture);
            }
        }
        
        internal static string jobInvitationStatusHired {
            get {
                return ResourceManager.GetString("jobInvitationStatusHired", resourceCulture);
            }
        }
        
        internal static string jobInvitationStatusPending {
            get {
                return ResourceManager.GetString("jobInvitationStatusPending", resourceCulture);
            }
        }
        
        internal static string jobInvitationStatusRetained {
            get {
                return ResourceManager.GetString("jobInvitationStatusRetained", resourceCulture);
            }
        }
        
        internal static string jobStatusActive {
            get {
                return ResourceManager.GetString("jobStatusActive", resourceCulture);
            }
        }
        
        internal static string jobStatusClosed {
            get {
                return ResourceManager.GetString("jobStatusClosed", resourceCulture);
            }
        }
        
        internal static string jobStatusNotPosted {
            get {
                return ResourceManager.GetString("jobStatusNotPosted", resourceCulture);
            }
        }
        
        internal static string jobStatusPosted {
            get {
                return ResourceManager.GetString("jobStatusPosted", resourceCulture);
            }
        }
        
        internal static string jobStatusSelecting {
            get {
                return ResourceManager.GetString("jobStatusSelecting", resourceCulture);
            }
        }
        
        internal static string jobStatusShortlisting {
            get {
                return ResourceManager.GetString("jobStatusShortlisting", resourceCulture);
            }
        }
        
        internal static string languageDailect {
            get {
                return ResourceManager.GetString("languageDailect", resourceCulture);
            }
        }
        
        internal static string Lingo {
            get {
                return ResourceManager.GetString("Lingo", resourceCulture);
            }
        }
        
        internal static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        
        internal static string LoginAs {
            get {
                return ResourceManager.GetString("LoginAs", resourceCulture);
            }
        }
        
        internal static string loginImageUrl {
            get {
                return ResourceManager.GetString("loginImageUrl", resourceCulture);
            }
        }
        
        internal static string Logout {
            get {
                return ResourceManager.GetString("Logout", resourceCulture);
            }
        }
        
        internal static string MyAccount {
            get {
                return ResourceManager.GetString("MyAccount", resourceCulture);
            }
        }
        
        internal static string MyHomePage {
            get {
                return ResourceManager.GetString("MyHomePage", resourceCulture);
            }
        }
        
        internal static string na {
            get {
                return ResourceManager.GetString("na", resourceCulture);
            }
        }
        
        internal static string Pending {
            get {
                return ResourceManager.GetString("Pending", resourceCulture);
            }
        }
        
        internal static string PersonalInformation {
            get {
                return ResourceManager.GetString("PersonalInformation", resourceCulture);
            }
        }
        
        internal static string PhoneNumber {
            get {
                return ResourceManager.GetString("PhoneNumber", resourceCulture);
            }
        }
        
        internal static string PressEmail {
            get {
                return ResourceManager.GetString("PressEmail", resourceCulture);
            }
        }
        
        internal static string ProfileSummary {
            get {
                return ResourceManager.GetString("ProfileSummary", resourceCulture);
            }
        }
        
        internal static string Qualifications {
            get {
                return ResourceManager.GetString("Qualifications", resourceCulture);
            }
        }
        
        internal static string References {
            get {
                return ResourceManager.GetString("References", resourceCulture);
            }
        }
        
        internal static string ResponsibilitySummary {
            get {
                return ResourceManager.GetString("ResponsibilitySummary", resourceCulture);
            }
        }
        
        internal static string Resume {
            get {
                return ResourceManager.GetString("Resume", resourceCulture);
            }
        }
        
        internal static string Rx2030 {
            get {
                return ResourceManager.GetString("Rx2030", resourceCulture);
            }
        }
        
        internal static string SalesEmail {
            get {
                return ResourceManager.GetString("SalesEmail", resourceCulture);
            }
        }
        
        internal static string search {
            get {
                return ResourceManager.GetString("search", resourceCulture);
            }
        }
        
        internal static string SearchJobPool {
            get {
                return ResourceManager.GetString("SearchJobPool", resourceCulture);
            }
        }
        
        internal static string SearchJobs {
            get {
                return ResourceManager.GetString("SearchJobs", resourceCulture);
            }
        }
        
        internal static string select {
            get {
                return ResourceManager.GetString("select", resourceCulture);
            }
        }
        
        internal static string Site2030 {
            get {
                return ResourceManager.GetString("Site2030", resourceCulture);
            }
        }
        
        internal static string spokenCompetency {
            get {
                return ResourceManager.GetString("spokenCompetency", resourceCulture);
            }
        }
        
        internal static string statusActive {
            get {
                return ResourceManager.GetString("statusActive", resourceCulture);
            }
        }
        
        internal static string SubmitStatus {
            get {
                return ResourceManager.GetString("SubmitStatus", resourceCulture);
            }
        }
        
        internal static string SupportEmail {
            get {
                return ResourceManager.GetString("SupportEmail", resourceCulture);
            }
        }
        
        internal static string tabAddNew {
            get {
                return ResourceManager.GetString("tabAddNew", resourceCulture);
            }
        }
        
        internal static string TradeMark {
            get {
                return ResourceManager.GetString("TradeMark", resourceCulture);
            }
        }
        
        internal static string WinningAttributeSummary {
            get {
                return ResourceManager.GetString("WinningAttributeSummary", resourceCulture);
            }
        }
        
        internal static string writtenCompetency {
            get {
                return ResourceManager.GetString("writtenCompetency", resourceCulture);
            }
        }
    }
}
