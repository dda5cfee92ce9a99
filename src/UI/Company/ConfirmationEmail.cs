/*
 * Page that lets the company stored in session view and edit its confirmation email text. The
 * first load fills the text box from the database, Save writes the box's text with the current
 * time and user id, and Cancel reloads the stored text and clears the status message.
 */
namespace UI.Company
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using BrilaBex.CommonClasses;
	using BrilaBex.DBUtils;
	using Brilabex.Admin.Biz.Entity;
	
	public class ConfirmationEmail : System.Web.UI.Page
	{
		protected com.brilabex.template.MasterPage MPContainer;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected BrilaBex.UI.Templates.CompanyNav CompanyMain_LeftPanel1;
		
		protected System.Web.UI.WebControls.Label message;
		protected System.Web.UI.WebControls.TextBox content;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Button btnCancel;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Sets the session page title on every request, postbacks included.
			Session["currentPageTitle"] = "Confirmation Email";
			if (!IsPostBack)
			{
				getConfirmationEmail();
			}
		}

		private void getConfirmationEmail()
		{
			// A missing COMPANY session entry makes the CompanySid read throw, and this method has
			// no catch.
			CompanyUsers companyUser = (CompanyUsers)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
			string confirmationEamil = CompanyDBUtil.retrieveConfirmationEmail(companyUser.CompanySid);
			content.Text =confirmationEamil;
			companyUser = null;
		}

		/// <summary>
		/// Clears the status message when the text changes, so an earlier save confirmation is not
		/// shown over new edits.
		/// </summary>
		protected void TextChanged(object sender, System.EventArgs e)
		{
			message.Text = "";
		}
		
		protected void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				CompanyUsers companyUser = (CompanyUsers)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
				// The update record carries the company id, the edited text, the server's local
				// time and the acting user's Sid.
				Brilabex.Admin.Biz.Entity.ConfirmationEmail email = new Brilabex.Admin.Biz.Entity.ConfirmationEmail();
				email.CompanySid = companyUser.CompanySid;
				email.Description = content.Text;
				email.UpdateDate=DateTime.Now;
				email.UserID = companyUser.Sid;
				CompanyDBUtil.updateConfirmationEmail(email);
				message.Text = "Confirmation Email is updated.";
			}
			catch(Exception exe)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exe);
			}
		}

		/// <summary>
		/// Discards unsaved edits by reloading the stored text.
		/// </summary>
		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			getConfirmationEmail();
			message.Text = "";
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
			this.content.TextChanged += new System.EventHandler(this.TextChanged);
		}
		#endregion

	}
}
