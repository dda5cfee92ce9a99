/*
 * Finishes a two-step data entry. On first request it copies the category, subcategory, entry
 * text, job position, display flag and status into labels and controls; the previous page left
 * these in Context.Items. On confirm it inserts the entry through one of two stored procedures,
 * chosen by the category label. Just before the insert, the position and subcategory ids are
 * looked up through the shared reader field dr, whose connection closes with the reader. After the
 * confirm handler runs, panelSelector swaps the form for the confirmation view.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using scirecdotnet.DataClasses.Admin;
using scirecdotnet.DataClasses.Admin.Parameters;
using scirecdotnet.DataClasses.Admin.StoredProcedures;
using com.brilabex.template;

namespace UI.Admin.NewData
{	  
	public class ConfirmandSubmit2 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblCategory;
		protected System.Web.UI.WebControls.Label lblSubcategory;
		protected System.Web.UI.WebControls.Panel pnlDataviewtitle;
		protected System.Web.UI.WebControls.Panel pnlConrimtitle;
		protected System.Web.UI.WebControls.Label lblEntry;
		protected System.Web.UI.WebControls.Label lblJobPosition;
		protected System.Web.UI.WebControls.CheckBox chkDisplay;
		protected System.Web.UI.WebControls.DropDownList cmbStatus;
		protected System.Web.UI.WebControls.Panel pnlDataview;
		protected System.Web.UI.WebControls.Panel pnlConfirmmsg;
		protected System.Web.UI.WebControls.Button btnConfirm;
		protected System.Web.UI.WebControls.Panel pnlButton;
		protected System.Web.UI.WebControls.HyperLink lnkAddmore;
		protected System.Web.UI.WebControls.Panel pnlAddmore;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.Label lblException;
		/// <summary>
		/// Shared by getSubCategoryid and getPositionId, and each lookup reassigns and closes it.
		/// Page_UnLoad closes it again if a request ends with it still open.
		/// </summary>
		protected System.Data.SqlClient.SqlDataReader dr;
		/// <summary>
		/// Holds the result of the latest id lookup, and both lookup methods return it.
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 i;
		private void Page_UnLoad(object sender, System.EventArgs e)
		{
			if(dr != null)
			{
				dr.Close();
			}
		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Context.Items lives only for the current request, so the values are read once, on
			// the request that arrives by transfer. A missing key makes ToString throw here.
			if (!IsPostBack)
			{
				lblCategory.Text = this.Context.Items["category1"].ToString();
				lblSubcategory.Text = this.Context.Items["subcategory2"].ToString();
				lblEntry.Text = this.Context.Items["entry1"].ToString();
				lblJobPosition.Text = this.Context.Items["position1"].ToString();
				// Compares against the output of bool.ToString, so only the exact text "True"
				// checks the box.
				if (this.Context.Items["display1"].ToString() == "True")
				{
					chkDisplay.Checked = true;
				}
				else
				{
					chkDisplay.Checked = false;
				}
				// Any status other than "Active" selects the second item.
				if (this.Context.Items["status1"].ToString() == "Active")
				{
					cmbStatus.SelectedIndex = 0;
				}
				else
				{
					cmbStatus.SelectedIndex = 1;
				}
				
			}
					
		}
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the Load, Unload and button Click
		/// handlers are attached before those events are raised.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{		
			this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
			this.Load += new System.EventHandler(this.Page_Load);
			this.Unload += new System.EventHandler(this.Page_UnLoad);
		}

		private void btnConfirm_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only these two label texts lead to an insert; for any other category no
				// procedure runs.
				if (lblCategory.Text == "Achievements/Objectives")
				{
					scirecdotnet.DataClasses.Admin.Parameters.spI_PositionAchievementsMaster param = new scirecdotnet.DataClasses.Admin.Parameters.spI_PositionAchievementsMaster(true);
					scirecdotnet.DataClasses.Admin.StoredProcedures.spI_PositionAchievementsMaster  sproc =  new scirecdotnet.DataClasses.Admin.StoredProcedures.spI_PositionAchievementsMaster(true);

					try
					{
						param.SetUpConnection("");
						param.Param_Achievement = lblEntry.Text;
						param.Param_positionNameSid = getPositionId(lblJobPosition.Text);
						param.Param_isTemp = false;
						// The dropdown values must be texts Convert.ToBoolean accepts, such as
						// "True" or "False". Any other value throws FormatException, which the
						// inner catch handles.
						param.Param_isActive = Convert.ToBoolean(this.cmbStatus.SelectedValue);
						param.Param_isDisplayed = this.chkDisplay.Checked;
						// The table name selects which subcategory table the lookup searches, so
						// one procedure serves both categories.
						param.Param_subCategorySid = getSubCategoryid("subCategoryPositionAchievementsMaster",lblSubcategory.Text);		
						sproc.Execute(ref param);	
				
					}
					catch (Exception generalSaveEx)
					{
						//Handling general errors
						ErrorHandler.HandleError(generalSaveEx);
					}
					finally
					{
						//Destroying the sql objects if they are not null
						if (param != null)
						{
							if (param.SqlConnection != null)
							{
								param.SqlConnection.Close();
							}
						}
						if (sproc != null)
						{
							if (sproc.Connection != null)
							{
								sproc.Connection.Close();
							}
						}
					}

				}
				else if (lblCategory.Text == "Responsibilities")
				{
					scirecdotnet.DataClasses.Admin.Parameters.spI_PositionResponsibilitiesMaster param = new scirecdotnet.DataClasses.Admin.Parameters.spI_PositionResponsibilitiesMaster(true);
					scirecdotnet.DataClasses.Admin.StoredProcedures.spI_PositionResponsibilitiesMaster  sproc =  new scirecdotnet.DataClasses.Admin.StoredProcedures.spI_PositionResponsibilitiesMaster(true);
					try
					{
						param.SetUpConnection("");
						param.Param_Description = lblEntry.Text;
						param.Param_positionNameSid = getPositionId(lblJobPosition.Text);
						param.Param_isTemp = false;
						param.Param_isActive = Convert.ToBoolean(this.cmbStatus.SelectedValue);
						param.Param_isDisplayed = this.chkDisplay.Checked;
						param.Param_subCategorySid = getSubCategoryid("subCategoryPositionResponsibilitiesMaster",lblSubcategory.Text);		
						sproc.Execute(ref param);	

					}
					catch (Exception generalSaveEx)
					{
						//Handling general errors
						ErrorHandler.HandleError(generalSaveEx);
					}
					finally
					{
						//Destroying the sql objects if they are not null
						if (param != null)
						{
							if (param.SqlConnection != null)
							{
								param.SqlConnection.Close();
							}
						}
						if (sproc != null)
						{
							if (sproc.Connection != null)
							{
								sproc.Connection.Close();
							}
						}
					}
				}

				// Runs after either branch, even when the inner catch handled a save error. The
				// confirmation panels therefore show whenever no exception escapes the branch.
				panelSelector();
			
			}
			catch (SqlException sqlex)
			{
				//Handling SQL Exceptions
				ErrorHandler.HandleError(sqlex);
			}
			
			catch(Exception e1)
			{
				//Handling General Exceptions
				ErrorHandler.HandleError(e1);
			}
		}
		/// <summary>
		/// Runs the subcategory lookup procedure with the given table and name and returns the
		/// first column of the first row. Because i is reset first, it returns SqlInt32.Null when
		/// there is no row or the call fails. For example,
		/// "subCategoryPositionResponsibilitiesMaster" with the subcategory label's text yields
		/// that subcategory's id.
		/// </summary>
		private SqlInt32 getSubCategoryid (string tableName,string subCategoryName)
		{	
			i = SqlInt32.Null;
			scirecdotnet.DataClasses.Admin.Parameters.getSubCategoryId param = new scirecdotnet.DataClasses.Admin.Parameters.getSubCategoryId(true);
			scirecdotnet.DataClasses.Admin.StoredProcedures.getSubCategoryId  sproc =  new scirecdotnet.DataClasses.Admin.StoredProcedures.getSubCategoryId(true);

			try
			{
				param.SetUpConnection("");
				param.Param_tablename = tableName;
				param.Param_subcategoryname = subCategoryName;
				// CloseConnection ties the connection to the reader, so closing dr in finally also
				// releases the connection.
				sproc.Execute(ref param, ref dr,CommandBehavior.CloseConnection);	
				if (dr.Read())
				{
					i = dr.GetInt32(0);                
				}
			}	
			catch(Exception e)
			{
				ErrorHandler.HandleError(e);

			}
			finally
			{
				if(dr != null)
				{
					dr.Close();
				}
				//Destroying the sql objects if they are not null
				if (param != null)
				{
					if (param.SqlConnection != null)
					{
						param.SqlConnection.Close();
					}
				}
				if (sproc != null)
				{
					if (sproc.Connection != null)
					{
						sproc.Connection.Close();
					}
				}
			}
			return i;
   
		}

		
		/// <summary>
		/// Runs the position lookup with the given position name and returns i, which is set from
		/// the first column of the first row when the reader yields one. The reader closes its
		/// connection when it is closed in finally.
		/// </summary>
		public SqlInt32 getPositionId(string strPositionName)
		{
			scirecdotnet.DataClasses.Admin.Parameters.spGetPositionId param=new scirecdotnet.DataClasses.Admin.Parameters.spGetPositionId(true);
			scirecdotnet.DataClasses.Admin.StoredProcedures.spGetPositionId  sproc=new scirecdotnet.DataClasses.Admin.StoredProcedures.spGetPositionId(true);

			try
			{
				param.SetUpConnection("");
				param.Param_positionname = strPositionName;
				sproc.Execute(ref param, ref dr,CommandBehavior.CloseConnection);				
                if (dr.Read())
				{
					i= dr.GetInt32(0);
				}
			}	
			catch(Exception e)
			{
				ErrorHandler.HandleError(e);

			}
			finally
			{
				if(dr != null)
				{
					dr.Close();
				}
				//Destroying the sql objects if they are not null
				if (param != null)
				{
					if (param.SqlConnection != null)
					{
						param.SqlConnection.Close();
					}
				}
				if (sproc != null)
				{
					if (sproc.Connection != null)
					{
						sproc.Connection.Close();
					}
				}
			}
			return i ;
		}
		/// <summary>
		/// Switches to the confirmation view. The confirm title, message and add-more link appear,
		/// while the data view, its title and the button panel are hidden.
		/// </summary>
		private void panelSelector()
		{
			
			pnlConrimtitle.Visible = true;
			pnlConfirmmsg.Visible = true;
			pnlAddmore.Visible = true;
			pnlDataview.Visible = false;
			pnlButton.Visible = false;
			pnlDataviewtitle.Visible = false;
			
		}
	}
}
