/*
 * Declares the top and bottom template controls for this page. Page_Load is empty, so the class
 * adds no server-side logic.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;


namespace UI
{
	public class EmployerUserAgreementzh_CN : System.Web.UI.Page
	{
		protected BrilaBex.UI.Templates.Template_Top Template_Top1;
		protected BrilaBex.UI.Templates.Template_Bottom Template_Bottom1;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			
		}

	}
}
