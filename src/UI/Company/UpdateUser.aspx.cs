/*
 * Declares the controls of a user-update page, including a UserAccount control, message labels and
 * template regions. Page_Load is empty, so this class adds no behaviour of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using Brilabex.Admin.Biz.Entity;

namespace UI.Company
{
    /// <summary>
    /// This class is used to update user details. This class inherits from System.Web.UI.Page class.
    /// </summary>
    public class UpdateUser : System.Web.UI.Page
    {
        protected com.brilabex.template.MasterPage MPContainer;
        protected com.brilabex.template.ContentRegion title;
        protected System.Web.UI.WebControls.Localize resources1;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected BrilaBex.UI.Templates.CompanyTempNav ResumeBuilder_LeftPanel1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblException;
        /// <summary>
        /// User-account control placed on the page; this class never calls it.
        /// </summary>
        protected UI.UserControls.UserAccount userAccount;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
