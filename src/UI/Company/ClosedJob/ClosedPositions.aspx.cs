/*
 * Shows a company user's job history in a grid paged at 15 rows, optionally narrowed to one
 * position. On first load it resets the sort state in session and fetches the history by the
 * user's email address. It then converts the entity list into a DataView, binds it and also keeps
 * it in session as CLOSEDPOSITIONLIST. Paging and sorting do not go back to the database: they
 * rebind from that session view, applying the sort expression stored under CLOSED_JOB_SORTEXP.
 * Page_Load copies that expression into sSortExpression on every postback before the grid events
 * run.
 */
namespace UI.Company.ClosedJob
{
	using BrilaBex.DBUtils;
	using Brilabex.Admin.Biz.Entity;
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections;
	using System.Security.Cryptography;
	using BrilaBex.CommonClasses;

	/// <summary>
	/// Summary description for ClosedPositions.
	/// </summary>
	public class ClosedPositions : System.Web.UI.Page
	{
		#region Protected Properties

			protected com.brilabex.template.ContentRegion title;
			protected com.brilabex.template.ContentRegion leftpanel;
			protected System.Web.UI.WebControls.DataGrid closedPositions;
			protected com.brilabex.template.MasterPage MPContainer;
			protected System.Web.UI.WebControls.Label lblSortBy;

		#endregion

		#region Private properties

		/// <summary>
		/// Request-scoped copy of the current sort expression; it is empty on first load and
		/// restored from session on postback.
		/// </summary>
		string sSortExpression=string.Empty;

		#endregion

		#region Event Hnadlers

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Set on every request so paging always splits the rows into pages of 15.
			closedPositions.PageSize = 15;
			if(!IsPostBack)
			{
				// Clearing the stored sort means a fresh visit starts unsorted even if an earlier
				// visit in the same session had sorted.
				Session["CLOSED_JOB_SORTEXP"]="";
				Session["SORTBY"]="Applied Date";
				BindDataToGrid();
			}
			else
			{
				// Done in Page_Load because Load runs before postback events, so the paging and
				// sort handlers see the current expression.
				sSortExpression=Convert.ToString(Session["CLOSED_JOB_SORTEXP"]);
			}
		}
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
			this.closedPositions.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.closedPositions_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region Private Methods
		private void BindDataToGrid()
		{
			object tempCompanyUser=null;
			Brilabex.Admin.Biz.Entity.CompanyUsers companyUsers=null;
			try
			{
				try
				{
					//Get the company details from the session
					tempCompanyUser=BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY",Session);
					// A missing COMPANY item leaves companyUsers null, and the method then binds
					// nothing.
					if(null!=tempCompanyUser)
					{
						companyUsers=(Brilabex.Admin.Biz.Entity.CompanyUsers)tempCompanyUser;
					}
				}
				catch (Exception ex)
				{
					ErrorHandler.HandleError(ex);
				}

				//Check if this Window is popup by View Job History or Close job
				//Get the Job History based on Company User email address
				ArrayList positionList=null;
				if(null!=companyUsers)
				{
					// When the calling context or the query passes jobPositionSid, history is narrowed
					// to that position; otherwise -1 is passed for the whole history.
					object jobPositionSid = this.Context.Items["jobPositionSid"] ?? Request.QueryString["jobPositionSid"];
					if(jobPositionSid==null)
					{
						positionList=BrilaBex.DBUtils.JobSpecHistoryDBUtils.GetJobSpecHistory(companyUsers.EmailAddress,-1);
					}
					else
					{
						// A non-numeric value throws here; the outer catch hands it to
						// ErrorHandler and the grid stays unbound.
						int pSid=Convert.ToInt32(jobPositionSid);
						positionList=BrilaBex.DBUtils.JobSpecHistoryDBUtils.GetJobSpecHistory(companyUsers.EmailAddress,pSid);
					}
					// With a null or empty history the grid is not bound, and any
					// CLOSEDPOSITIONLIST stored earlier in the session is left in place.
					if(positionList!=null && positionList.Count>0)
					{
						//Bind the data to the grid
						DataView positionListDataView=ConvertToDataView(positionList);
						if(null!=positionListDataView)
						{
							closedPositions.DataSource=positionListDataView;
							closedPositions.DataBind();
							Session["CLOSEDPOSITIONLIST"]=positionListDataView;
						}
					}
				}
				
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}
        /// <summary>
        /// Returns text when boolValue is true, otherwise alternateText; for the zh-cn language
        /// every View in text is replaced by the Chinese word first. For example, (false, "View",
        /// "-") returns "-" without checking the language.
        /// </summary>
        public string GetDisplayText(bool boolValue, string text,string alternateText)
        {
            if (boolValue)
            {
                if (text.Contains("View") && this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == "zh-cn")
                {
                    text = text.Replace("View","查看");
                }
                return text;
            }
            
            else
            {
                return alternateText;
            }
        }
		private void closedPositions_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new page index is set before rebinding so DataBind renders that page of the
			// session view.
			closedPositions.CurrentPageIndex = e.NewPageIndex;
			BindGridFromSession();
		}

		private void BindGridFromSession()
		{
			// If the session view is missing, for example after session expiry, nothing is
			// rebound.
			DataView dv=(DataView)Session["CLOSEDPOSITIONLIST"];
			if(dv!=null)
			{
				if(sSortExpression.Length>0)
				{
					dv.Sort=sSortExpression;
					// SORTBY is written before Show_SortBy reads it, so the label caption follows
					// the expression just applied.
					Session["SORTBY"]=sSortExpression;
					Show_SortBy();
				}
				else
				{
					// An empty Sort shows the rows in the order ConvertToDataView added them.
					dv.Sort="";
				}
				closedPositions.DataSource=dv;
				closedPositions.DataBind();
			}
		}

		/// <summary>
		/// Empty sort expressions are ignored. A new expression is saved to session so later
		/// postbacks keep it. The page index resets to 0 because after reordering the old page
		/// would hold different rows.
		/// </summary>
		protected void Sort_Grid(Object sender, DataGridSortCommandEventArgs e) 
		{ 
			if(e.SortExpression.Length > 0) 
			{ 
				Session["CLOSED_JOB_SORTEXP"]=e.SortExpression;
				sSortExpression = e.SortExpression;
				//  Go to the first page if sorting is to occur.
				closedPositions.CurrentPageIndex = 0; 
				BindGridFromSession(); 
			}
		}
		#endregion

		#region Convert to Dataview

		/// <summary>
		/// Copies each JobSpecHistoryEntity into a row of an untyped DataTable so the grid can bind
		/// and sort by column name; null entries are skipped. Returns null for a null or empty list
		/// or when no row was added, so callers must check before binding.
		/// </summary>
		protected System.Data.DataView ConvertToDataView(System.Collections.ArrayList closedPositionsList)
		{
			DataView positionView=null;
			if(null!=closedPositionsList)
			{
				if(closedPositionsList.Count>0)
				{
					//Wrap all the information in to data view
					DataTable closedPositionTable=new DataTable("table1");
					DataColumn closedPositionColumn=new DataColumn("PostingDate",Type.GetType("System.DateTime"));
					closedPositionTable.Columns.Add(closedPositionColumn);

					// Column names keep the "Postion" spelling because the grid markup and sort
					// expressions refer to them; PostionSid is Int32.
					closedPositionColumn=new DataColumn("PostionSid",Type.GetType("System.Int32"));
					closedPositionTable.Columns.Add(closedPositionColumn);

					closedPositionColumn=new DataColumn("PostionTitle",Type.GetType("System.String"));
					closedPositionTable.Columns.Add(closedPositionColumn);

					closedPositionColumn=new DataColumn("Submitter",Type.GetType("System.String"));
					closedPositionTable.Columns.Add(closedPositionColumn);

					closedPositionColumn=new DataColumn("Status",Type.GetType("System.String"));
					closedPositionTable.Columns.Add(closedPositionColumn);

					closedPositionColumn=new DataColumn("HasApplicant",Type.GetType("System.Boolean"));
					closedPositionTable.Columns.Add(closedPositionColumn);

					closedPositionColumn=new DataColumn("HasCandidateLongList",Type.GetType("System.Boolean"));
					closedPositionTable.Columns.Add(closedPositionColumn);

					closedPositionColumn=new DataColumn("HasCandidateShortList",Type.GetType("System.Boolean"));
					closedPositionTable.Columns.Add(closedPositionColumn);

					closedPositionColumn=new DataColumn("HasHiredCandidate",Type.GetType("System.Boolean"));
					closedPositionTable.Columns.Add(closedPositionColumn);

					closedPositionColumn = new DataColumn("Sid", Type.GetType("System.Int32"));
					closedPositionTable.Columns.Add(closedPositionColumn);

					closedPositionColumn = new DataColumn("PositionType",Type.GetType("System.String"));
					closedPositionTable.Columns.Add(closedPositionColumn);
					
					DataRow closepositionRow;

					for(int i=0;i<closedPositionsList.Count;i++)
					{
						JobSpecHistoryEntity jobSpecHistory=(JobSpecHistoryEntity)closedPositionsList[i];
						if(null!=jobSpecHistory)
						{
							closepositionRow=closedPositionTable.NewRow();
							closepositionRow["PostionSid"]=jobSpecHistory.PostionSid;
							closepositionRow["PostingDate"]=jobSpecHistory.PostingDate;
							closepositionRow["PostionTitle"]=jobSpecHistory.PostionTitle;
							closepositionRow["Submitter"]=jobSpecHistory.Submitter;
                            // For zh-cn the Status column gets one fixed localized string instead
                            // of the entity's status, so every row shows the same status text.
                            if (this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == "zh-cn")
                            {
                                closepositionRow["Status"] = "已终止";
                            }
                            else
                            {
                                closepositionRow["Status"] = jobSpecHistory.Status;
                            }
							closepositionRow["HasApplicant"]=jobSpecHistory.HasApplicant;
							closepositionRow["HasCandidateLongList"]=jobSpecHistory.HasCandidateLongList;
							closepositionRow["HasCandidateShortList"]=jobSpecHistory.HasCandidateShortList;
							closepositionRow["HasHiredCandidate"]=jobSpecHistory.HasHiredCandidate;
							closepositionRow["Sid"]=jobSpecHistory.Sid;
							closepositionRow["PositionType"]=jobSpecHistory.PositionType;
							closedPositionTable.Rows.Add(closepositionRow);
						}
					}

					if(closedPositionTable.Rows.Count>0)
					{
						positionView=new DataView(closedPositionTable);
					}
				}
			}
			return positionView;
		}
		#endregion

		#region UI Functions
		/// <summary>
		/// Maps the raw sort expression to a label caption; only PostingDate and PostionTitle are
		/// mapped, and any other expression leaves the label text unchanged. The first-load value
		/// Applied Date never reaches this switch, since BindGridFromSession overwrites SORTBY
		/// before calling here.
		/// </summary>
		private void Show_SortBy()
		{
			string sOrderBy;

			sOrderBy=Session["SORTBY"].ToString();
            switch (sOrderBy)
            {
                case "PostingDate":
                    lblSortBy.Text = "Posting Date";
                    break;
                case "PostionTitle":
                    lblSortBy.Text = "Job Title";
                    break;
                default:
                    break;
            }
		}

		#endregion

	}
}
