using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;

namespace UI.Company.OpenJob
{
	/// <summary>
	/// Summary description for DummyClose.
	/// </summary>
	public class DummyClose : System.Web.UI.Page
	{
		/// <summary>
		/// Empty page whose code-behind does nothing; any output comes from its markup.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
