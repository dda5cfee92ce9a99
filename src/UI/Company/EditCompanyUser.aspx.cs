/*
 * Declares the controls of a company user editing page, including the CompanyUserAccount control
 * and the top and bottom templates. Its Page_Load is empty, so this class adds no behaviour of its
 * own.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using BrilaBex.CommonClasses;

namespace UI.Company
{
	/// <summary>
	/// Summary description for EditCompanyUser.
	/// </summary>
	public class EditCompanyUser : System.Web.UI.Page
    {
        #region Page Objects

		protected System.Web.UI.WebControls.Localize resources1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected UI.Templates.CompanyTop Template_Top1;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Label lblException;
		protected UI.UserControls.CompanyUserAccount userAccount;
		protected BrilaBex.UI.Templates.Template_Bottom Template_Bottom1;

        #endregion End of Page Objects

        protected void Page_Load(object sender, System.EventArgs e)
		{
			
		}
	}
}
