using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;




using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using Brilabex.Admin.Framework;

using Brilabex.Admin.Biz.Entity;


namespace UI.UISearchFormat
{
	/// <summary>
	/// User control whose code-behind only wires its load handler, so any behaviour comes from its
	/// markup.
	/// </summary>
	public class NewSearchControl : System.Web.UI.UserControl
	{
		private void Page_Load(object sender, System.EventArgs e)
		{

		}
		/// <summary>
		/// InitializeComponent must run before base.OnInit so the Load handler is attached before
		/// the Load event can fire.
		/// </summary>
		protected override void OnInit(EventArgs e)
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
	}
}
