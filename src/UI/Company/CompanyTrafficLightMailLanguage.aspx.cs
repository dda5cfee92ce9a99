/*
 * Declares the template regions, left navigation and a CompanyMailLanguage user control from the
 * markup; its load handler is empty, so any behaviour lives in those controls.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

namespace UI.Company
{
	/// <summary>
	/// Summary description for WebForm1.
	/// </summary>
	public class MailLanguage : System.Web.UI.Page
    {
        #region controls in template
        protected com.brilabex.template.MasterPage MPContainer;
        protected com.brilabex.template.ContentRegion title;
        protected System.Web.UI.WebControls.Localize resources1;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected BrilaBex.UI.Templates.CompanyTempNav ResumeBuilder_LeftPanel1;
        #endregion
        protected UI.UserControls.CompanyMailLanguage CompanyMailLanguage;

        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
