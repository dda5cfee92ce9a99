using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using System.Data.SqlClient;
using System.Web.UI;
using Gensx.Web.UI;
using BrilaBex.Interfaces;
using Brilabex.Admin.Framework;
using ComponentArt.Web.UI;

namespace UI.Company.NewJob
{
	/// <summary>
	/// The class name differs from the file name, so the markup's Inherits attribute must name this
	/// class.
	/// </summary>
	public class RankingDisplayModifyCharacteristics : System.Web.UI.Page
	{

		/// <summary>
		/// No server logic runs on load.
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
