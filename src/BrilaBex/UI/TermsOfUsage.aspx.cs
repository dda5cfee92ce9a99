using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.UI.Templates;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;


namespace BrilaBex.UI
{
	/// <summary>
	/// Display the standard page title and logo for the Terms of Usage.
	/// </summary>
	public class TermsOfUsage : System.Web.UI.Page
	{
		protected com.brilabex.template.MasterPage MPContainer;
		
		private void Page_Load(object sender, EventArgs e){}
		
		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so that Page_Load is already attached when
		/// the page later raises its Load event.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
  			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
