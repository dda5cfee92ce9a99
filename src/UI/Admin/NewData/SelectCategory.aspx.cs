/*
 * Admin page where the user picks a category and a subcategory, then moves on to the next step.
 * Changing the category runs a stored procedure through a parameter wrapper and a procedure
 * wrapper, which leave a SqlDataReader in the shared dr field. The change handler reads dr to
 * refill the subcategory list, and the page's Unload handler closes it. The Next button stores
 * both selected texts in the session and redirects by category index.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;

namespace UI.Admin.NewData 
{
	public class SelectCategory : System.Web.UI.Page 
	{
		protected System.Web.UI.WebControls.DropDownList cmbCategory;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.DropDownList cmbSubcategory;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.WebControls.Label lblException;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;		
		protected string category;
		/// <summary>
		/// Opened by getSubCategoroy, read by cmbCategory_SelectedIndexChanged and closed in
		/// Page_UnLoad, all within one request.
		/// </summary>
		protected SqlDataReader dr;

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
			this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.Load += new System.EventHandler(this.Page_Load);
			this.Unload += new System.EventHandler(this.Page_UnLoad);
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Registers a hidden field named by postEventSourceID with the value "btnNext" on
			// every request.
			Page.ClientScript.RegisterHiddenField(postEventSourceID ,"btnNext");
		}

		private void Page_UnLoad(object sender, System.EventArgs e)
		{
			// dr is set only on requests where the category changed.
			if(dr != null)
			{
				dr.Close();
			}
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// Nothing is stored or redirected unless both required validators pass.
			if (Page.IsValid == true)
			{
				try
				{
					// The next page reads both selections from the session by these keys.
					Session["category"] = cmbCategory.SelectedItem.Text;
					Session["subcategory"] = cmbSubcategory.SelectedItem.Text; 
					
					// cmbCategory schould corresspond to the rec types as follows:
					// 1 = Geo, 2 = Geo, 3 = Func, 4 = Indu
					if ( cmbCategory.SelectedIndex == 3 )
					{ 

						// Search parameters for Industry and Functional can be entered in AddNewEntry.aspx
						Response.Redirect ("AddNewEntry.aspx");
					}
					else if (cmbCategory.SelectedIndex == 2) 
					{
						//navigate to Create Geo page.
						Response.Redirect ("JobPositionSearch.aspx");
	
					}
					else
					{
						//navigate to Create Func / Indu page.
						Response.Redirect ("JobPositionSearch.aspx");

					}

				
				}
				catch(System.Threading.ThreadAbortException)
				{
					// Response.Redirect ends the request by throwing ThreadAbortException.
					// Rethrowing it keeps that exception out of the general handler below.
					throw;
				}
				catch(Exception ex)
				{
					ErrorHandler.HandleError(ex);

				}
			}
			
		}

		/// <summary>
		/// Runs the subcategory procedure for the given category name and leaves its reader in dr.
		/// On failure it logs the error and passes it to ErrorHandler, leaving dr as it was.
		/// </summary>
		private void getSubCategoroy(string Category)
		{
			scirecdotnet.DataClasses.Admin.Parameters.spGetSubCategory objParam = new scirecdotnet.DataClasses.Admin.Parameters.spGetSubCategory(true);
			scirecdotnet.DataClasses.Admin.StoredProcedures.spGetSubCategory objSP = new scirecdotnet.DataClasses.Admin.StoredProcedures.spGetSubCategory(true);
			
			try
			{
				objParam.SetUpConnection("");
				
				objParam.Param_categoryname = new SqlString(Category);
				
				objSP.Execute(ref objParam, out dr);
				
			}
			catch(Exception ex)
			{
				Brilabex.Admin.Framework.Logger logger = new Brilabex.Admin.Framework.Logger();
				logger.Write("Error in CreateSearch.aspx.cs inside Create_Click event: "+ex.Message,2,"Database Error","00",Session);
				ErrorHandler.HandleError(ex);
				
			}
			finally
			{
				// Both wrappers' connections are closed, if set, whether execution succeeded or
				// failed.
				if(objParam != null)
				{
					if(objParam.SqlConnection != null)
					{
						objParam.SqlConnection.Close();
					}
				}
				
				if(objSP != null)
				{
					if(objSP.Connection != null)
					{
						objSP.Connection.Close();
					}
				}
			}
			
		}

		/// <summary>
		/// Resets the subcategory list to a single placeholder item, which is then the selected
		/// item.
		/// </summary>
		private void clearCombo()
		{
			cmbSubcategory.Items.Clear();
			cmbSubcategory.Items.Add("--Select Sub Category--");
			cmbSubcategory.SelectedItem.Text = "--Select Sub Category--";
		}

		private void cmbCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			getSubCategoroy(cmbCategory.SelectedItem.Text);

			try
			{
				clearCombo();
				
				// Adds column 1 of each row as a subcategory entry. If dr is null because the
				// query failed, the exception thrown here goes to ErrorHandler.
				while (dr.Read())
				{
					cmbSubcategory.Items.Add(dr.GetString(1));
				}
			}
			catch(SqlException sqlEx)
			{
				ErrorHandler.HandleError(sqlEx);
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
				
			}
			finally
			{
				
			}
		}

	}
}
