namespace UI.Candidate.Popups
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using BrilaBex.CommonClasses;

	/// <summary>
	/// Summary description for PrintCandidateResume.
	/// </summary>
	public class PrintCandidateResume : System.Web.UI.Page
	{
		
		private void Page_Load(object sender, System.EventArgs e)
		{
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
		/// This runs before controls are built, so the culture applies to resource lookups and
		/// formatting for the whole page. "zh" and "zh-cn" map to zh-CN and "en" maps to en-US. Any
		/// other value goes straight to CultureInfo, which throws for an unknown name. A missing or
		/// empty lingo2 keeps the thread's culture.
		/// </summary>
		protected override void InitializeCulture()
		{
			string lingoString = "";
			lingoString = Request.QueryString["lingo2"];
			if (!string.IsNullOrEmpty(lingoString)) {
				if (lingoString.ToLower() == "zh-cn" || lingoString.ToLower() == "zh") {
					lingoString = "zh-CN";
				} else if (lingoString.ToLower() == "en-US" || lingoString.ToLower() == "en") {
					lingoString = "en-US";
				}
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(lingoString);
				// CreateSpecificCulture turns a neutral name into a specific culture, which number
				// and date formatting require.
				System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(lingoString);
			}
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
