using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.UI.Company
{
	/// <summary>
	/// Summary description for FilterScreen.
	/// </summary>
	public class FilterScreen : System.Web.UI.Page
	{
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected com.brilabex.template.MasterPage MPContainer;
		protected global::UI.UserControls.KeyCriteria keyCriteria;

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
			// The Click and Load handlers are wired before base initialisation, so Page_Load is
			// already attached when the Load event fires.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			// The "Lingo" global resource is passed as the language for the save; ToString throws
			// if that resource is missing, so nothing is saved and no redirect happens.
			keyCriteria.save(this.GetGlobalResourceObject("Resources","Lingo").ToString());
				
			// Passing false lets the request finish its lifecycle instead of aborting the thread;
			// any code added after this line still runs.
			Response.Redirect("~/UI/Company/OpenJob/OpenPositions.aspx", false);	
			
		}

	}
}
