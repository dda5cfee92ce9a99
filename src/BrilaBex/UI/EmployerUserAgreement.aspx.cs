using System;
using System.ComponentModel;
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

namespace BrilaBex.UI
{
	/// <summary>
	/// Summary description for EmployerUserAgreement.
	/// </summary>
	public class EmployerUserAgreement : System.Web.UI.Page
	{
		#region Controls
		/// <summary>
		/// Page content comes entirely from the markup inside the master template; this class only
		/// wires Load.
		/// </summary>
		protected com.brilabex.template.MasterPage MPContainer;
		#endregion

		#region Methods
		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Handlers are attached during Init, before any Load event can fire.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
