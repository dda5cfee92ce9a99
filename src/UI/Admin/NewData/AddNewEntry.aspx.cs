using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

namespace UI.Admin.NewData
{
	/// <summary>
	/// Summary description for AddNewEntry.
	/// </summary>
	public class AddNewEntry : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblCategory;
		protected System.Web.UI.WebControls.Label lblSubcategory;
		protected System.Web.UI.WebControls.TextBox txtEntry;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.CheckBox chkDisplay;
		protected System.Web.UI.WebControls.DropDownList cmbStatus;
		protected System.Web.UI.WebControls.Button btnSubmit;

		protected System.Web.UI.WebControls.Label lblException;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		
		#region Web Form Designer generated code

		/// <summary>
		/// Raises OnInit event.
		/// </summary>
		/// <param name="e">An Event Argument.</param>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// This method sets up the event handlers for the web user controls in the page
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// This method is used to page configurations.
		/// </summary>	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Labels are filled from the session only on first load; on postback they keep their
			// values through view state. A missing session entry goes to ErrorHandler and leaves
			// the labels blank.
			if(!IsPostBack)
			{
				try
				{
					lblCategory.Text = Session["category"].ToString();
					lblSubcategory.Text = Session["subcategory"].ToString();
				}
				catch(Exception ex)
				{
					ErrorHandler.HandleError(ex);
				}
			}
		}

		/// <summary>
		/// This method is used to submit the details for entering a new basemaster data in the DB.
		/// </summary>	
		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			// False when the entry box is empty, because of its RequiredFieldValidator.
			if(Page.IsValid)
			{
				try
				{
					// Context.Items lasts only for this request, so the values reach
					// ConfirmandSubmit.aspx because Server.Transfer runs within the same request.
					Context.Items.Add("category",lblCategory.Text);
					Context.Items.Add("subCategory",lblSubcategory.Text);
					Context.Items.Add("entry",txtEntry.Text);
					Context.Items.Add("display",chkDisplay.Checked);
					// The displayed text of the status is passed, not its Value.
					Context.Items.Add("status",cmbStatus.SelectedItem.Text);
					Server.Transfer("~/UI/admin/newdata/ConfirmandSubmit.aspx");
				}
				catch(Exception ex)
				{
					ErrorHandler.HandleError(ex);
				}
			}
		}
	}
}
