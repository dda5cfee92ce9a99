/*
 * Lists the achievement or responsibility entries that match a job position name, and lets an
 * admin change each row's displayed flag and active status. The "option" query value decides which
 * panel is shown, which grid gets the extra columns, which stored procedure option is sent and
 * which grid is bound. Page_Load adds the columns, fills the position label, runs the search into
 * resultDS and binds it. During binding, the ItemDataBound handlers swap in item templates so each
 * row's checkbox and dropdown start from its own data. The row's Process button raises
 * EditCommand, which reads those controls and runs an update procedure.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlTypes;

using scirecdotnet;
using scirecdotnet.DataClasses.Admin.Parameters;
using scirecdotnet.DataClasses.Admin.StoredProcedures;
using BrilaBex.CommonClasses;
using UI.Admin.NewData;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;

namespace UI.Admin.ManageData
{
	/// <summary>
	/// Summary description for JobPositionEdit.
	/// </summary>
	public class JobPositionEdit : System.Web.UI.Page
	{
		/// <summary>
		/// Runs on every request, postbacks included, so the grid is rebuilt and rebound each time.
		/// The columns must be added before getResultSet binds, because binding creates each row's
		/// cells from the column set that exists at that moment.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			panelSelector();
			fnAddTemplateColoumn(this.Request.QueryString["option"]);
	
			if(Request.QueryString["jobposition"] != null)
			{
				lblJobposition.Text = HttpUtility.HtmlEncode(Request.QueryString["jobposition"]);
			}
			else
			{
				// Context.Items only lasts for the current request, so this fallback finds a value
				// only if one was stored earlier in this same request, such as before a
				// Server.Transfer.
				if(Context.Items["jobposition"] != null)
				{
					lblJobposition.Text = HttpUtility.HtmlEncode(Context.Items["jobposition"].ToString());
				}
			}
						
			// getResultSet returns false both when the search returns no rows and when an
			// exception was handled, so either case shows the no-records panel.
			if(getResultSet()==false)
			{
				pnlNorecords.Visible = true;
			}

		}
		protected Panel Panel1;
		protected Panel Panel2;
		protected TextBox txtJobposition;
		protected Button btnKeysearch;
		protected Panel pnlNorecords;
		protected Label lblJobposition;
		protected HyperLink lnkAddmore;
		protected DataGrid dgAchievement;
		protected DataGrid dgResponsibility;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected Label lblException;
		/// <summary>
		/// Filled by getResultSet and then read by bindGrid, both ItemDataBound handlers and the
		/// paging handlers within the same request. It is not kept between requests.
		/// </summary>
		DataSet resultDS;
		protected string strCheckDS;
		protected com.brilabex.template.ContentRegion body;
		/// <summary>
		/// These column objects are shared by both grids, but only one grid receives them per
		/// request. Their ItemTemplate properties are replaced while rows are bound.
		/// </summary>
		protected TemplateColumn isDisplayedCol = new TemplateColumn();
		protected TemplateColumn isActiveCol = new TemplateColumn();
		protected HyperLinkColumn EditHyperLink = new HyperLinkColumn();
		protected HyperLinkColumn ViewHyperLink = new HyperLinkColumn();
		protected EditCommandColumn EditCommandCol = new EditCommandColumn();
		protected ConfirmandSubmit2 objConfirmobject = new ConfirmandSubmit2();

        /// <summary>
        /// tempalte class contains status column
        /// </summary>
		private class StatusTemplateCol : ITemplate
		{

			private ListItemType templateType;
			private string coloumnName;
			private int intIndex;

			public StatusTemplateCol(ListItemType type,string colName,int selecteInd)
			{
				templateType = type;
				coloumnName = colName;
				intIndex = selecteInd;
			}

			/// <summary>
			/// The header shows the bold column name. An item shows a dropdown whose index 0 is
			/// "Suspended" and 1 is "Active". Other item types receive no control.
			/// </summary>
			public void InstantiateIn(Control container)
			{
				Literal lc = new Literal();
				switch(templateType)
				{
					case ListItemType.Header:
						lc.Text = "<B>"+coloumnName+"</B>";
						container.Controls.Add(lc);
						break;
					case ListItemType.Item:
						DropDownList ddList = new DropDownList();
						ddList.Items.Add("Suspended");
						ddList.Items.Add("Active");
						ddList.SelectedIndex = intIndex;
						container.Controls.Add(ddList);
						break;
				}
			}
		}	
        /// <summary>
        /// template class contains isdisplayedcol
        /// </summary>
		private class IdDisplayedTemplateCol : ITemplate
		{
			private ListItemType templateType;
			private string coloumnName;
			private bool boolChecked;

			public IdDisplayedTemplateCol(ListItemType type,string colName,bool ischecked)
			{
				templateType = type;
				coloumnName = colName;
				boolChecked = ischecked;
			}
			/// <summary>
			/// The header shows the bold column name, and an item shows a checkbox preset from the
			/// value given to the constructor. Other item types receive nothing.
			/// </summary>
			public void InstantiateIn(Control container)
			{
				Literal lc = new Literal();
				switch(templateType)
				{
					case ListItemType.Header:
						lc.Text = "<B>"+coloumnName+"</B>";
						container.Controls.Add(lc);
						break;
					case ListItemType.Item:
						CheckBox chkBox = new CheckBox();
						chkBox.Checked = boolChecked;
						container.Controls.Add(chkBox);
						break;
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
			this.btnKeysearch.Click += new System.EventHandler(this.btnKeysearch_Click);
			this.dgAchievement.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgAchievement_PageIndexChanged);
			this.dgAchievement.EditCommand += new DataGridCommandEventHandler(this.dgAchievement_EditCommand);
			this.dgAchievement.ItemDataBound +=new DataGridItemEventHandler(dgAchievement_ItemDataBound);
			this.dgResponsibility.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgResponsibility_PageIndexChanged);
			this.dgResponsibility.EditCommand += new DataGridCommandEventHandler(this.dgResponsibility_EditCommand);
			this.dgResponsibility.ItemDataBound +=new DataGridItemEventHandler(dgResponsibility_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Transfers back to this page with the typed name as jobposition. The option is kept only
		/// when it is "Respose"; any other value becomes "achivement".
		/// </summary>
		private void btnKeysearch_Click(object sender, System.EventArgs e)
		{
			if(Request.QueryString["option"] == "Respose")
			{
				Server.Transfer("JobPositionEdit.aspx?option=Respose&jobposition=" + txtJobposition.Text);
			}
			else
			{
				Server.Transfer("JobPositionEdit.aspx?option=achivement&jobposition=" + txtJobposition.Text);
			}
		}

		/// <summary>
		/// The option "Respose" sends "Responsibiltes" to the search procedure, and every other
		/// option, including none, sends "Achievement". The grid is bound only when the first table
		/// has rows. Exceptions go to ErrorHandler and leave the result false.
		/// </summary>
		private bool getResultSet()
		{
			scirecdotnet.DataClasses.Admin.Parameters.spJobpositionsearch objParam=null;
			scirecdotnet.DataClasses.Admin.StoredProcedures.spJobpositionsearch objSP = null;

			bool bgetResultSet = false;
			try
			{
				objParam = new scirecdotnet.DataClasses.Admin.Parameters.spJobpositionsearch(true);
				objSP = new scirecdotnet.DataClasses.Admin.StoredProcedures.spJobpositionsearch(true);
				objParam.SetUpConnection("");

				if(Request.QueryString["option"] == "Respose")
				{
					objParam.Param_option = new SqlString("Responsibiltes");
				}
				else
				{
					objParam.Param_option = new SqlString("Achievement");
				}
				
				if(Request.QueryString["jobposition"] != null)
				{
					objParam.Param_jobposition = new SqlString(Request.QueryString["jobposition"]); 
				}
				else
				{
					// With no jobposition in the query string, the label's encoded text is decoded
					// back to the raw name that Page_Load encoded.
					objParam.Param_jobposition = new SqlString(HttpUtility.HtmlDecode(lblJobposition.Text)); 
				}

				objSP.Execute(ref objParam,ref resultDS);
				if(resultDS.Tables[0].Rows.Count > 0)
				{
					bindGrid();
					
					bgetResultSet = true;
				}
				else
				{
					bgetResultSet = false;
				}
				
			}
			catch(System.Data.SqlClient.SqlException sqlEx)
			{
				ErrorHandler.HandleError(sqlEx);
			}
			catch(Exception objException)
			{
				ErrorHandler.HandleError(objException);
			}
			finally
			{
				// Both connection holders are closed here whether the search succeeded or threw.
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
			return bgetResultSet;
		}

		/// <summary>
		/// Binds the grid that matches the option used in getResultSet, so the data shape and the
		/// grid's columns agree.
		/// </summary>
		private void bindGrid()
		{
			try
			{	
				if(Request.QueryString["option"] == "Respose")
				{
					dgResponsibility.DataSource = resultDS;
					dgResponsibility.DataBind();
				}
				else
				{
					dgAchievement.DataSource = resultDS;
					dgAchievement.DataBind();
				}
			}
			catch(Exception objException)
			{
				ErrorHandler.HandleError(objException);
			}
		}
		/// <summary>
		/// Only an option of exactly "achivement" shows Panel1. Any other value, or no value, shows
		/// Panel2.
		/// </summary>
		private void panelSelector()
		{
			if(Request.QueryString["option"]== "achivement")
			{
				Panel1.Visible = true;
			}
			else
			{
				Panel2.Visible = true;
			}
		}

		/// <summary>
		/// The index 1 and true passed to the header templates have no effect, because header
		/// instances only render the column name. The View and Edit links put each row's Sid into
		/// the URL and carry the current option along.
		/// </summary>
		private void fnAddTemplateColoumn(string strOption)
		{
			isActiveCol.HeaderTemplate = new StatusTemplateCol(ListItemType.Header,"Status",1);
			isDisplayedCol.HeaderTemplate = new IdDisplayedTemplateCol(ListItemType.Header,"IsDisplayed",true);
			ViewHyperLink.HeaderText = "View";
			ViewHyperLink.Text = "View";
			ViewHyperLink.DataNavigateUrlField = "Sid";
			ViewHyperLink.DataNavigateUrlFormatString = "ViewDataItem.aspx?sid={0}&option="+Request.QueryString["option"];
			EditHyperLink.HeaderText = "Edit";
			EditHyperLink.Text = "Edit";
			EditHyperLink.DataNavigateUrlField = "Sid";
			EditHyperLink.DataNavigateUrlFormatString = "EditItem.aspx?sid={0}&option="+Request.QueryString["option"];
			EditCommandCol.HeaderText = "Proccess";
			EditCommandCol.EditText = "Process";
			EditCommandCol.CancelText = "Process";
			EditCommandCol.ButtonType  = ButtonColumnType.PushButton;
			
			if(Request.QueryString["option"] == "achivement")
			{

				dgAchievement.Columns.Add(isDisplayedCol);
				dgAchievement.Columns.Add(isActiveCol);
				dgAchievement.Columns.Add(ViewHyperLink);
				dgAchievement.Columns.Add(EditHyperLink);
				dgAchievement.Columns.Add(EditCommandCol);

				// Indexes 3 and 4 are the isDisplayed and status columns only when the grid
				// already holds three columns before these are added. The EditCommand handlers
				// read Cells[3] and Cells[4] on the same basis.
				dgAchievement.Columns[3].ItemStyle.HorizontalAlign = HorizontalAlign.Center;
				dgAchievement.Columns[4].ItemStyle.HorizontalAlign = HorizontalAlign.Center;
			}
			else
			{
				dgResponsibility.Columns.Add(isDisplayedCol);
				dgResponsibility.Columns.Add(isActiveCol);
				dgResponsibility.Columns.Add(ViewHyperLink);
				dgResponsibility.Columns.Add(EditHyperLink);
				dgResponsibility.Columns.Add(EditCommandCol);

				dgResponsibility.Columns[3].ItemStyle.HorizontalAlign = HorizontalAlign.Center;
				dgResponsibility.Columns[4].ItemStyle.HorizontalAlign = HorizontalAlign.Center;
			}


		}

		/// <summary>
		/// The header is also bound, with ItemIndex -1, so on the header intRow points at the first
		/// row of the page. That is how the first item gets its own template.
		/// </summary>
		private void dgAchievement_ItemDataBound(object sender,DataGridItemEventArgs e)
		{
			// The templates set here build the next item, so they come from the row after this
			// one, counted over the whole result and not only this page.
			int intRow = e.Item.ItemIndex+1+dgAchievement.CurrentPageIndex*dgAchievement.PageSize;
			
			// For example, on page index 1 with PageSize 10, item 0 gives intRow 11, the data row
			// for the page's second item. For the last row intRow is past the end, so no template
			// is replaced.
			if(intRow <= resultDS.Tables[0].Rows.Count - 1)
			{
				// In this result, field 4 holds the active flag and field 3 the displayed flag. A
				// null active flag gives "Suspended".
				if(DBNull.Value != resultDS.Tables[0].Rows[intRow].ItemArray[4])
				{
					if(bool.Parse(resultDS.Tables[0].Rows[intRow].ItemArray[4].ToString())==true)
					{
						isActiveCol.ItemTemplate = new StatusTemplateCol(ListItemType.Item,"Coloumn1",1);
					}
					else
					{
						isActiveCol.ItemTemplate = new StatusTemplateCol(ListItemType.Item,"Coloumn1",0);
					}
				}
				else
				{
					isActiveCol.ItemTemplate = new StatusTemplateCol(ListItemType.Item,"Coloumn1",0);
				}
				// The displayed field must have text that bool.Parse accepts, or this throws.
				isDisplayedCol.ItemTemplate = new IdDisplayedTemplateCol(ListItemType.Item,"Coloumn2",bool.Parse(resultDS.Tables[0].Rows[intRow].ItemArray[3].ToString()));
			}
		
		}

		/// <summary>
		/// Same scheme as the achievement handler, but here field 3 is the active flag and field 4
		/// the displayed flag.
		/// </summary>
		private void dgResponsibility_ItemDataBound(object sender,DataGridItemEventArgs e)
		{
			int intRow = e.Item.ItemIndex+1+dgResponsibility.CurrentPageIndex*dgResponsibility.PageSize;
		
		
			if(intRow <= resultDS.Tables[0].Rows.Count - 1)
			{
				if(DBNull.Value != resultDS.Tables[0].Rows[intRow].ItemArray[3])
				{
					// Active only when the value's text is exactly "True", which is how a boolean
					// column prints. Any other text gives "Suspended".
					if(resultDS.Tables[0].Rows[intRow].ItemArray[3].ToString()== "True")
					{
						isActiveCol.ItemTemplate = new StatusTemplateCol(ListItemType.Item,"Coloumn1",1);
					}
					else
					{
						isActiveCol.ItemTemplate = new StatusTemplateCol(ListItemType.Item,"Coloumn1",0);
					}
				}
				else
				{
					isActiveCol.ItemTemplate = new StatusTemplateCol(ListItemType.Item,"Coloumn1",0);
				}
				isDisplayedCol.ItemTemplate = new IdDisplayedTemplateCol(ListItemType.Item,"Coloumn2",bool.Parse(resultDS.Tables[0].Rows[intRow].ItemArray[4].ToString()));
			}
		
		}

		/// <summary>
		/// Fired by the Process push button. EditItemIndex is never set, so the row stays in normal
		/// mode. The update is built from the row's bound cell text and from the current state of
		/// its template controls.
		/// </summary>
		private void dgResponsibility_EditCommand(object source, DataGridCommandEventArgs e)
		{
			scirecdotnet.DataClasses.Admin.Parameters.spU_PositionResponsibilitiesMaster objpositionDesignation = new scirecdotnet.DataClasses.Admin.Parameters.spU_PositionResponsibilitiesMaster(true);
			scirecdotnet.DataClasses.Admin.StoredProcedures.spU_PositionResponsibilitiesMaster objSp = new scirecdotnet.DataClasses.Admin.StoredProcedures.spU_PositionResponsibilitiesMaster(true);
			try
			{
				// Cell 3 holds the displayed checkbox and cell 4 the status dropdown, each as the
				// only control its template added.
				CheckBox chkBox = (CheckBox)e.Item.Cells[3].Controls[0];
				DropDownList ddList = (DropDownList)e.Item.Cells[4].Controls[0];
				objpositionDesignation = new scirecdotnet.DataClasses.Admin.Parameters.spU_PositionResponsibilitiesMaster(true);
				objSp = new scirecdotnet.DataClasses.Admin.StoredProcedures.spU_PositionResponsibilitiesMaster(true);
				objpositionDesignation.SetUpConnection("");
				objpositionDesignation.Param_Description = new SqlString(e.Item.Cells[0].Text);
				// SqlBoolean from an int treats nonzero as true, so "Active" (index 1) saves true
				// and "Suspended" (index 0) saves false.
				objpositionDesignation.Param_isActive = new SqlBoolean(ddList.SelectedIndex);
				objpositionDesignation.Param_isDisplayed = new SqlBoolean(chkBox.Checked);
				// Cell 2 must hold a whole number; otherwise int.Parse throws and the general
				// handler reports it. Cell 1's position name is looked up as a position id.
				objpositionDesignation.Param_Sid = new SqlInt32(int.Parse(e.Item.Cells[2].Text));
				objpositionDesignation.Param_positionNameSid = objConfirmobject.getPositionId(e.Item.Cells[1].Text);
				objSp.Execute(ref objpositionDesignation);
			}
			catch(System.Data.SqlClient.SqlException sqlEx)
			{
				ErrorHandler.HandleError(sqlEx);
			}
			catch(Exception objException)
			{
				ErrorHandler.HandleError(objException);
			}
			finally
			{
				if(objpositionDesignation != null)
				{
					if(objpositionDesignation.SqlConnection != null)
					{
						objpositionDesignation.SqlConnection.Close();
					}
				}
				if(objSp != null)
				{
					if(objSp.Connection != null)
					{
						objSp.Connection.Close();
					}
				}
			}
		}

		/// <summary>
		/// Same flow as the responsibility update, but for achievements: cell 0 is sent as the
		/// achievement text to the achievement update procedure.
		/// </summary>
		private void dgAchievement_EditCommand(object source, DataGridCommandEventArgs e)
		{

			scirecdotnet.DataClasses.Admin.Parameters.spU_PositionAchievementsMaster objpositionDesignation =  null;
			scirecdotnet.DataClasses.Admin.StoredProcedures.spU_PositionAchievementsMaster objSp =  null;
			try
			{
				
				CheckBox chkBox = (CheckBox)e.Item.Cells[3].Controls[0];
				DropDownList ddList = (DropDownList)e.Item.Cells[4].Controls[0];
				objpositionDesignation = new scirecdotnet.DataClasses.Admin.Parameters.spU_PositionAchievementsMaster(true);
				objSp = new scirecdotnet.DataClasses.Admin.StoredProcedures.spU_PositionAchievementsMaster(true);
				objpositionDesignation.SetUpConnection("");
				objpositionDesignation.Param_Achievement = new SqlString(e.Item.Cells[0].Text);
				objpositionDesignation.Param_isActive = new SqlBoolean(ddList.SelectedIndex);
				objpositionDesignation.Param_isDisplayed = new SqlBoolean(chkBox.Checked);
				objpositionDesignation.Param_Sid = new SqlInt32(int.Parse(e.Item.Cells[2].Text));
				objpositionDesignation.Param_positionNameSid = objConfirmobject.getPositionId(e.Item.Cells[1].Text);
				objSp.Execute(ref objpositionDesignation);
			}
			catch(System.Data.SqlClient.SqlException sqlEx)
			{
				ErrorHandler.HandleError(sqlEx);
			}
			catch(Exception objException)
			{
				ErrorHandler.HandleError(objException);
			}
			finally
			{
				if(objpositionDesignation != null)
				{
					if(objpositionDesignation.SqlConnection != null)
					{
						objpositionDesignation.SqlConnection.Close();
					}
				}
				if(objSp != null)
				{
					if(objSp.Connection != null)
					{
						objSp.Connection.Close();
					}
				}
			}
		}

		/// <summary>
		/// DataBind reuses the DataSource that bindGrid set during Page_Load in this same request.
		/// Postback events run after Load, so resultDS is already filled here.
		/// </summary>
		private void dgAchievement_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			try
			{
				dgAchievement.CurrentPageIndex = e.NewPageIndex;
				dgAchievement.DataBind();
													
			}
			catch(Exception objException)
			{
				ErrorHandler.HandleError(objException);
			}
		}

		/// <summary>
		/// Like the achievement pager, this rebinds from the DataSource that Page_Load set in this
		/// request. The ItemDataBound handler uses the new CurrentPageIndex to find each page's
		/// rows.
		/// </summary>
		private void dgResponsibility_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			try
			{
				dgResponsibility.CurrentPageIndex = e.NewPageIndex;
				dgResponsibility.DataBind();

			}
			catch(Exception objException)
			{
				ErrorHandler.HandleError(objException);
			}
		}
	}
}
