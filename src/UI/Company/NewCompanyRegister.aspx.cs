/*
 * Declares the controls for a company registration page, including top and bottom templates and a
 * user-account control, and exposes an EditMode flag. Page_Load is empty.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using Brilabex.Admin.Framework;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using BrilaBex.UI.Templates;



namespace UI.Company
{
	/// <summary>
	/// Summary description for NewCompanyRegister.
	/// </summary>
	public class NewCompanyRegister : System.Web.UI.Page
	{
		private bool editMode=false;
		protected System.Web.UI.WebControls.Localize resources1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected UI.Templates.CompanyTop Template_Top1;
		protected UI.UserControls.CompanyUserAccount userAccount;
		protected BrilaBex.UI.Templates.Template_Bottom Template_Bottom1;

		/// <summary>
		/// Starts false on every request, because ASP.NET creates a new page object for each one,
		/// so a value set here does not carry over to the next request.
		/// </summary>
		public bool EditMode
		{
			get
			{
				return editMode;
			}
			set
			{
				editMode=value;
			}
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			
		}


	}
}
