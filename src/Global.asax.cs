/*
 * Runs the application's lifecycle hooks: it loads lookup tables from the database once at startup
 * into static Hashtables that every request then reads, and it handles each request's language,
 * browser check and login gate. Application_BeginRequest sets the thread culture from a lingo
 * query value or cookie and redirects unsupported browsers. Application_AcquireRequestState then
 * asks loginNeeded whether the page needs a login and, if so, sends the visitor to the matching
 * login page. Session_Start prunes old temporary folders and files, Session_End clears the login
 * markers, and Application_Error emails details of unhandled exceptions using SMTP settings from
 * the loaded configuration.
 */
using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Configuration;
using System.Collections;
using System.Globalization;
using System.Threading;
using System.Web.Security;
using BrilaBex.CommonClasses;

public class Global : System.Web.HttpApplication
{
	/// <summary>
	/// Configuration rows keyed by setting name; each value is cast to the Configuration entity and
	/// read through ConfigValue, as Application_Start and Application_Error do.
	/// </summary>
	public static Hashtable Configuration
	{
		get
		{
			return hshConfiguration;
		}
	}

	/// <summary>
	/// Help text is loaded twice at startup, once for "en-us" here and once for "zh-cn" in
	/// HelpCollectionZh_Cn.
	/// </summary>
	public static Hashtable HelpCollection
	{
		get
		{
			return hshHelpCollection;
		}
	}

	public static Hashtable HelpCollectionZh_Cn
	{
		get
		{
			return hshHelpCollectionZh_Cn;
		}
	}

	public static Hashtable MailMessages
	{
		get
		{
			return hshMailMessages;
		}
	}

	public static Hashtable CurrencyMaster
	{
		get
		{
			return hshCurrency;
		}
	}

	/// <summary>
	/// The only table with a setter; Application_Start replaces it with an empty Hashtable, so it
	/// holds only what requests add after startup.
	/// </summary>
	public static Hashtable ScoreStatus
	{
		get
		{
			return hshScoreStatus;
		}
		set
		{
			hshScoreStatus = value;
		}
	}

	/// <summary>
	/// These stay null until Application_Start runs, and being static they are shared by every
	/// HttpApplication instance and every request.
	/// </summary>
	private static Hashtable hshHelpCollection = null;
	private static Hashtable hshHelpCollectionZh_Cn = null;
	private static Hashtable hshMailMessages = null;
	private static Hashtable hshConfiguration = null;
	private static Hashtable hshCurrency = null;	
	private static Hashtable hshScoreStatus = null;

	private System.ComponentModel.IContainer components = null;
	/// <summary>
	/// Instance field filled only when the configuration has an smtpServerName entry;
	/// Application_Error reads its own local copy instead.
	/// </summary>
	private string smtpServerName = null;
	public Global()
	{
		InitializeComponent();
	}	
	
	protected void Application_Start(Object sender, EventArgs e)
	{	
		// All tables are loaded before any request is served, so pages can read the static
		// properties without null checks once startup has finished.
		hshHelpCollection = BrilaBex.DBUtils.GeneralDBUtil.RetrieveHelpDetails("en-us");
		hshHelpCollectionZh_Cn = BrilaBex.DBUtils.GeneralDBUtil.RetrieveHelpDetails("zh-cn");
		hshMailMessages = BrilaBex.DBUtils.CompanyDBUtil.RetrieveMailMessages();
		hshConfiguration = BrilaBex.DBUtils.GeneralDBUtil.RetrieveConfiguration();
		Brilabex.Admin.Biz.Entity.Configuration cObj = null;
		// Without the key the field stays null rather than failing the startup.
		if(hshConfiguration.ContainsKey("smtpServerName"))
			{
				cObj = (Brilabex.Admin.Biz.Entity.Configuration)hshConfiguration["smtpServerName"];
				smtpServerName = cObj.ConfigValue;
			}
		hshCurrency = BrilaBex.DBUtils.GeneralDBUtil.GetCurrencyMaster();
		ScoreStatus = new Hashtable();
	}

	/// <summary>
	/// Called from Session_Start, so this cleanup runs once for each new session rather than on a
	/// timer.
	/// </summary>
	private void DeleteAllOldDirectories()
	{
		try
		{
			string strTemp = Convert.ToString(ConfigurationManager.AppSettings["ResumeViewedPath"]);
			string[] resumeFilesViewed = Directory.GetDirectories(strTemp);
			for(int i = 0; i < resumeFilesViewed.Length; i++)
			{
				DateTime dt = Directory.GetLastWriteTime(resumeFilesViewed[i]);
				// TimeSpan.Days drops the fractional part: a folder last written 47 hours ago
				// gives 1 and is kept, while one written 49 hours ago gives 2 and is deleted.
				if((DateTime.Now - dt).Days < 2)
					continue;

				// The second argument makes the delete recursive, so the folder goes together with
				// everything inside it.
				if(Directory.Exists(resumeFilesViewed[i]))
					Directory.Delete(resumeFilesViewed[i],true);
			}

			string strTempGensxPath = Convert.ToString(ConfigurationManager.AppSettings["TempFileLocation"]);
			// Only files whose names contain "scirectemp" are matched; other files in the temp
			// folder are never touched.
			string[] gensxFiles = Directory.GetFiles(strTempGensxPath,"*scirectemp*.*");	//Deleting all the gensx files that are more "n" days old
			for(int i = 0; i < gensxFiles.Length; i++)
			{
				DateTime dt = File.GetLastWriteTime(gensxFiles[i]);
				// Same truncation as above with a five-day threshold, so a file needs at least 120
				// hours since its last write before it is deleted.
				if((DateTime.Now - dt).Days < 5)
					continue;

				if (File.Exists(gensxFiles[i]))
					File.Delete(gensxFiles[i]);
			}
		}
		catch(IOException ioe)
		{
			// Only IOException is handled here and passed to ErrorHandler; the loops stop at the
			// first such failure.
			ErrorHandler.HandleError(ioe);
		}
	}

	/// <summary>
	/// Returns false when the visitor already has a login marker in session or the page is on the
	/// public list, and true otherwise. The caller passes a lowercased absolute path, so the exact
	/// comparisons with the configured login pages match only if those settings are lowercase too.
	/// </summary>
	private bool loginNeeded(string currentPage)
	{
		string rootLoginPage = Convert.ToString(ConfigurationManager.AppSettings["RootLoginPage"]);
		string candidateLoginPage = Convert.ToString(ConfigurationManager.AppSettings["CandidateLoginPage"]);
		string companyLoginPage = Convert.ToString(ConfigurationManager.AppSettings["CompanyLoginPage"]);

		if(currentPage.EndsWith("exceptioninfo.aspx")) {
			return false;
		} else if(currentPage.EndsWith("timer.aspx")) {
			return false;
		} else if(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session) != null) {
			return false;
		} else if(Session["CandidateLogined"] != null) {
			return false;
		} else if (Session["CompanyLogined"] != null) {
			return false;
		} else if (currentPage == rootLoginPage) {
			return false;
		} else if (currentPage == candidateLoginPage) {
			return false;
		} else if (currentPage == companyLoginPage) {
			return false;
		} else if (currentPage.EndsWith("aboutus.aspx")) {
			return false;
		} else if (currentPage.EndsWith("contactus.aspx")) {
			return false;
		} else if (currentPage.EndsWith("candidatefaq.aspx") || currentPage.EndsWith("candidatefaqen-us.aspx") || currentPage.EndsWith("candidatefaqzh-cn.aspx")) {
			return false;
		} else if (currentPage.EndsWith("career.aspx")) {
			return false;
		} else if (currentPage.EndsWith("dispatcher.aspx")) {
			return false;
		} else if (currentPage.EndsWith("termsofusage.aspx")) {
			return false;
		} else if (currentPage.EndsWith("cvsample.zh-cn.aspx")) {
			return false;
		} else if (currentPage.EndsWith("cvsample.aspx")) {
			return false;
		}	else if (currentPage.EndsWith("infocollection.zh-cn.aspx")) {
			return false;
		} else if (currentPage.EndsWith("infocollection.aspx")) {
			return false; 
		} else if (currentPage.EndsWith("employeruseragreement.aspx")  || currentPage.EndsWith("employeruseragreementzh-cn.aspx") || currentPage.EndsWith("employeruseragreementen-us.aspx")) {
			return false;
		} else if (currentPage.EndsWith("candidateuseragreement.aspx")  || currentPage.EndsWith("candidateuseragreementzh-cn.aspx") || currentPage.EndsWith("candidateuseragreementen-us.aspx")) {
			return false;
		} else if (currentPage.EndsWith("privacypolicy.aspx") || currentPage.EndsWith("privacypolicyzh-cn.aspx") || currentPage.EndsWith("privacypolicyen-us.aspx")) {
			return false;
		} else if (currentPage.EndsWith("candidatefaq.aspx") || currentPage.EndsWith("candidatefaq.aspxzh-cn") || currentPage.EndsWith("candidatefaqen-us.aspx")) {
			return false;
		} else if (currentPage.EndsWith("landingpage.aspx")) {
			return false;
		} else if (currentPage.EndsWith("newjobseekers.aspx")) {
			return false;
		} else if (currentPage.EndsWith("companyfaq.aspx") || currentPage.EndsWith("companyfaqzh-cn.aspx") || currentPage.EndsWith("companyfaqen-us.aspx")) {
			return false;
		} else if (currentPage.EndsWith("retrievecompanypassword.aspx")) {
			return false;
		} else if (currentPage.EndsWith("candidateresumeupload.aspx")) {
			return false;				
		} else if (currentPage.EndsWith("retrievecandidatepassword.aspx")) {
			return false;
		} else if (currentPage.EndsWith("jobsummary.aspx")) {
			return false;
		} else if (currentPage.EndsWith("candidateregistration.aspx")) {
			return false;
		} else if (currentPage.EndsWith("pop_guide_candidates.aspx") || currentPage.EndsWith("pop_guide_employers.aspx")) {
			return false;
		} else if (currentPage.EndsWith("viewimage.aspx")) {
			return false;
		} else if (currentPage.EndsWith("candidateresumeabridgedsummary.aspx")) {
			return false;
		} else if (currentPage.EndsWith("candidateresumesummary.aspx")) {
			return false;
		} else if (currentPage.EndsWith("candidatesummary.aspx")) {
			return false;
		} else if (currentPage.EndsWith("migratejobspecproperties.aspx")) {
			return false;
		} else if (currentPage.EndsWith("sitemap.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("partner/octopus.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("partner/draratia.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("partner/octopusjobfeed.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("partner/octopusdisclaimer.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("browsernotsupported.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("partner/orredemption.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("/webservicetest1/openjob.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("rtpselection.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("rtpinformation.aspx")) {
			return false;
		} else if (currentPage.EndsWith("rewardpartners.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("nortp.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("candidateemailcollection.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("candidateemailcollection_thankyou.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("login.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("newcompanyregister.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("for-cv-writer.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("registerfinish.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("/companyregistration/createcompanyuser.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("democandidate.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("demoemployer.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("democompany.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("tion.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("confirmation.zh-cn.aspx")) {
			return false;
		} else if (currentPage.ToLower().IndexOf("notify.aspx")!=-1) {
			return false;
		} else if (currentPage.ToLower().EndsWith("cand-c.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("cand-e.aspx")) {
			return false;
		} else if (currentPage.ToLower().EndsWith("errormessage.aspx")) {
			return false;
		} else {
			return true;
		}
	}

	/// <summary>
	/// Runs after session state is available, which loginNeeded requires because it reads Session.
	/// </summary>
	protected void Application_AcquireRequestState(Object sender, EventArgs e)
	{
		//If the page is not an asp.net page, the method should return immediately
		if(Request.Url.AbsolutePath.ToLower().IndexOf(".aspx") < 0)
			return;

		string rootLoginPage = Convert.ToString(ConfigurationManager.AppSettings["RootLoginPage"]);
		string candidateLoginPage = Convert.ToString(ConfigurationManager.AppSettings["CandidateLoginPage"]);
		string companyLoginPage = Convert.ToString(ConfigurationManager.AppSettings["CompanyLoginPage"]);

		// The path is lowercased before the check, so "/EN/UI/Candidate/X.aspx" and
		// "/en/ui/candidate/x.aspx" are treated the same.
		if (loginNeeded(Request.Url.AbsolutePath.ToLower())) {
			if (Request.Url.AbsolutePath.ToLower() == "/en/ui/company/newjob/summarizeshortjobpopup.aspx") {
				// This popup lives under the company folder but is sent to the candidate login,
				// and its query string is URL-encoded and appended so it survives inside the
				// destination parameter.
				Response.Redirect(candidateLoginPage + "?destination=" + Request.Url.AbsolutePath + Server.UrlEncode(Request.Url.Query));
			} else if (Request.Url.AbsolutePath.ToLower().StartsWith("/en/ui/candidate")) {
				// Only the path is passed as the destination, so the original query string is
				// dropped after login.
				Response.Redirect(candidateLoginPage + "?destination=" + Request.Url.AbsolutePath);
				} else if (Request.Url.AbsolutePath.ToLower().StartsWith("/en/ui/company")) {
				Response.Redirect(companyLoginPage + "?destination=" + Request.Url.AbsolutePath);
			} else {
				// Pages outside the candidate and company folders go to the root login page with
				// no destination.
				Response.Redirect(rootLoginPage); 
			}					
		}
	}

	protected void Session_Start(Object sender, EventArgs e)
	{
		DeleteAllOldDirectories();
	}

	/// <summary>
	/// Sets the language before any page code runs, so formatting and resource lookup follow the
	/// visitor's choice.
	/// </summary>
	protected void Application_BeginRequest(Object sender, EventArgs e)
	{
		try
		{
			string lingo = Request.QueryString["lingo"];

			// A lingo value in the query string is saved to the "Lingo" cookie so later requests
			// without it keep the same language.
			if (!String.IsNullOrEmpty(lingo))
				Response.SetCookie(new HttpCookie("Lingo", lingo));
			else
				lingo = Request.Cookies["Lingo"].Value.ToString();

			// The formatting culture must be specific, so CreateSpecificCulture turns a neutral
			// name such as "en" into en-US, while the UI culture keeps the name exactly as given.
			Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(lingo);
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(lingo);
		}
		catch (Exception)
		{
			
		}
		
		// The lingo check runs on the lowercased full URL, so "lingo=zh-CN" and "lingo=zh-cn" both
		// pick the Chinese redirect; passing true ends the current response.
		if(!GeneralUtil.isBrowserSupported(Request))
		{
			if (Request.Url.ToString().ToLower().IndexOf("lingo=zh-cn") != -1)
			{
				Response.Redirect("/en/BrowserNotSupported.aspx?lingo=zh-CN", true);
			}
			else if (Request.Url.ToString().ToLower().IndexOf("lingo=en-us") != -1)
			{
				Response.Redirect("/en/BrowserNotSupported.aspx?lingo=en-US", true);
			} 
			else {
				Response.Redirect("/en/BrowserNotSupported.aspx", true);
			}
			
		}
	}	

	public override void Init()
	{
		base.Init();
	}

	/// <summary>
	/// The Request indexer searches the query string, form, cookies and server variables in turn,
	/// and the cookie branch is used only when no lingo value is found there.
	/// </summary>
	protected void global_asax_AcquireRequestState(object sender, EventArgs e) {
		string lingo = "";
		if (Request["lingo"] != null && !Request["lingo"].Equals("")) {
			lingo = Request["lingo"];
		} else if (Request.Cookies["Lingo"] != null) {
			lingo = Request.Cookies["Lingo"].Value.ToString();
		}
		CultureInfo myCI = new CultureInfo(lingo); 
		Thread.CurrentThread.CurrentCulture = myCI; 
		Thread.CurrentThread.CurrentUICulture = myCI;
	}
	protected void Application_EndRequest(Object sender, EventArgs e)
	{
	}

	protected void Application_AuthenticateRequest(Object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Called for unhandled exceptions; it turns the last server error into a support email.
	/// </summary>
	protected void Application_Error(Object sender, EventArgs e)
	{
		Exception lastError = Server.GetLastError();
		// The three SMTP settings are read from the shared configuration table before the try
		// block.
		Brilabex.Admin.Biz.Entity.Configuration cObj = (Brilabex.Admin.Biz.Entity.Configuration)hshConfiguration["smtpServerName"];
		string smtpServerName = cObj.ConfigValue;		
		cObj = (Brilabex.Admin.Biz.Entity.Configuration)hshConfiguration["smtpUser"];
		string smtpUser = cObj.ConfigValue;		
		cObj = (Brilabex.Admin.Biz.Entity.Configuration)hshConfiguration["smtpPassword"];
		string smtpPassword = cObj.ConfigValue;
		try
		{
			// Mail is sent only when a server name is configured; any exception while building or
			// sending the message is caught and ignored.
			if (smtpServerName != null)
			{
				string debugString = "Application_Error";
				// Session identifiers are added so a support reader can tell which candidate,
				// company or position the failing request belonged to.
				if (Session["CandidateLogined"] != null) {
					debugString = string.Format("{0} CandidateLogined = {1}", debugString, Session["CandidateLogined"]);
				}
				if (Session["CompanyLogined"] != null) {
					debugString = string.Format("{0} CompanyLogined = {1}", debugString, Session["CompanyLogined"]);
				}
				if (Session["POSITION_SID"] != null) {
					debugString = string.Format("{0} POSITION_SID = {1}", debugString, Session["POSITION_SID"]);
				}
				// The client address and browser capabilities are appended as extra lines to help
				// reproduce client-specific failures.
				System.Web.HttpBrowserCapabilities browser = Request.Browser; 
				debugString = debugString + "\n\rUserHostAddress = " + Request.UserHostAddress;
				debugString = debugString + "\n\rBrowser Capabilities = Type = " + browser.Type 
				+ "\nName = " + browser.Browser 
				+ "\nVersion = " + browser.Version 
				+ "\nMajor Version = " + browser.MajorVersion 
				+ "\nMinor Version = " + browser.MinorVersion 
				+ "\nPlatform = " + browser.Platform 
				+ "\nIs Beta = " + browser.Beta 
				+ "\nIs Crawler = " + browser.Crawler 
				+ "\nIs AOL = " + browser.AOL 
				+ "\nIs Win16 = " + browser.Win16 
				+ "\nIs Win32 = " + browser.Win32 
				+ "\nSupports Frames = " + browser.Frames 
				+ "\nSupports Tables = " + browser.Tables 
				+ "\nSupports Cookies = " + browser.Cookies 
				+ "\nSupports VBScript = " + browser.VBScript 
				+ "\nSupports JavaScript = " + browser.JavaScript 
				+ "\nSupports Java Applets = " + browser.JavaApplets 
				+ "\nSupports ActiveX Controls = " + browser.ActiveXControls 
				+ "\n";
				// The exception and the debug text are handed to EmailSupport together, after the
				// SMTP credentials have been set.
				BrilaBexExceptionHandler.EmailSupport email = new BrilaBexExceptionHandler.EmailSupport(smtpServerName);
				email.SetUserPassword(smtpUser,smtpPassword);
				email.SendEmail(lastError,debugString);
			}
		} 
		catch(Exception)
		{

		}
	}

	/// <summary>
	/// Removing the login markers here keeps the session from counting as logged in if its state is
	/// read again after it ends.
	/// </summary>
	protected void Session_End(Object sender, EventArgs e)
	{
		Session.Remove("CandidateLogined");
		Session.Remove("CompanyLogined");

		Session.Remove("loginName");
	}

	protected void Application_End(Object sender, EventArgs e)
	{
	}
		
	#region Web Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{    
		this.components = new System.ComponentModel.Container();
	}
	#endregion
}
