/*
 * Shows one candidate's applied-job history in a paged, sortable DataGrid. On the first request,
 * when candidateSid is positive, CreateDataSource runs the applied-job stored procedure and caches
 * the resulting DataView in session, and BindGridFromDB binds it. Later paging and sorting rebind
 * from that cached view through BindGridFromSession instead of querying again. The chosen sort
 * expression also travels between requests in session, and Page_Load reloads it on every postback
 * before the grid's postback events are raised. Item binding then turns each position title into a
 * popup link and colours the reward cell.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.UI.WebControls.WebParts;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using System.Data.SqlTypes;
using System.Resources;

namespace UI.UserControls
{
    /// <summary>
    /// Shows the applied job history of a candidate.
    /// </summary>
    public class RequestPageHistoryInfo : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Label lblSortBy;
        protected System.Web.UI.WebControls.DataGrid browseCandidateDataGrid;
        protected System.Web.UI.WebControls.Label noFound;
        protected System.Web.UI.WebControls.Panel pnlAppliedJob;

        /// <summary>
        /// Index of the grid cell whose text is parsed as the position ID for each data row.
        /// </summary>
        private const int JOB_POSITION_ID = 1;

        /// <summary>
        /// Sort expression for the current request, loaded from session on postback or set by
        /// Sort_Grid; empty means unsorted.
        /// </summary>
        private string sSortExpression = String.Empty;
        /// <summary>
        /// Reward partner's primary colour, applied to cell 4 of each row; stays empty when no
        /// partner row is found.
        /// </summary>
        private string sBorderColor = String.Empty;
        private const int REWARD_COLUMN = 4; //Resource Reward Partner
        /// <summary>
        /// Must be set above zero before Load on the first request; otherwise nothing is queried
        /// and the grid stays unbound.
        /// </summary>
        public int candidateSid = 0;
        /// <summary>
        /// Carries the candidate sid into the rendered page once the grid has been bound.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden candidateSidValue;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Passing false means ASP.NET adds no script tags, so the GeneralUtil string must
            // carry its own; the onClick handlers built in SetItemsToGrid call openWindow.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(),"openWindow", BrilaBex.CommonClasses.GeneralUtil.createOpenWindowJavascript("JobShortSummary"),false);
           
            //dynamically set the pagesize of the datagrid.			
            this.browseCandidateDataGrid.PageSize = 10;

            // With this value the NORTP comparison below takes the else branch, which hides the
            // reward column.
            string rtpName = "NoRTP";

            if (rtpName.ToUpper() != "NORTP")
            {
                // Only the first partner returned is used; an empty list leaves sBorderColor
                // empty.
                ArrayList alRTP = CandidateDBUtil.GetCandidateRTPInfo(0, rtpName);
                RewardPartner obj = null;
                if (alRTP.Count > 0)
                {
                    obj = (RewardPartner)alRTP[0];
                    sBorderColor = obj.PrimaryColor;
                }
            }
            else
            {
                //system admin
                this.browseCandidateDataGrid.Columns[REWARD_COLUMN].Visible = false;
            }

            if (!this.IsPostBack)
            {
                // A non-positive sid skips the query, leaving the grid unbound and the no-results
                // label untouched.
                if (this.candidateSid > 0)
                {
                    this.candidateSidValue.Value = this.candidateSid.ToString();
                    this.BindGridFromDB();
                }
                //initial
                Session["CANDIDATEAPPLIEDJOB"] = "";
                // The stored sort was just cleared, and DateApplied is shown only as the label's
                // default; the cached DataView itself stays in procedure order.
                String sortExpression = "DateApplied";
                Session["SORTBY"] = sortExpression;
                this.Show_SortBy(sortExpression);
            }
            else
            {
                // On postback a missing session key is read as an empty string.
                this.sSortExpression = Convert.ToString(Session["CANDIDATEAPPLIEDJOB"]);

            }
           
			// Hidden on every request, first load and postback alike.
			browseCandidateDataGrid.Columns[6].Visible=false;
			browseCandidateDataGrid.Columns[7].Visible=false;
			
        }

        //EventHandler for newPage
        public void Page_Grid(object sender, System.Web.UI.WebControls.DataGridPageChangedEventArgs e )
        {
            // Moves to the requested page and rebinds the cached view with the current sort, the
            // same steps as browseCandidateDataGrid_PageIndexChanged.
            this.browseCandidateDataGrid.CurrentPageIndex = e.NewPageIndex;
            this.BindGridFromSession();
        }

        private void Show_SortBy(string sortExpr)
        {
            // Falls back to the raw expression when no grid column uses it as SortExpression;
            // otherwise the matching column's header text replaces it.
            this.lblSortBy.Text = sortExpr;
            foreach (DataGridColumn dgColumn in this.browseCandidateDataGrid.Columns)
            {
                if (dgColumn.SortExpression == sortExpr)
                {
                    this.lblSortBy.Text = dgColumn.HeaderText;
                    break;
                }
            }
        }

		private DataView CreateDataSource() 
		{
			DataView dataView = null;
			scirecdotnet.DataClasses.Candidate.Parameters.pr_GetCandidateAppliedJobHistory cpr_GetCandidateAppliedJobHistory = new scirecdotnet.DataClasses.Candidate.Parameters.pr_GetCandidateAppliedJobHistory(true);
			scirecdotnet.DataClasses.Candidate.StoredProcedures.pr_GetCandidateAppliedJobHistory csp_GetCandidateAppliedJobHistory = new scirecdotnet.DataClasses.Candidate.StoredProcedures.pr_GetCandidateAppliedJobHistory(true);
			cpr_GetCandidateAppliedJobHistory.SetUpConnection("");

            // The candidate comes from candidateSid, and the rtpName parameter is always sent as
            // "0".
            cpr_GetCandidateAppliedJobHistory.Param_CandidateSid = (SqlInt32)this.candidateSid;
			cpr_GetCandidateAppliedJobHistory.Param_rtpName = (SqlString)"0";
			DataSet resultDataSet = new DataSet();
			csp_GetCandidateAppliedJobHistory.Execute(ref cpr_GetCandidateAppliedJobHistory, ref resultDataSet);
		    // Assumes the procedure returns at least one table.
		    DataTable dt = resultDataSet.Tables[0];
		    for (int i=0; i<dt.Rows.Count;i++ )
		    {
		        DataRow dr = dt.Rows[i];
                // Example: if column 7 holds "A" and column 5 holds "B", column 5 becomes "AB";
                // the table is changed before the view is built, so sorting on column 5 uses the
                // combined text.
                dr[5]= dr[7].ToString() + dr[5].ToString();

		    }
            if (resultDataSet != null)
            {
                dataView = new DataView(resultDataSet.Tables[0]);
                // Cached so paging and sorting can rebind without another database call;
                // BindGridFromSession reads this key.
                Session["CANDIDATEAPPLIEDJOBDATAVIEW"] = dataView;
            }
			return dataView;
		}

		private void BindGridFromDB()
            {
                DataView dataview = CreateDataSource();
                // Zero rows hides the panel and shows the noFound label instead of an empty grid.
                if (dataview.Count > 0)
                {
                    this.browseCandidateDataGrid.DataSource = CreateDataSource(); 
                    StringBuilder allColumns = CreateColumns(this.browseCandidateDataGrid);
                    this.browseCandidateDataGrid.DataBind();
                }
                else
                {
                    this.noFound.Visible = true;
                    this.pnlAppliedJob.Visible = false;
                }
		}

		private  void  BindGridFromSession()
		{	
			// Null here, for example once the session has ended, skips binding entirely.
			DataView dv = (DataView)Session["CANDIDATEAPPLIEDJOBDATAVIEW"];
			if (dv != null) 
			{	
				if (sSortExpression.Length > 0) 
				{
                    // Applying the sort to the cached view and recording it under SORTBY keeps the
                    // label and the grid order in step.
                    dv.Sort = sSortExpression;
                
                    Session["SORTBY"] = this.sSortExpression;
					this.Show_SortBy(this.sSortExpression);
				} 
				else 
				{
					// An empty expression clears any earlier sort, restoring the table's row
					// order.
					dv.Sort="";
				}

				this.browseCandidateDataGrid.DataSource = dv;
				CreateColumns(this.browseCandidateDataGrid);
				this.browseCandidateDataGrid.DataBind();
			}
		}
		
        //CreateColumns==============================================================================
        public StringBuilder CreateColumns(DataGrid dataGrid)
        {
            // Produces a comma-separated list of bracketed column names; for example, columns
            // Title and Status give [Title],[Status].
            StringBuilder allColumns = new StringBuilder();

            // Try to get the data from the DataGrid's DataView
            DataView dv = (DataView)dataGrid.DataSource;

            // An unbound grid gives null rather than an empty builder.
            if (dv == null)
            {
                return null;
            }

            // Get the columns names
            foreach (DataColumn dc in dv.Table.Columns)
            {
                if (allColumns.Length != 0)
                {
                    allColumns.Append(",");
                }
                allColumns.AppendFormat("[{0}]", dc.ColumnName);
            }

            return allColumns;
        }

        protected void Sort_Grid (object sender, System.Web.UI.WebControls.DataGridSortCommandEventArgs e) 	
        {
			// Sort clicks with no expression are ignored.
			if (e.SortExpression.Length > 0) 
			{	
                // Stored in session so the next postback's Page_Load restores it into
                // sSortExpression.
                Session["CANDIDATEAPPLIEDJOB"] = e.SortExpression;
                this.sSortExpression = e.SortExpression;
				// Returns to the first page so the newly sorted results start from the top.
				browseCandidateDataGrid.CurrentPageIndex = 0;
				this.BindGridFromSession();
			}
		}

		private void browseCandidateDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{			
			this.browseCandidateDataGrid.CurrentPageIndex = e.NewPageIndex;
			this.BindGridFromSession();
		}


		protected void BrowseCompanyDataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{   
			
			// Items with no DataItem, such as the header and footer, are skipped.
			DataRowView data = (DataRowView)e.Item.DataItem;
			if (data == null)
			{
				return;
			}
           
      
            
			//* translate admin status
			string englishStatusCache = (string)data["Status"];
			// Status must be a string column; only the zh-cn lingo translates it.
			string localizedStatus;
			
			// The lingo comes from the global Resources file and is lower-cased before comparing,
			// so ZH-CN also matches.
			if(GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == "zh-cn")
			{
				if(englishStatusCache == "Active")
				{
					localizedStatus = GetGlobalResourceObject("Resources", "jobStatusActive").ToString();
				}
				else
				{
					if(englishStatusCache == "Closed")
					{
						localizedStatus = GetGlobalResourceObject("Resources", "jobStatusClosed").ToString();
					}
					else
					{
						if(englishStatusCache == "Not Posted")
						{
							localizedStatus = GetGlobalResourceObject("Resources", "jobStatusNotPosted").ToString();
						}
						else
						{
							if(englishStatusCache == "Posted")
							{
								localizedStatus = GetGlobalResourceObject("Resources", "jobStatusPosted").ToString();
							}
							else
							{
								if(englishStatusCache == "Selecting")
								{
									localizedStatus = GetGlobalResourceObject("Resources", "jobStatusSelecting").ToString();
								}
								else
								{
									if(englishStatusCache == "Shortlisting")
									{
										localizedStatus = GetGlobalResourceObject("Resources", "jobStatusShortlisting").ToString();
									}
									else
									{
										// Statuses outside the six known values are shown
										// untranslated.
										localizedStatus = englishStatusCache;
									}
								}
							}
						}
					}
				}
			}
			else
			{
				localizedStatus = englishStatusCache;
			}
			
			// Overwrites the bound text of cell 3 with the translated status.
			e.Item.Cells[3].Text = localizedStatus;
            // end translation
        }

        /// <summary>
        /// Occurs when the control is bound to data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void browseCandidateDataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            try
            {
                // Only rows that carry data need the link and the colour, so header, footer and
                // separator items return early.
                switch (e.Item.ItemType)
                {
                    case ListItemType.Header:
                    case ListItemType.Footer:
                    case ListItemType.Separator:
                        return;
                }

                // Cell 1 must hold the position ID as text, and any parse error is passed to
                // ErrorHandler.
                int positionID = Convert.ToInt32(e.Item.Cells[JOB_POSITION_ID].Text);
                this.SetItemsToGrid(positionID, e.Item);

                // Controls[4] is the same index as REWARD_COLUMN; when sBorderColor is empty the
                // style value is empty too.
                TableCell tc = (TableCell)e.Item.Controls[4];
                tc.Style.Add("Color", this.sBorderColor);
			 
            }
            catch (Exception exc)
            {
                // SetItemsToGrid catches its own failures, so exceptions reaching here come from
                // the parse or the colour step.
                ErrorHandler.HandleError(exc);
            }
        }

        /// <summary>
        /// Sets the popup link of the position title in the item.
        /// </summary>
        /// <param name="positionID">The position ID.</param>
        /// <param name="item">The datagrid item.</param>
        private void SetItemsToGrid(int positionID, DataGridItem item)
        {
            try
            {
                TableCell tblCellPosTitle = null;
                // Cell 2 must have a HyperLink as its first child control; otherwise the cast
                // throws and ErrorHandler receives the exception.
                tblCellPosTitle = (TableCell)item.Controls[2];

                System.Web.UI.WebControls.HyperLink link =
                (HyperLink)tblCellPosTitle.Controls[0];

                // Example: position 42 gives
                // ~/UI/Company/NewJob/SummarizeShortJobPopup.aspx?positionSid=42&option=candidate&showURL=0,
                // which ResolveUrl turns into a client URL before it goes into the script.
                string path = "~/UI/Company/NewJob/SummarizeShortJobPopup.aspx?positionSid="
                    + positionID.ToString() + "&option=candidate&showURL=0";
                // openWindow gets the resolved URL plus six numeric arguments; return false
                // cancels the link's own navigation.
                string js = "openWindow('" + ResolveUrl(path)
                    + "', 500, 850, 100, 100, 1, 1);return false;";

                link.Attributes.Add("onClick", js);
                // Because the click is handled in script, the href does nothing if followed.
                link.NavigateUrl = "javascript:void(0);";

            }
            catch (Exception exc)
            {
                ErrorHandler.HandleError(exc);
            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so the Load and grid handlers are
            // attached before the control raises those events.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
