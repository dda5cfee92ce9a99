/*
 * A page class with a single Localize field and an empty Page_Load, so the page's content comes
 * from its markup and the resources that control reads.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using BrilaBex.Interfaces;
using Admin;
using Brilabex.Admin.Biz.Entity;
using Gensx.Web.UI;
using ComponentArt.Web.UI;
using Brilabex.Admin.Framework;


namespace UI
{
	/// <summary>
	/// Summary description for pop_guide_employers.
	/// </summary>
	public class pop_guide_employers : System.Web.UI.Page
	{
		#region Controls
		protected System.Web.UI.WebControls.Localize resources4b;
		
		#endregion

		#region Methods
		protected void Page_Load(object sender, System.EventArgs e)
		{
			
		}
		#endregion
	}

}
