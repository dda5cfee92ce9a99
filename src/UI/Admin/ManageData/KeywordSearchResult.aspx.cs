/*
 * Admin page that searches one of three data categories by keyword and lists the hits in that
 * category's DataGrid. The "option" query value picks the category: "achivement", "Respose", or
 * anything else for personality. Page_Load shows that category's panel, adds shared template, link
 * and button columns to its grid, then calls BindResultGrid, which runs the search procedure into
 * dsSearchResult and binds the grid, or shows the no-records panel. While rows bind, each row's
 * status dropdown and displayed checkbox are built from dsSearchResult, and a row's Process button
 * writes both back through that category's update procedure. The search button restarts the page
 * through Server.Transfer with a new keyword.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;
using scirecdotnet.DataClasses.Admin;
using System.Web.UI;
using Parameters = scirecdotnet.DataClasses.Admin.Parameters;
using StoredProcedures = scirecdotnet.DataClasses.Admin.StoredProcedures;

namespace UI.Admin.ManageData
{
	public class KeywordSearchResult : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Panel Panel2;	
		protected System.Web.UI.WebControls.TextBox txtKeyword;
		protected System.Web.UI.WebControls.Button btnKeysearch;
		protected System.Web.UI.WebControls.Label lblKeyword;
		protected System.Web.UI.WebControls.Panel pnlNorecords;
		protected System.Web.UI.WebControls.DataGrid dgAchievement;
		protected System.Web.UI.WebControls.DataGrid dgResponsibility;
		protected System.Web.UI.WebControls.DataGrid dgPersonality;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected System.Web.UI.WebControls.Label lblException;
		/// <summary>
		/// Search hits, filled by BindResultGrid. Every grid uses it as its DataSource, and the
		/// ItemDataBound handlers read it by absolute row number.
		/// </summary>
		protected System.Data.DataSet dsSearchResult;
		protected System.Data.SqlClient.SqlDataReader dr;
		protected string flg=null;
		/// <summary>
		/// Shared column instances. fnAddTemplateColoumn adds them to whichever grid is in use, and
		/// the ItemDataBound handlers swap their ItemTemplate before each row is created.
		/// </summary>
		protected System.Web.UI.WebControls.TemplateColumn isDisplayedCol =new TemplateColumn();
		protected System.Web.UI.WebControls.TemplateColumn isActiveCol = new TemplateColumn();
		protected System.Web.UI.WebControls.TemplateColumn ProcessBtn =new TemplateColumn();
		protected System.Web.UI.WebControls.HyperLinkColumn EditHyperLink = new HyperLinkColumn();
		protected System.Web.UI.WebControls.HyperLinkColumn ViewHyperLink = new HyperLinkColumn();
		protected System.Web.UI.WebControls.EditCommandColumn EditCommandCol = new EditCommandColumn();
		protected System.Web.UI.WebControls.Panel pnlSearchResultfor;
		protected System.Web.UI.WebControls.HyperLink lnkAddmore;
		/// <summary>
		/// Used here only for getPositionId, which turns a row's position name text into the id the
		/// update procedures take.
		/// </summary>
		protected UI.Admin.NewData.ConfirmandSubmit2 objConfirmobject=new UI.Admin.NewData.ConfirmandSubmit2();
		protected string strCategory=null;
		protected com.brilabex.template.ContentRegion body;
		/// <summary>
		/// Result of BindResultGrid. It starts false on each request, so it stays false if the
		/// search throws before it is assigned.
		/// </summary>
		protected bool retrunBool;
	
		/* Methods   */
		
		private void Page_UnLoad(object sender, System.EventArgs e)
		{
			// Closes the reader held in dr at the end of the request, but only when dr has been
			// set.
			if (dr!=null)
			{
				dr.Close();
			}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Order matters. The columns must be on the grid before BindResultGrid binds it, and
			// the keyword label must be filled first because BindResultGrid falls back to it when
			// the query string has no keyword.
			panelSelector();
			fnAddTemplateColoumn(Request.QueryString["option"]);
			if(Request.QueryString["keyword"] !=null)
			{
				lblKeyword.Text=HttpUtility.HtmlEncode(Request.QueryString["keyword"]);
			}
			else
			{
				// Without a keyword in the query string, a value stored in Context.Items for this
				// request is used instead. Either way the text is HTML-encoded before it goes into
				// the label.
				if(Context.Items["keyword"] !=null)
				{
					lblKeyword.Text=HttpUtility.HtmlEncode(Context.Items["keyword"].ToString());
				}
			}
			// The no-records panel shows both for an empty result and for a search that threw
			// before returning rows, since BindResultGrid returns false in both cases.
			if(BindResultGrid()==false)
			{
				pnlNorecords.Visible=true;
			}
			else
			{
				pnlNorecords.Visible=false;
			}
		}

		
		
		#region Web Form Designer generated code
		
		
		protected override void OnInit(System.EventArgs e)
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
			this.btnKeysearch.Click += new System.EventHandler(this.btnKeysearch_Click);
			this.dgAchievement.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgAchievement_PageIndexChanged);
			this.dgAchievement.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgAchievement_EditCommand);
			this.dgAchievement.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgAchievement_ItemDataBound);
			this.dgResponsibility.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgResponsibility_PageIndexChanged);
			this.dgResponsibility.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgResponsibility_EditCommand);
			this.dgResponsibility.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgResponsibility_ItemDataBound);
			this.dgPersonality.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgPersonality_PageIndexChanged);
			this.dgPersonality.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgPersonality_EditCommand);
			this.dgPersonality.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgPersonality_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
			this.Unload += new System.EventHandler(this.Page_UnLoad);

		}
		#endregion

		/// <summary>
		/// Restarts this page with the typed keyword URL-encoded into the query string, keeping the
		/// current category. Server.Transfer runs the page again in the same request, so Page_Load
		/// searches with the new values, and any option other than the two named ones goes on as
		/// personality.
		/// </summary>
		private void btnKeysearch_Click(object sender, System.EventArgs e)
		{
			if(Request.QueryString["option"]=="Respose")
			{
				Server.Transfer("KeywordSearchResult.aspx?option=Respose&keyword=" + Server.UrlEncode(txtKeyword.Text));
			}
			else
			{
				if(Request.QueryString["option"]=="achivement")
				{
					Server.Transfer("KeywordSearchResult.aspx?option=achivement&keyword=" + Server.UrlEncode(txtKeyword.Text));
				}
				else
				{
					Server.Transfer("KeywordSearchResult.aspx?option=personality&keyword=" + Server.UrlEncode(txtKeyword.Text));
				}
			}
		}

		#region dgachivement

		/// <summary>
		/// In the achievement result, column 4 gives the status (DBNull or false means Suspended)
		/// and column 3 the displayed flag, which must hold text that bool.Parse accepts.
		/// </summary>
		private void dgAchievement_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// The templates set here build the next item, so they come from the row after this
			// one, counted over the whole result and not only this page.
			int intRow = e.Item.ItemIndex+1+dgAchievement.CurrentPageIndex*dgAchievement.PageSize;
			// The header binds with ItemIndex -1, which gives the first row of each page its
			// templates. Example: 25 rows, PageSize 10, page index 2: the header gives row 20, and
			// item 4 gives row 25, which is past the last index 24, so nothing is set.
			if (intRow <= (dsSearchResult.Tables[0].Rows.Count-1))
			{
				if (!(System.DBNull.Value==dsSearchResult.Tables[0].Rows[intRow].ItemArray[4]))
				{
					// A true value selects index 1 (Active) in the dropdown; false selects index 0
					// (Suspended).
					if(bool.Parse(dsSearchResult.Tables[0].Rows[intRow].ItemArray[4].ToString()))
					{
						isActiveCol.ItemTemplate = new KeywordSearchResult.StatusTemplateCol(ListItemType.Item,"Coloumn1",1);
					}
					else
					{
						isActiveCol.ItemTemplate = new KeywordSearchResult.StatusTemplateCol(ListItemType.Item,"Coloumn1",0);
					}
				}
				else
				{
					isActiveCol.ItemTemplate = new KeywordSearchResult.StatusTemplateCol(ListItemType.Item,"Coloumn1",0);
				}
				// The checkbox state has no DBNull branch, so column 3 must hold a boolean value.
				isDisplayedCol.ItemTemplate=new  IdDisplayedTemplateCol(ListItemType.Item,"Coloumn2",bool.Parse(dsSearchResult.Tables[0].Rows[intRow].ItemArray[3].ToString()));
			}
		}

		/// <summary>
		/// Page_Load has already bound the grid to this request's search result, so DataBind here
		/// renders that same data again at the new page index.
		/// </summary>
		private void dgAchievement_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			dgAchievement.CurrentPageIndex = e.NewPageIndex;
			dgAchievement.DataBind();
		}
		
		/// <summary>
		/// Handles the Process push button by writing the row's displayed checkbox and status
		/// dropdown back through the achievement update procedure. The grid is not rebound
		/// afterwards.
		/// </summary>
		private void dgAchievement_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			Parameters.spU_PositionAchievementsMaster myCmdParam = null;
			StoredProcedures.spU_PositionAchievementsMaster myProc = null;
			try 
			{
				// Cells 3 and 4 hold the isDisplayed and status columns that fnAddTemplateColoumn
				// appends after three fixed columns. Cell 0 is the text, cell 1 the position name
				// and cell 2 the Sid.
				CheckBox chkE1=(CheckBox)e.Item.Cells[3].Controls[0];
				DropDownList Ddl1=(DropDownList)e.Item.Cells[4].Controls[0];			
				myCmdParam =new Parameters.spU_PositionAchievementsMaster(true);
				myProc = new StoredProcedures.spU_PositionAchievementsMaster(true);
				myCmdParam.SetUpConnection("");
				myCmdParam.Param_Achievement = new System.Data.SqlTypes.SqlString(e.Item.Cells[0].Text);
				// SqlBoolean built from an int is true for any non-zero value, so index 1 (Active)
				// stores true and index 0 (Suspended) stores false.
				myCmdParam.Param_isActive = new System.Data.SqlTypes.SqlBoolean(Ddl1.SelectedIndex);
				myCmdParam.Param_isDisplayed =new System.Data.SqlTypes.SqlBoolean(chkE1.Checked) ;
				// int.Parse throws on non-numeric cell text, and the catch blocks below pass that
				// to ErrorHandler like any SQL failure.
				myCmdParam.Param_Sid = new System.Data.SqlTypes.SqlInt32(int.Parse(e.Item.Cells[2].Text));
				myCmdParam.Param_positionNameSid = objConfirmobject.getPositionId(e.Item.Cells[1].Text);
				myProc.Execute(ref myCmdParam);
			}
			catch (System.Data.SqlClient.SqlException exSql)
			{
				ErrorHandler.HandleError(exSql);
			}
			catch (System.Exception ex) 
			{
				ErrorHandler.HandleError(ex);
			}
			finally
			{
				// Closes whichever connections were created, whether the update succeeded or
				// threw.
				if (myCmdParam!=null)
				{
					if (myCmdParam.SqlConnection!=null)
					{
						myCmdParam.SqlConnection.Close();
					}
				}
				if (myProc!=null)
				{
					if (myProc.Connection!=null)
					{
						myProc.Connection.Close();
					}
				}
			}
		}
		#endregion

		#region dgResponsibility
		/// <summary>
		/// Same steps and cell layout as the achievement handler, with the row text sent as the
		/// description to the responsibilities update procedure.
		/// </summary>
		private void dgResponsibility_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			Parameters.spU_PositionResponsibilitiesMaster myCmdParam = null;
			StoredProcedures.spU_PositionResponsibilitiesMaster myProc = null;
			try 
			{
				CheckBox chkE1=(CheckBox)e.Item.Cells[3].Controls[0];
				DropDownList Ddl1=(DropDownList)e.Item.Cells[4].Controls[0];			  
				myCmdParam =new Parameters.spU_PositionResponsibilitiesMaster(true);
				myProc = new StoredProcedures.spU_PositionResponsibilitiesMaster(true);
				myCmdParam.SetUpConnection("");
				myCmdParam.Param_Description = new System.Data.SqlTypes.SqlString(e.Item.Cells[0].Text);
				myCmdParam.Param_isActive = new System.Data.SqlTypes.SqlBoolean(Ddl1.SelectedIndex);
				myCmdParam.Param_isDisplayed =new System.Data.SqlTypes.SqlBoolean(chkE1.Checked) ;
				myCmdParam.Param_Sid = new System.Data.SqlTypes.SqlInt32(int.Parse( e.Item.Cells[2].Text));
				myCmdParam.Param_positionNameSid = objConfirmobject.getPositionId(e.Item.Cells[1].Text);
				myProc.Execute(ref myCmdParam);
			}
			catch (System.Data.SqlClient.SqlException exSql)
			{
				ErrorHandler.HandleError(exSql);
			}
			catch (System.Exception ex) 
			{
				ErrorHandler.HandleError(ex);
			}
			finally
			{
				if (myCmdParam!=null)
				{
					if (myCmdParam.SqlConnection!=null)
					{
						myCmdParam.SqlConnection.Close();
					}

				}
				if (myProc!=null)
				{
					if (myProc.Connection!=null)
					{
						myProc.Connection.Close();
					}
				}
			}
		}

		/// <summary>
		/// The responsibilities result keeps status in column 3 and the displayed flag in column 4,
		/// the reverse of the achievement order. Row numbering works as in
		/// dgAchievement_ItemDataBound.
		/// </summary>
		private void dgResponsibility_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			int intRow = e.Item.ItemIndex+1+dgResponsibility.CurrentPageIndex*dgResponsibility.PageSize;
			if(intRow <= (dsSearchResult.Tables[0].Rows.Count-1))
			{
				if( System.DBNull.Value!= dsSearchResult.Tables[0].Rows[intRow].ItemArray[3])
				{
									
					// Only the exact text "True" selects Active; any other text selects Suspended.
					if(dsSearchResult.Tables[0].Rows[intRow].ItemArray[3].ToString()=="True")
					{
						isActiveCol.ItemTemplate = new KeywordSearchResult.StatusTemplateCol(ListItemType.Item,"Coloumn1",1);
					}
					else
					{
						isActiveCol.ItemTemplate = new StatusTemplateCol(ListItemType.Item,"Coloumn1",0);
					}
				}
				else
				{
					isActiveCol.ItemTemplate = new KeywordSearchResult.StatusTemplateCol(ListItemType.Item,"Coloumn1",0);
				}
				isDisplayedCol.ItemTemplate=new  IdDisplayedTemplateCol(ListItemType.Item,"Coloumn2",bool.Parse(dsSearchResult.Tables[0].Rows[intRow].ItemArray[4].ToString()));
			}
		}
		private void dgResponsibility_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			dgResponsibility.CurrentPageIndex = e.NewPageIndex;
			dgResponsibility.DataBind();
		}
		#endregion

		#region dgpersonality
		/// <summary>
		/// Personality rows have no position column, so the checkbox and dropdown sit in cells 2
		/// and 3, the Sid is in cell 1, and no position id is sent.
		/// </summary>
		private void dgPersonality_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			Parameters.spU_PersonalityStrengthsMaster myCmdParam = new Parameters.spU_PersonalityStrengthsMaster(true);
			StoredProcedures.spU_PersonalityStrengthsMaster myProc = new StoredProcedures.spU_PersonalityStrengthsMaster(true);
			// There is no catch here, so a failing parse or procedure call leaves the handler as
			// an exception after the finally block closes the connections.
			try 
			{
							
				CheckBox chkE1=(CheckBox)e.Item.Cells[2].Controls[0];
				DropDownList Ddl1=(DropDownList)e.Item.Cells[3].Controls[0];
		
				myCmdParam =new Parameters.spU_PersonalityStrengthsMaster(true);
				myProc = new StoredProcedures.spU_PersonalityStrengthsMaster(true);
				myCmdParam.SetUpConnection("");
				myCmdParam.Param_Strength = new System.Data.SqlTypes.SqlString(e.Item.Cells[0].Text);
				myCmdParam.Param_isActive = new System.Data.SqlTypes.SqlBoolean(Ddl1.SelectedIndex);
				myCmdParam.Param_isDisplayed =new System.Data.SqlTypes.SqlBoolean(chkE1.Checked) ;
				myCmdParam.Param_Sid = new System.Data.SqlTypes.SqlInt32(int.Parse( e.Item.Cells[1].Text));

				myProc.Execute(ref myCmdParam);
			}
			finally
			{
				if (myCmdParam!=null)
				{
					if (myCmdParam.SqlConnection!=null)
					{
						myCmdParam.SqlConnection.Close();
					}
				}
				if (myProc!=null)
				{
					if (myProc.Connection!=null)
					{
						myProc.Connection.Close();
					}
				}
			}
		}
		/// <summary>
		/// The personality result keeps status in column 2 and the displayed flag in column 3. The
		/// row lookup matches the other two grids.
		/// </summary>
		private void dgPersonality_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			int intRow = e.Item.ItemIndex+1+dgPersonality.CurrentPageIndex*dgPersonality.PageSize;
			if(intRow <=(dsSearchResult.Tables[0].Rows.Count-1))
			{
				if( System.DBNull.Value!= dsSearchResult.Tables[0].Rows[intRow].ItemArray[2])
				{
									
					if(dsSearchResult.Tables[0].Rows[intRow].ItemArray[2].ToString()=="True")
					{
						isActiveCol.ItemTemplate = new KeywordSearchResult.StatusTemplateCol(ListItemType.Item,"Coloumn1",1);
					}
					else
					{
						isActiveCol.ItemTemplate = new StatusTemplateCol(ListItemType.Item,"Coloumn1",0);
					}
				}
				else
				{
					isActiveCol.ItemTemplate = new KeywordSearchResult.StatusTemplateCol(ListItemType.Item,"Coloumn1",0);
				}
				isDisplayedCol.ItemTemplate=new  IdDisplayedTemplateCol(ListItemType.Item,"Coloumn2",bool.Parse(dsSearchResult.Tables[0].Rows[intRow].ItemArray[3].ToString()));
			}
		}
		private void dgPersonality_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			dgPersonality.CurrentPageIndex = e.NewPageIndex;
			dgPersonality.DataBind();
		}
		#endregion

		#region " My Custom Methods "


		/// <summary>
		/// Maps the option to the procedure's category text, runs the search into dsSearchResult,
		/// and binds the grid only when rows come back. The keyword comes raw from the query
		/// string, or else from the label text decoded back to what was typed.
		/// </summary>
		protected bool BindResultGrid()
		{
			StoredProcedures.spKeywordsearch myProc =new scirecdotnet.DataClasses.Admin.StoredProcedures.spKeywordsearch(true);
			Parameters.spKeywordsearch myCmdParams=new  scirecdotnet.DataClasses.Admin.Parameters.spKeywordsearch(true);
			try
			{	
				myProc = new StoredProcedures.spKeywordsearch(true);
				myCmdParams=new  scirecdotnet.DataClasses.Admin.Parameters.spKeywordsearch(true);
				myCmdParams.SetUpConnection("");
				// Query values are compared case-sensitively, so any option other than exactly
				// "Respose" or "achivement" searches personality, matching panelSelector and
				// BindGrid.
				if(Request.QueryString["option"]=="Respose")
				{
					myCmdParams.Param_option = new System.Data.SqlTypes.SqlString("Responsibiltes");
					strCategory="Response";
				}
				else
				{
					if(Request.QueryString["option"]=="achivement")
					{
						myCmdParams.Param_option = new System.Data.SqlTypes.SqlString("Achievement");
						strCategory="achivement";
					}
					else
					{
						myCmdParams.Param_option = new System.Data.SqlTypes.SqlString("Personality");
						strCategory="personality";
					}
				}
				if(Request.QueryString["keyword"]  !=null)
				{
					myCmdParams.Param_keyword = new System.Data.SqlTypes.SqlString(Request.QueryString["keyword"]);
				}
				else
				{
					// HtmlDecode reverses the HtmlEncode applied in Page_Load, so the procedure
					// sees the original keyword text.
					myCmdParams.Param_keyword = new System.Data.SqlTypes.SqlString(HttpUtility.HtmlDecode(lblKeyword.Text));
				}
				myProc.Execute(ref myCmdParams,ref dsSearchResult);
				// Only the first table of the returned set is checked and shown.
				if(dsSearchResult.Tables[0].Rows.Count>0)
				{
					BindGrid();
					retrunBool=true; 
				}
				else
				{
					retrunBool=false;
				}
			}
			catch(System.Data.SqlClient.SqlException ex)//DataAccess Exceptions
			{
				ErrorHandler.HandleError(ex);
			}
			catch(Exception ex)
			{ErrorHandler.HandleError(ex);
			}
			finally
			{
				if(myCmdParams!=null)
				{
					if(myCmdParams.SqlConnection != null)
					{
						myCmdParams.SqlConnection.Close();
					}
				}
				if(myProc!=null)
				{
					if(myProc.Connection!=null)
					{
						myProc.Connection.Close();
					}
				}
			}
			return retrunBool;
		}
		/// <summary>
		/// Binds whichever grid the option selects. Exceptions are reported here, so BindResultGrid
		/// still returns true after a failed bind.
		/// </summary>
		private void BindGrid()
		{
			try
			{
				if(Request.QueryString["option"]=="Respose")
				{
					dgResponsibility.DataSource=dsSearchResult;
					dgResponsibility.DataBind();
				}
				else
				{
					if(Request.QueryString["option"]=="achivement")
					{
						dgAchievement.DataSource=dsSearchResult;
						dgAchievement.DataBind();
					}
					else
					{
						dgPersonality.DataSource=dsSearchResult;
						dgPersonality.DataBind();
					}
				}
			}
			catch(Exception ex)
			{ErrorHandler.HandleError(ex);
			}
		}
		

		/// <summary>
		/// Makes only the option's panel visible and never hides the other two.
		/// </summary>
		private void panelSelector()
		{
			if(Request.QueryString["option"]=="achivement")
			{
				this.Panel1.Visible=true;
			}
			else
			{
				if(Request.QueryString["option"]=="Respose")
				{
					this.Panel2.Visible=true;
				}
				else
				{
					this.Panel3.Visible=true;
				}
			}
		}
		/// <summary>
		/// Points the Edit link column at EditItem.aspx with the row's Sid and a fixed Achievement
		/// option, unlike the option-following URL set in fnAddTemplateColoumn.
		/// </summary>
		private void createHyperlink()
		{
			EditHyperLink.DataNavigateUrlField="Sid";
			EditHyperLink.DataNavigateUrlFormatString="EditItem.aspx?sid={0}&option=Achievement";
		}
		/// <summary>
		/// Fills the shared column objects and appends them in a fixed order: isDisplayed, status,
		/// View link, Edit link, Process button. The edit handlers and the alignment below rely on
		/// that order for their cell indexes.
		/// </summary>
		private void fnAddTemplateColoumn(string strOption)
		{
			//template columns to status and id isdisplayed
			isActiveCol.HeaderTemplate=new KeywordSearchResult.StatusTemplateCol(ListItemType.Header,"Status",1);
			isDisplayedCol.HeaderTemplate=new  IdDisplayedTemplateCol(ListItemType.Header,"IsDisplayed",true);
			//view template column
			ViewHyperLink.HeaderText="View";
			ViewHyperLink.Text="View";
			ViewHyperLink.DataNavigateUrlField="Sid";
			// The row's Sid fills {0}. Example: Sid 42 with option achivement yields
			// ViewDataItem.aspx?sid=42&option=achivement.
			ViewHyperLink.DataNavigateUrlFormatString="ViewDataItem.aspx?sid={0}&option="+Request.QueryString["option"];
			//EditHyperLink template coloumn
			EditHyperLink.HeaderText="Edit";
			EditHyperLink.Text="Edit";
			EditHyperLink.DataNavigateUrlField="Sid";
			EditHyperLink.DataNavigateUrlFormatString="EditItem.aspx?sid={0}&option="+Request.QueryString["option"];
			//editcommand coloumn
			EditCommandCol.HeaderText="Proccess";
			EditCommandCol.EditText="Process";
			EditCommandCol.CancelText="Process";
			// A push button in an EditCommandColumn raises the grid's EditCommand, which the three
			// *_EditCommand handlers treat as the Process action.
			EditCommandCol.ButtonType=ButtonColumnType.PushButton;
			if(Request.QueryString["option"]=="achivement")
			{
				dgAchievement.Columns.Add(isDisplayedCol);
				dgAchievement.Columns.Add(isActiveCol);
				dgAchievement.Columns.Add(ViewHyperLink);
				dgAchievement.Columns.Add(EditHyperLink);
				dgAchievement.Columns.Add(EditCommandCol);
				// With three fixed columns before them, indexes 3 and 4 are the appended
				// isDisplayed and status columns. The personality grid has two fixed columns, so
				// it centers indexes 2 and 3.
				dgAchievement.Columns[3].ItemStyle.HorizontalAlign=HorizontalAlign.Center;
				dgAchievement.Columns[4].ItemStyle.HorizontalAlign=HorizontalAlign.Center;
			}
			else
			{
				if(Request.QueryString["option"]=="Respose")
				{
					dgResponsibility.Columns.Add(isDisplayedCol);
					dgResponsibility.Columns.Add(isActiveCol);
					dgResponsibility.Columns.Add(ViewHyperLink);
					dgResponsibility.Columns.Add(EditHyperLink);
					dgResponsibility.Columns.Add(EditCommandCol);
					dgResponsibility.Columns[3].ItemStyle.HorizontalAlign=HorizontalAlign.Center;
					dgResponsibility.Columns[4].ItemStyle.HorizontalAlign=HorizontalAlign.Center;
				}
				else
				{
					dgPersonality.Columns.Add(isDisplayedCol);
					dgPersonality.Columns.Add(isActiveCol);
					dgPersonality.Columns.Add(ViewHyperLink);
					dgPersonality.Columns.Add(EditHyperLink);
					dgPersonality.Columns.Add(EditCommandCol);
					dgPersonality.Columns[2].ItemStyle.HorizontalAlign=HorizontalAlign.Center;
					dgPersonality.Columns[3].ItemStyle.HorizontalAlign=HorizontalAlign.Center;
				}
			}
		}
		#endregion

		#region template coloumns

		/// <summary>
		/// Builds the status cell: a bold title for headers, or a Suspended/Active dropdown whose
		/// selected index comes from the row. Other item types get no control.
		/// </summary>
		private class StatusTemplateCol: ITemplate
		{
			private ListItemType templateType;
			private string coloumnName;
			private int intIndex;
			public StatusTemplateCol(ListItemType type, string colName,int selecteInd)
			{
				templateType=type;
				coloumnName = colName;
				intIndex=selecteInd;
			}
			public void InstantiateIn(System.Web.UI.Control container)
			{
				Literal objLit  = new Literal();

				switch(templateType)
				{
					case ListItemType.Header:
						objLit.Text ="<B>"+coloumnName+"</B>";
						container.Controls.Add(objLit);
						break;
					case ListItemType.Item:
						DropDownList drpDwnlist = new DropDownList();
						drpDwnlist.Items.Add("Suspended");
						drpDwnlist.Items.Add("Active");
						// The index must be 0 or 1, matching the two items just added.
						drpDwnlist.SelectedIndex=intIndex;
						container.Controls.Add(drpDwnlist);
						break;
				}

			}
		}
		//for isDisplayed
		private class IdDisplayedTemplateCol : ITemplate
		{
			private ListItemType templateType;
			private string coloumnName;
			private bool boolChecked;
			/// <summary>
			/// Builds the isDisplayed cell: a bold title for headers, or a checkbox preset from the
			/// row's flag. Like StatusTemplateCol, it adds nothing for other item types.
			/// </summary>
			public IdDisplayedTemplateCol(ListItemType type,string colName,bool ischecked)
			{
				templateType=type;
				coloumnName = colName;
				boolChecked=ischecked;
			}
			public void InstantiateIn(System.Web.UI.Control container)
			{
				Literal objLit  = new Literal();

				switch(templateType)
				{
					case ListItemType.Header:
						objLit.Text ="<B>"+coloumnName+"</B>";
						container.Controls.Add(objLit);
						break;
					case ListItemType.Item:
						CheckBox chk=new CheckBox();
						chk.Checked=boolChecked;
						container.Controls.Add(chk);
						break;
				}

			}
  
		}

		#endregion

	}
}
