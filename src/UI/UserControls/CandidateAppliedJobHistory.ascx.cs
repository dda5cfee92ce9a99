/*
 * A user control that lists a candidate's applied jobs in a paged, sortable DataGrid. On the first
 * request with candidateSid above 0, it runs a stored procedure, caches the resulting DataView in
 * session under CANDIDATEAPPLIEDJOBDATAVIEW and binds it. Paging and sorting postbacks rebind from
 * that cached view, applying the sort expression kept in session under CANDIDATEAPPLIEDJOB. Item
 * binding turns each title cell into a link that opens a job summary popup. It also translates
 * status text into resource strings when Lingo is zh-cn.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;

namespace UI.UserControls
{
	/// <summary>
	///		Shows the jobs a candidate has applied for.
	/// </summary>
	public class CandidateAppliedJobHistory : System.Web.UI.UserControl
	{
		/// <summary>
		/// Cell index whose text ItemDataBound parses as the position id for the popup link.
		/// </summary>
		const int JOB_POSITION_ID = 1;
		/// <summary>
		/// Used both to hide the reward column and to pick the cell whose text colour is set per
		/// row.
		/// </summary>
		const int REWARD_COLUMN = 4;

		protected System.Web.UI.WebControls.Label lblSortBy;
		protected System.Web.UI.WebControls.DataGrid browseCandidateDataGrid;
		protected Label noFound;
		protected System.Web.UI.WebControls.Panel pnlAppliedJob;
		protected System.Web.UI.HtmlControls.HtmlInputHidden candidateSidValue;

		/// <summary>
		/// Sort for this request. It is restored from session on postback, or set by Sort_Grid
		/// before it rebinds.
		/// </summary>
		string sSortExpression		= string.Empty;
		/// <summary>
		/// Stays empty unless a reward partner is found, so the reward cell colour is set to an
		/// empty value.
		/// </summary>
		string sBorderColor			= string.Empty;
		/// <summary>
		/// The host must set this before Load. A value of 0 or less skips the query on first load,
		/// and the grid is never bound.
		/// </summary>
		public int candidateSid		= 0;		//used for candidate portal edit page

		private void Page_Load(object sender, System.EventArgs e)
		{
			

             // Registers the openWindow function that SetItemsToGrid's onClick handlers call.
             Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindow", GeneralUtil.createOpenWindowJavascript("JobShortSummary"), false);

			// Ten rows per page. For example, 23 rows show as pages of 10, 10 and 3.
			this.browseCandidateDataGrid.PageSize = 10;  

			//hide the reward for non-nrp partner
			string rtpName		= "NoRTP";

			//initialize colors
			if (rtpName.ToUpper() != "NORTP")
			{
				// Reached only when rtpName upper-cased is not NORTP. With rtpName set to "NoRTP"
				// above, the else branch runs instead and hides the reward column.
				ArrayList arrRtp		= CandidateDBUtil.GetCandidateRTPInfo(0, rtpName);
				RewardPartner objRtp	= null;

				if (arrRtp.Count > 0)
				{
					objRtp				= (RewardPartner) arrRtp[0];
					sBorderColor		= objRtp.PrimaryColor;
				}
			}
			else     
				this.browseCandidateDataGrid.Columns[REWARD_COLUMN].Visible = false;

			if(!this.IsPostBack)
			{
				if (this.candidateSid > 0)
				{
					this.candidateSidValue.Value = this.candidateSid.ToString();
					this.BindGridFromDB();
				}

				// The cached sort key is cleared, so postbacks bind unsorted until a header is
				// clicked. The label still reads DateApplied.
				this.Session["CANDIDATEAPPLIEDJOB"] = "";
				string sSortByColumn = "DateApplied";
				this.Session["SORTBY"] = sSortByColumn;
				this.Show_SortBy(sSortByColumn);
			}
			else
			{
				// This relies on first-load code having stored the key; if the session is new or
				// has expired, it is null and reads as an empty expression.
				this.sSortExpression	= Convert.ToString(this.Session["CANDIDATEAPPLIEDJOB"]);
			}

			// Runs on every request, so these two columns never render.
			this.browseCandidateDataGrid.Columns[6].Visible = false;
			this.browseCandidateDataGrid.Columns[7].Visible = false;

		}

		#region Sort Methods
		/// <summary>
		/// Display the SortBy Label from Session
		/// </summary>
		private void Show_SortBy(string sortExpr)
		{
			// If no column has this sort expression, the raw expression stays as the label text.
			lblSortBy.Text = sortExpr;
			foreach (DataGridColumn oColumn in browseCandidateDataGrid.Columns)
			{
				if (oColumn.SortExpression == sortExpr)
				{
					lblSortBy.Text = oColumn.HeaderText;
					break;
				}	
			}
		}
		#endregion
		/// <summary>
		/// Create Data Source for DataGrid
		/// </summary>
		/// 

		#region CreateDataSource
		private DataView CreateDataSource ()
		{
			DataView dv=null;

			scirecdotnet.DataClasses.Candidate.Parameters.pr_GetCandidateAppliedJobHistory sprocParams = new scirecdotnet.DataClasses.Candidate.Parameters.pr_GetCandidateAppliedJobHistory(true);
			scirecdotnet.DataClasses.Candidate.StoredProcedures.pr_GetCandidateAppliedJobHistory sproc = new scirecdotnet.DataClasses.Candidate.StoredProcedures.pr_GetCandidateAppliedJobHistory(true);
			sprocParams.SetUpConnection(String.Empty);
			sprocParams.Param_CandidateSid = this.candidateSid;
			// The procedure also takes the candidate sid set by the host. Only its first result
			// table is read.
			sprocParams.Param_rtpName = "0";
			DataSet ds=new DataSet();
			sproc.Execute(ref sprocParams, ref ds );
			DataTable dt=ds.Tables[0];
			for(int i=0;i<dt.Rows.Count;i++)
			{
				DataRow dr=dt.Rows[i];
				// Prefixes column 7's text onto column 5 in every row. For example, "A" and "123"
				// become "A123".
				dr[5]=dr[7].ToString() + dr[5].ToString();
			}	
			if (ds != null) 
			{
				dv	= new DataView(ds.Tables[0]);
				// Paging and sorting rebind from this cached view without querying again.
				Session["CANDIDATEAPPLIEDJOBDATAVIEW"] = dv; 
			}

			return dv; 
		}
		#endregion

		#region BindGridFromDB
		/// <summary>
		/// Fill the Grid
		/// </summary>

		private void BindGridFromDB() 
		{
			DataView dv = CreateDataSource(); 
			// With no rows, the grid panel is hidden and the noFound label is shown instead.
			if (dv.Count > 0)
			{
				this.browseCandidateDataGrid.DataSource = CreateDataSource();
				// CreateColumns casts DataSource to DataView, so it must come after the assignment
				// above.
				StringBuilder oFieldList = CreateColumns(browseCandidateDataGrid);
				browseCandidateDataGrid.DataBind();
			}	
			else
			{
				noFound.Visible			= true;
				pnlAppliedJob.Visible	= false;
			}
		}
		#endregion

		#region Rebind
		/// <summary>
		/// Fill grid from Session
		/// </summary>
		private void BindGridFromSession()
		{
			DataView oDataView = (DataView) Session["CANDIDATEAPPLIEDJOBDATAVIEW"];
			if(oDataView != null) 
			{
				// A non-empty sort is also stored under SORTBY and shown in the label.
				if (sSortExpression.Length > 0)  
				{
					oDataView.Sort = sSortExpression;
					Session["SORTBY"] = sSortExpression;
					Show_SortBy(sSortExpression);
				}
				else 
				{
					// The view is the same object held in session, so an earlier sort would
					// persist unless cleared here.
					oDataView.Sort = "";
				}
			
				browseCandidateDataGrid.DataSource = oDataView;
			    CreateColumns(browseCandidateDataGrid);
				browseCandidateDataGrid.DataBind();	
			}	
		}
		#endregion

		#region CreateColumns
		/// <summary>
		/// Builds a comma-separated list of bracketed column names. For example, columns Title and
		/// Status give "[Title],[Status]". It returns null when the grid has no data source.
		/// </summary>
		public StringBuilder CreateColumns(DataGrid dataGrid) 
		{
			StringBuilder result = new StringBuilder();
			DataView dataView = (DataView) dataGrid.DataSource; 
			if (dataView == null) return null; 
			foreach(DataColumn column in dataView.Table.Columns) 
			{
				if (result.Length != 0) 
				{
					result.Append(",");
				}
				result.AppendFormat("[{0}]", column.ColumnName);
			}
			return result;
		}
		#endregion

		#region Code to be placed inside the .aspx.cs file

		#region Paging
		public void Page_Grid(object sender, DataGridPageChangedEventArgs e)
		{
			// Only the page index changes, and the cached view is rebound with the current sort.
			browseCandidateDataGrid.CurrentPageIndex = e.NewPageIndex;
			BindGridFromSession();
		}
		#endregion

		#region Grid Events		

		#region Sort
		protected void Sort_Grid(Object Sender,DataGridSortCommandEventArgs sortEvent)
		{
			// An empty sort expression is ignored and leaves the grid as it is.
			if (sortEvent.SortExpression.Length > 0) 
			{
				this.Session["CANDIDATEAPPLIEDJOB"] = sortEvent.SortExpression;
				this.sSortExpression = sortEvent.SortExpression;

				// After a re-sort, the grid shows the first page of the newly ordered rows.
				browseCandidateDataGrid.CurrentPageIndex = 0; // reset paging
                this.BindGridFromSession();	
			}
		}	
		#endregion

		#region Page Index changed
		private void browseCandidateDataGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			browseCandidateDataGrid.CurrentPageIndex = e.NewPageIndex;
			BindGridFromSession();	
		}
		#endregion
	
		#endregion

		#endregion 

		#region Events - Grid
		protected void BrowseCompanyDataGrid_ItemDataBound(Object Sender, DataGridItemEventArgs ocom)
		{
			DataRowView oRow		= (DataRowView) ocom.Item.DataItem;
			// Rows without a data item, such as header and footer, are skipped.
			if (oRow == null)
				return;
			string jobStatus = "";
			string str=(string)oRow["Status"]; 
			// Only zh-cn maps the known status values to resource strings. For example, "Closed"
			// becomes jobStatusClosed. Unknown values and every other language show the raw
			// status.
			if(GetGlobalResourceObject("Resources","Lingo").ToString().ToLower() == "zh-cn")
			{
				if(str=="Active") 
				{
					jobStatus=GetGlobalResourceObject("Resources","jobStatusActive").ToString();
				}
				else if(str=="Closed")
				{
					jobStatus=GetGlobalResourceObject("Resources","jobStatusClosed").ToString();
				}
				else if(str=="Not Posted")
				{
					jobStatus=GetGlobalResourceObject("Resources","jobStatusNotPosted").ToString();
				}
				else if(str=="Posted")
				{
					jobStatus=GetGlobalResourceObject("Resources","jobStatusPosted").ToString();
				}
				else if(str=="Selecting")
				{
					jobStatus=GetGlobalResourceObject("Resources","jobStatusSelecting").ToString();
				}
				else if(str=="Shortlisting")
				{
					jobStatus=GetGlobalResourceObject("Resources","jobStatusShortlisting").ToString();
				}
				else
				{
					jobStatus=str;
				}
			}
			else
			{
				jobStatus=str;
			}
			// The status text goes into cell 3, replacing its bound text.
			ocom.Item.Cells[3].Text=jobStatus;
		}
		#region browseCandidateDataGrid_ItemDataBound
		private void browseCandidateDataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			
			try
			{
				// Header, footer and separator rows have no job data. Every other item type is
				// processed.
				switch (e.Item.ItemType)
				{
					case ListItemType.Header :  
					case ListItemType.Footer :
					case ListItemType.Separator :
						return;
				}

				// The position id is parsed as a 32-bit integer.
				int jobPositionID			= Convert.ToInt32(e.Item.Cells[JOB_POSITION_ID].Text);

				this.SetItemsToGrid(jobPositionID, (DataGridItem) e.Item);

				// Sets the reward cell's text colour from the partner colour, which is empty when
				// no partner was loaded.
				TableCell tcBorder			= ((TableCell)e.Item.Controls[REWARD_COLUMN]);
				tcBorder.Style.Add("Color", sBorderColor);
			}
			catch (Exception oex)
			{
				// A parse or cell error is handled per row, and binding continues with the next
				// row.
				ErrorHandler.HandleError(oex);
			}
		}
		#endregion
		#region SetItemsToGridOne
		private void SetItemsToGrid(int positionID, DataGridItem item)
		{
			try
			{
				TableCell tc							= null;

				tc										= ((TableCell)item.Controls[2]);
				HyperLink hl							= (HyperLink) tc.Controls[0];
				// The link text is HTML-encoded before rendering.
				hl.Text									= HttpUtility.HtmlEncode(hl.Text);

				string sURL								= "~/UI/Company/NewJob/SummarizeShortJobPopup.aspx";
				// For position 42 this gives
				// ~/UI/Company/NewJob/SummarizeShortJobPopup.aspx?positionSid=42&option=candidate&showURL=0.
				sURL									= sURL + "?positionSid=" + positionID.ToString() + "&" + "option=candidate" + "&" + "showURL=0";
				// Because the handler returns false and NavigateUrl is set to javascript:void(0),
				// clicking opens the popup without navigating.
				string sOnClick							= "openWindow('" + this.ResolveUrl(sURL) + "', 500, 850, 100, 100, 1, 1);return false;";
				hl.Attributes.Add("onClick", sOnClick);
				hl.NavigateUrl							= "javascript:void(0);";


			}
			catch (Exception e)
			{
				ErrorHandler.HandleError(e);
			}
		}									 
		#endregion
		#endregion

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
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
			this.browseCandidateDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.browseCandidateDataGrid_PageIndexChanged);
			this.browseCandidateDataGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.browseCandidateDataGrid_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
