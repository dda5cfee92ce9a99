/*
 * Declares the fields for an account page: the master page, content regions, the left navigation,
 * the message labels and a UserAccount user control. Page_Load is empty, so no server logic runs
 * in this class itself.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Brilabex.Admin.Biz.Entity;
using Admin;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using Gensx.Web.UI;
using BrilaBex.Interfaces;
using Brilabex.Admin.Framework;
using BrilaBex.UI.Templates;

namespace UI.Company
{
	/// <summary>
	/// Summary description for AddUser.
	/// </summary>
	public class AddUser : System.Web.UI.Page
	{
		//begin control
		protected com.brilabex.template.MasterPage MPContainer; 
		protected com.brilabex.template.ContentRegion title; 
		protected System.Web.UI.WebControls.Localize resources1; 
		protected com.brilabex.template.ContentRegion leftpanel; 
		protected CompanyTempNav ResumeBuilder_LeftPanel1;
		protected System.Web.UI.WebControls.Label lblMessage; 
		protected System.Web.UI.WebControls.Label lblException; 
		protected UI.UserControls.UserAccount userAccount;
		//end control

		protected void Page_Load(object sender, System.EventArgs e)
		{

		}
	}
}
