namespace UI.UserControls
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using Brilabex.Admin.Biz.Entity;
	using BrilaBex.CommonClasses;
	using BrilaBex.DBUtils;
	using scirecdotnet.DataClasses.Admin.Parameters;
	using scirecdotnet.DataClasses.Admin.StoredProcedures;

	/// <summary>
	///		Summary description for WinningAttributes.
	/// </summary>
	public class WinningAttributes : System.Web.UI.UserControl
	{
		/// <summary>
		/// Empty handler, so this control runs no code of its own on load.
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
			// InitializeComponent runs first so the Load handler is attached before the base class
			// raises Load.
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
