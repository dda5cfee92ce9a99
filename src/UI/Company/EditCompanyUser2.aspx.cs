/*
 * Declares the controls for a company user edit page: top and bottom templates, message and
 * exception labels, and a user-account control. Page_Load is empty, so this class adds no
 * server-side steps of its own.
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





namespace UI.Company
{
	public class EditCompanyUser2 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Localize resources1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected UI.Templates.CompanyTop Template_Top1;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Label lblException;
		protected UI.UserControls.CompanyUserAccount userAccount;
		protected BrilaBex.UI.Templates.Template_Bottom Template_Bottom1;



		protected void Page_Load(object sender, System.EventArgs e)
		{
		}


	}
}
