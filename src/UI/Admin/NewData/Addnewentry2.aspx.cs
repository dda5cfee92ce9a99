/*
 * Second step of adding a new data entry. On the first load it shows the category and subcategory
 * saved in the session, and the job position passed in Context.Items by the page that transferred
 * here. On submit it passes these with the new entry, the display flag and the status to
 * ConfirmandSubmit2.aspx through Context.Items and Server.Transfer.
 */
namespace UI.Admin.NewData
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using BrilaBex.CommonClasses;

	public class AddNewEntry2 : System.Web.UI.Page
	{		
		protected System.Web.UI.WebControls.Label lblCategory;
		protected System.Web.UI.WebControls.Label lblSubcategory;
		protected System.Web.UI.WebControls.TextBox txtEntry;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label lblJobPosition;
		protected System.Web.UI.WebControls.CheckBox chkDisplay;
		protected System.Web.UI.WebControls.DropDownList cmbStatus;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Label lblException;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		
		#region Intialization
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				try
				{  
					// values passed on from the previous page/session
					lblCategory.Text = Session["category"].ToString();
					lblSubcategory.Text = Session["subcategory"].ToString();
					// "jobposition" exists only when this page was reached by Server.Transfer in
					// the same request. Otherwise ToString throws, the error is logged, and the
					// labels already set keep their text.
					lblJobPosition.Text =  Context.Items["jobposition"].ToString();
				}
				catch(Exception ex)
				{
					ErrorHandler.HandleError(ex);
				}			
			}
		}
		#endregion		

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
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#region functions
		/// <summary>
		/// The labels keep their text across the postback through view state. Errors, such as a
		/// duplicate key in Context.Items, are logged and the page is shown again.
		/// </summary>
		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			try
			{  
				// Adding values to be sent to new page
				Context.Items.Add("category1",lblCategory.Text);
				Context.Items.Add("subcategory2",lblSubcategory.Text);
				Context.Items.Add("entry1",txtEntry.Text);
				Context.Items.Add("position1",lblJobPosition.Text);				
				// The display flag is stored as a boolean, not as text.
				Context.Items.Add("display1",chkDisplay.Checked);
				Context.Items.Add("status1",cmbStatus.SelectedItem.Text);
				
				// Redirecting to New Page
				Server.Transfer("~/UI/admin/newdata/ConfirmandSubmit2.aspx");
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}
		#endregion
		
	}
}
