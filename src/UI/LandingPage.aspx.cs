/*
 * Acts as the public landing page. It applies a language chosen in the query string, ends any
 * candidate or company login held in the session, and sets page values such as the logo flag and
 * the registration link. Two buttons can also switch the language by writing the Lingo cookie and
 * reloading the page.
 */
using System;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Biz.Entity;
using System.Globalization;
using System.Threading;
namespace UI
{
	public class LandingPage : System.Web.UI.Page
	{
        protected com.brilabex.template.ContentRegion title;
        protected com.brilabex.template.ContentRegion body;
        protected System.Web.UI.HtmlControls.HtmlAnchor A1;
        protected com.brilabex.template.MasterPage MPContainer;
        protected System.Web.UI.WebControls.HiddenField showLogo;
        protected System.Web.UI.WebControls.DropDownList DropDownList1;

        protected string url = "";
        protected string lingo = "en-US";
        protected string registerURL = "/en/UI/Candidate/CandidateResumeUpload.aspx";

		/// <summary>
		/// Runs before the controls are created in the page life cycle, so the culture set here
		/// applies to the whole request. "zh" or "zh-cn" in any case becomes zh-CN, and "en" or
		/// "en-us" becomes en-US. Other values pass through unchanged, and a name .NET does not
		/// know makes the CultureInfo calls throw. With no lingo parameter, the field is set to
		/// null and nothing else changes.
		/// </summary>
		protected override void InitializeCulture()
		{
			lingo = Request.QueryString["lingo"];
			if (!string.IsNullOrEmpty(lingo))
			{
				if (lingo.ToLower() == "zh-cn" || lingo.ToLower() == "zh")
				{
					lingo = "zh-CN";
				}
				else if (lingo.ToLower() == "en-us" || lingo.ToLower() == "en")
				{
					lingo = "en-US";
				}
				HttpCookie cookie = new HttpCookie("Lingo", lingo);
				Response.SetCookie(cookie);

				//culture thread
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(lingo);
				Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(lingo);
			}
		}
        private void Page_Load(object sender, System.EventArgs e)
        {
            string sParam = this.Request["param"];
            if (!string.IsNullOrEmpty(sParam))
            {
				// param is appended to the registration link exactly as received.
				registerURL = "/en/UI/Candidate/CandidateResumeUpload.aspx?param=" + sParam;
            }
					
			System.Collections.Hashtable confAL = BrilaBex.DBUtils.GeneralDBUtil.RetrieveConfiguration();
			Brilabex.Admin.Biz.Entity.Configuration showLogo = (Brilabex.Admin.Biz.Entity.Configuration)confAL["showLogo"];
			string ls_showLogo = showLogo.ConfigValue;
			// A trimmed, case-insensitive "true" turns the logo flag on; any other value leaves
			// the hidden field unchanged.
			if (ls_showLogo.ToLower().Trim().Equals("true"))
			{
				// The this. prefix is needed because the local showLogo hides the field of the
				// same name.
				this.showLogo.Value = "1";
			}

			string logPath = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["ResumeViewedPath"]);
			logPath = logPath + "\\" + Session.SessionID;

			Session.Remove("CandidateLogined");
			Session.Remove("CompanyLogined");
			BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.RemoveCandidateItem("CANDIDATE", Session);
			BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.RemoveCandidateItem("CANDIDATE_SID", Session);
			Session["LOGIN_USERNAME"] = null;

			object oLoginName = Session["loginName"];
			if (oLoginName != null)
			{
				string loginName = (string)oLoginName;
				System.Web.HttpContext.Current.Cache.Remove(loginName);
			}

            // The full clean-up, including Session.RemoveAll, runs only when UserDetails is
            // present; otherwise only the entries removed above are cleared.
            if (!(null == Session["UserDetails"]))
            {
                this.Context.Cache.Remove(Session["UserDetails"].ToString());
                Session.Remove("UserDetails");

				BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.RemoveCandidateCache(Session);
				BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.RemoveCompanyCache(Session);
                Session.RemoveAll();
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		protected void btnEN_Click(object sender, EventArgs e)
		{
			string lingo = "en-US";
			HttpCookie cookie = new HttpCookie("Lingo", lingo);

			this.Response.Cookies.Add(cookie);
			// Redirecting to the bare path drops the query string, so a lingo parameter from the
			// earlier URL cannot override the button's choice on the next request.
			Response.Redirect(this.Request.Path);
		}

		protected void btnCN_Click(object sender, EventArgs e)
		{
			string lingo = "zh-CN";
			HttpCookie cookie = new HttpCookie("Lingo", lingo);

			this.Response.Cookies.Add(cookie);
			Response.Redirect(this.Request.Path);
		}
	}
}
