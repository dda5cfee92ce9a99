/*
 * Hosts a master page with content regions, localized text, a left panel and a mail-language user
 * control. Page_Load is empty, so whatever the page shows or does comes from these controls and
 * the page markup.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using BrilaBex.CommonClasses;
using BrilaBex.UI.Templates;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;

namespace UI.Candidate
{
	/// <summary>
	/// Summary description for CandidateMailLanguage.
	/// </summary>
	public class CandidateMailLanguage : System.Web.UI.Page
	{
        protected com.brilabex.template.MasterPage MPContainer;
        protected com.brilabex.template.ContentRegion title;
        protected System.Web.UI.WebControls.Localize resources1z;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected ResumeBuilder_LeftPanel ResumeBuilder_LeftPanel1;
        protected System.Web.UI.WebControls.Localize Localize001;
        protected UI.UserControls.CandidateMailLanguage CandidateMailLanguage1;


		/// <summary>
		/// Intentionally does nothing here; no data is loaded or bound in the page class itself.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}

			

	}
}
