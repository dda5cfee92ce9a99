/*
 * Hosts the company account controls in the template regions; its code-behind does no work on
 * load.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.UI.Templates;
using UI.UserControls;

namespace UI.Company
{
	/// <summary>
	/// Summary description for ManageCompany.
	/// </summary>
	public class ManageCompany : System.Web.UI.Page
	{
        protected com.brilabex.template.MasterPage MPContainer;
        protected com.brilabex.template.ContentRegion title;
        protected System.Web.UI.WebControls.Localize resources1;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected CompanyTempNav ResumeBuilder_LeftPanel1;
        /// <summary>
        /// Two account controls are declared, one of them a zh-CN variant; this code sets neither
        /// of them.
        /// </summary>
        protected CompanyAccount userAccount;
        protected CompanyAccountZhCn userAccountZhCn;

        /// <summary>
        /// A string flag that the page markup can read.
        /// </summary>
        protected string accepted = "True";

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Put user code to initialize the page here
        }
	}
}
