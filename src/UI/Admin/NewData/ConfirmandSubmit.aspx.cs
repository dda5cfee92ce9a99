/*
 * Shows a new data entry for confirmation and, on submit, saves it as a personality-strength
 * record through stored procedures. On first load the labels, checkbox and dropdown are filled
 * from Context.Items, so a handler earlier in the same request must have set all five keys. On
 * submit, getSubCategoryid turns the subcategory name into an id using the shared reader field dr.
 * The insert then runs and panelSelector switches the page to its confirmation view. Page_UnLoad
 * closes dr if a reader is still held at the end of the request.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Parameters = scirecdotnet.DataClasses.Admin.Parameters;
using StoredProcedures = scirecdotnet.DataClasses.Admin.StoredProcedures;
using BrilaBex.CommonClasses;


namespace UI.Admin.NewData
{
	/// <summary>
	/// Summary description for ConfirmandSubmit.
	/// </summary>
	public class ConfirmandSubmit : System.Web.UI.Page
	{
		#region Web Form Designer generated code
		
		protected System.Web.UI.WebControls.Label lblCategory;
		protected System.Web.UI.WebControls.Label lblSubcategory;

		protected System.Web.UI.WebControls.Panel pnlDataentry;
		protected System.Web.UI.WebControls.Panel pnlConfirtitle;
		protected System.Web.UI.WebControls.Label lblEntry;
		protected System.Web.UI.WebControls.CheckBox chkDisplay;
		protected System.Web.UI.WebControls.DropDownList cmbStatus;
		protected System.Web.UI.WebControls.Panel pnlDataView;
		protected System.Web.UI.WebControls.Panel pnlConfirmmessage;
		protected System.Web.UI.WebControls.Button btnConfirmSubmit;
		protected System.Web.UI.WebControls.Panel pnlButton;
		protected System.Web.UI.WebControls.HyperLink lnkAddmore;
		protected System.Web.UI.WebControls.Panel pnlAddmorelnk;
		

		/// <summary>
		/// Reader shared between getSubCategoryid and Page_UnLoad. It is a field so the unload
		/// handler can still close it if the lookup leaves it open.
		/// </summary>
		protected System.Data.SqlClient.SqlDataReader dr;
		/// <summary>
		/// Holds the last subcategory lookup result, which getSubCategoryid returns. If no row is
		/// read, the method returns whatever this field already held on this page instance.
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 iSubcateogryid;

		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.Label lblException;
		private void Page_UnLoad(object sender, System.EventArgs e)
		{
			if(dr != null)
			{
				dr.Close();
			}
		}

		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Context.Items is read only on the first request; on postback the handlers use the
			// values the controls already hold.
			if(!IsPostBack)
			{
				lblCategory.Text = Context.Items["category"].ToString();
				lblSubcategory.Text = Context.Items["subCategory"].ToString();
				lblEntry.Text = Context.Items["entry"].ToString();
				chkDisplay.Checked = Boolean.Parse(Context.Items["display"].ToString());
				// Only the exact text "Active" selects index 0. Anything else, such as "active" or
				// "Inactive", selects index 1.
				if( Context.Items["status"].ToString() == "Active")
				{
					cmbStatus.SelectedIndex = 0;
				}
				else
				{
					cmbStatus.SelectedIndex = 1;
				}
			}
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
			this.btnConfirmSubmit.Click += new System.EventHandler(this.btnConfirmSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
			this.Unload += new System.EventHandler(this.Page_UnLoad);

		}
		#endregion

		private void btnConfirmSubmit_Click(object sender, System.EventArgs e)
		{
			Parameters.spI_PersonalityStrengthsMaster sqlPara = new Parameters.spI_PersonalityStrengthsMaster(true);

			StoredProcedures.spI_PersonalityStrengthsMaster sqlStatement = new StoredProcedures.spI_PersonalityStrengthsMaster(true);
		
			try
			{
				// An insert happens only for this exact category text. Any other category leaves
				// the page unchanged and shows no message.
				if(lblCategory.Text == "Personality Strengths /Personal Character")
				{
					sqlPara.SetUpConnection("");
					sqlPara.Param_Strength = new SqlString(lblEntry.Text);
					sqlPara.Param_isTemp = new SqlBoolean(false);
					sqlPara.Param_subCategorySid = this.getSubCategoryid("subCategoryPersonalityStrengthsMaster",lblSubcategory.Text);
					sqlPara.Param_isDisplayed = new SqlBoolean(chkDisplay.Checked);
					sqlPara.Param_isActive = new SqlBoolean(returnCombovalue());

					// panelSelector runs only if Execute returns without throwing. On an exception
					// the error is handled and the entry panels stay visible.
					sqlStatement.Execute(ref sqlPara);
					panelSelector();
				}
			}
			catch(SqlException exc)
			{
				ErrorHandler.HandleError(exc);
			}
			catch(Exception exc)
			{
				ErrorHandler.HandleError(exc);
			}
			finally
			{
				
				// Close SqlConnections for the stored procedures
				if( null != sqlPara )
				{
					if( null != sqlPara.SqlConnection )
					{					
						sqlPara.SqlConnection.Close();
					}
				}
				if( null != sqlStatement )
				{
					if( null != sqlStatement.Connection )
					{					
						sqlStatement.Connection.Close();
					}
				}
			}
		}

		private bool returnCombovalue()
		{
			// The selected item's text is compared, not its value. So only an item labelled
			// exactly "Active" saves isActive as true.
			if(cmbStatus.SelectedItem.Text == "Active")
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		private SqlInt32 getSubCategoryid(string tableName,string subCategoryName)
		{
			Parameters.getSubCategoryId sqlPara = new Parameters.getSubCategoryId(true);
			StoredProcedures.getSubCategoryId sqlStatement = new StoredProcedures.getSubCategoryId(true);
			try
			{
				sqlPara.SetUpConnection("");
				sqlPara.Param_tablename = new SqlString(tableName);
				sqlPara.Param_subcategoryname = new SqlString(subCategoryName);
				// With CommandBehavior.CloseConnection, closing dr in the finally block also
				// closes the connection the reader used.
				sqlStatement.Execute(ref sqlPara, ref dr, CommandBehavior.CloseConnection);
				if(dr.Read())
				{
					// Only column 0 of the first row is read. Any further matching rows are
					// ignored.
					iSubcateogryid = new SqlInt32(dr.GetInt32(0));	
				}
			}
			catch(SqlException exc)
			{
				ErrorHandler.HandleError(exc);
			}
			catch(Exception exc)
			{
				ErrorHandler.HandleError(exc);
			}
			finally
			{
				if( null != dr )
				{
					dr.Close();
				}
					if( null != sqlPara )
				{
					if( null != sqlPara.SqlConnection )
					{					
						sqlPara.SqlConnection.Close();
					}
				}
				if( null != sqlStatement )
				{
					if( null != sqlStatement.Connection )
					{					
						sqlStatement.Connection.Close();
					}
				}
			}
			return iSubcateogryid;
		}

		private void panelSelector()
		{
			// Shows the confirmation title, message and add-more link, and hides the entry, button
			// and data view panels.
			pnlConfirtitle.Visible = true;
			pnlConfirmmessage.Visible = true;
			pnlAddmorelnk.Visible = true;
			pnlDataentry.Visible = false;
			pnlButton.Visible = false;
			pnlDataView.Visible = false;
		}
	}
}
