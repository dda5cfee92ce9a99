/*
 * Shows the jobs that match a candidate's search in a paged grid. bindDataGrid takes the search
 * text and province list from candidate session items and turns the date range dropdown's text
 * into a cutoff with getDateRange. It binds what CandidateDBUtil.ListCandidateSeachJob returns, or
 * shows a not-found message. A range change rebinds from the first page and a page change from the
 * chosen page. Choosing a job stores its position SID as the company session item POSITION_SID and
 * redirects to the job summary popup. The static ListCandidateSeachJob reads search rows through
 * stored procedure wrappers into SearchJob objects.
 */
namespace UI.Candidate.SearchJob
{
    using System;
    using System.Data; //For DataView
    using System.Collections; //For ArrayList
    using System.Configuration;  // For WebConfig Setting
    using Brilabex.Admin.Biz.Entity;
    using BrilaBex.CommonClasses;
    using BrilaBex.UIConstants;
    using BrilaBex.DBUtils;
    using UI.UserControls;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.SessionState;
    using System.Data.SqlClient;
    using com.brilabex.template;
    using static BrilaBex.CommonClasses.BrilaBexCommonSession;

    public class CandidateJobSearchResults : System.Web.UI.Page
    {
        /// <summary>
        /// These texts are matched against the dropdown's visible item text. Each must equal an
        /// item's text exactly after trimming, or no date filter is applied.
        /// </summary>
        const string DATERANGE_24HOURS = "Last 24 hours";
        const string DATERANGE_3DAYS = "Last 3 days";
        const string DATERANGE_7DAYS = "Last 7 days";
        const string DATERANGE_14DAYS = "Last 14 days";
        const string DATERANGE_30DAYS = "Last 30 days";
        const string DATERANGE_60DAYS = "Last 60 days";
        const string ALLRECORDS = "All Jobs";
        //***** Start of Template's Code *****************
        protected ContentRegion title;
        protected ContentRegion leftpanel;
        protected com.brilabex.template.MasterPage MPContainer;
        protected System.Web.UI.HtmlControls.HtmlTable table1;
        //***** End of Template's Code *****************
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.DropDownList cmbRangeOption;
        protected System.Web.UI.WebControls.Label lblTotalJob;
        protected com.brilabex.template.ContentRegion body;
        protected System.Web.UI.WebControls.DataGrid dgSearchJob;

        private void Page_Load(object sender, System.EventArgs e)
        {
            Session["currentPageTitle"] = "Search Job Pool";

            // The grid is bound only on the first request; on postbacks the range and paging
            // handlers rebind it.
            if (!IsPostBack)
            {
                string searchContent = (string)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("SEARCH_STRING", Session);
                string province = (string)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("PROVINCE_LIST", Session);
                bindDataGrid();
            }
        }

        /// <summary>
        /// Re-runs the search on each call, so every page change or range change queries again with
        /// the current session values.
        /// </summary>
        private void bindDataGrid()
        {
            string searchContent = string.Empty;
            string province = string.Empty;
            ArrayList arrSearchJob = null;
            DateTime dateRange = DateTime.MinValue;

            searchContent = (string)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("SEARCH_STRING", Session);
            province = (string)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("PROVINCE_LIST", Session);

            dateRange = getDateRange(cmbRangeOption.SelectedItem.Text.Trim()); //Used to filter by date in the combo box
            arrSearchJob = BrilaBex.DBUtils.CandidateDBUtil.ListCandidateSeachJob(searchContent, province, dateRange);

            // Null and empty results are handled the same way. The grid is bound to null to clear
            // old rows, and a message with a link back to the search page is shown.
            if (null == arrSearchJob || arrSearchJob.Count == 0)
            {
                dgSearchJob.DataSource = null;
                dgSearchJob.DataBind();
                lblMessage.Visible = true;
                lblMessage.Text = "No Jobs Found. Go '<a href=/en/UI/Candidate/SearchJob/CandidateJobSearch.aspx class=body_text>Back</a>' to search again.";
                // The message is built from the page's local resources and replaces the text set
                // just above.
                lblMessage.Text = "<b>" + GetLocalResourceObject("nojobfond.Text").ToString() + "</b><br />"
                    + GetLocalResourceObject("Trychanging.Text").ToString() + "<br /><a href=/en/UI/Candidate/SearchJob/CandidateJobSearch.aspx><b>" +
                    GetLocalResourceObject("Clickhere.text").ToString()  + "</b> </a>" +
                    GetLocalResourceObject("tosearchagain.text").ToString() +
                    "<br /><br />";
                lblTotalJob.Text = "";
            }
            else
            {
                lblMessage.Text = "";
                dgSearchJob.DataSource = arrSearchJob;
                dgSearchJob.DataBind();
                // The count covers the whole result list, not only the rows on the current grid
                // page.
                lblTotalJob.Text = arrSearchJob.Count.ToString() + " Job(s) Found";
            }
        }
		#region Event Handlers
		#region ASO SUPPORT
		//---------------------------------------------
		// Overrided method onInit
		//---------------------------------------------
		/// <summary>
		/// This method is executed on the initialization of web page.
		/// </summary>
		/// <param name="e">The System.EventArgs.</param>
		protected override void OnInit(EventArgs e)
		{
			// Wiring happens before base.OnInit, so every handler is attached before Load and
			// before the grid and dropdown events fire.
			InitializeComponent();
			base.OnInit(e);
		}

		//---------------------------------------------
		// Override InitialComponent
		// Use to connect event handler to sender
		//---------------------------------------------
		/// <summary>
		/// This method assigns different events to events handlers.
		/// </summary>
		private void InitializeComponent()
		{
			cmbRangeOption.SelectedIndexChanged += new System.EventHandler(this.cmbRangeOption_SelectedIndexChanged);
			dgSearchJob.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgSearchJob_ItemCommand);
			dgSearchJob.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgSearchJob_PageIndexChanged);
			dgSearchJob.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgSearchJob_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}


        private void dgSearchJob_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            try
            {
                // An out-of-range page index is ignored, and the grid rebinds on its current page.
                if (e.NewPageIndex >= 0 && e.NewPageIndex < dgSearchJob.PageCount)
                {
                    dgSearchJob.CurrentPageIndex = e.NewPageIndex;
                }
                bindDataGrid();

            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
        }
		#endregion ASO SUPPORT
		#endregion


		#region Database Logic
		/// <summary>
		/// Runs the searchJob stored procedure with search as the position name and provinceList as
		/// the province IDs, and turns each row into a SearchJob. Returns null, not an empty list,
		/// when no rows come back, so callers must test for null.
		/// </summary>
		public static ArrayList ListCandidateSeachJob(string search, string provinceList)
		{
			SqlDataReader dataReader = null;
			ArrayList arrSearchJob = null;
			scirecdotnet.DataClasses.Candidate.Parameters.searchJob searchparam = new scirecdotnet.DataClasses.Candidate.Parameters.searchJob(true);
			scirecdotnet.DataClasses.Candidate.StoredProcedures.searchJob searchSP = new scirecdotnet.DataClasses.Candidate.StoredProcedures.searchJob(true);
			try
			{
				searchparam.SetUpConnection(UIConstants.CONNECTION_DBBrilaBexNONDTC);
				searchparam.Param_positionName = new System.Data.SqlTypes.SqlString(search);
				searchparam.Param_provisionIds =  new System.Data.SqlTypes.SqlString(provinceList);

				searchSP.Execute(ref searchparam, ref dataReader);

				Brilabex.Admin.Biz.Entity.SearchJob SearchJobObj = null;
				// Each column is copied only when it is not NULL, so missing fields keep the
				// SearchJob defaults.
				while (dataReader.Read())
				{
					SearchJobObj = new Brilabex.Admin.Biz.Entity.SearchJob();

					if (!dataReader.IsDBNull(dataReader.GetOrdinal("CountryName")))
					{
						SearchJobObj.JobLocation = dataReader.GetString(dataReader.GetOrdinal("CountryName"));
					}
					// Province is appended after a colon: country X with province Y gives "X:Y".
					// With no country, the location becomes ":Y".
					if (!dataReader.IsDBNull(dataReader.GetOrdinal("ProvinceName")))
					{
						SearchJobObj.JobLocation += ":" + dataReader.GetString(dataReader.GetOrdinal("ProvinceName"));
					}
					if (!dataReader.IsDBNull(dataReader.GetOrdinal("CompanyName")))
					{
						SearchJobObj.Company = dataReader.GetString(dataReader.GetOrdinal("CompanyName"));
					}
					if (!dataReader.IsDBNull(dataReader.GetOrdinal("PositionName")))
					{
						SearchJobObj.JobTitle = dataReader.GetString(dataReader.GetOrdinal("PositionName"));
					}
					// jobDate is read with GetString, so the procedure must return it as text; a
					// datetime column would throw here.
					if (!dataReader.IsDBNull(dataReader.GetOrdinal("jobDate")))
					{
						SearchJobObj.JobDate = dataReader.GetString(dataReader.GetOrdinal("jobDate"));
					}
					
					if (!dataReader.IsDBNull(dataReader.GetOrdinal("positionSid")))
					{
						SearchJobObj.Sid = dataReader.GetInt32(dataReader.GetOrdinal("positionSid"));
					}

					if (null == arrSearchJob)
					{
						arrSearchJob = new ArrayList();
					}
					arrSearchJob.Add(SearchJobObj);
				}
			}
			catch (Exception expRetrieve)
			{
				throw expRetrieve;
			}
			finally
			{
				//Close data reader
				if (dataReader != null) dataReader.Close();
				//Close used connection
				if (null != searchparam)
					if (null != searchparam.SqlConnection)
						searchparam.SqlConnection.Close();
				// Closes the parameter object's connection and the procedure's connection, each
				// only when present.
				if (null != searchSP)
					if (null != searchSP.Connection)
						searchSP.Connection.Close();
			}

			return arrSearchJob; //returned an arrayList with search results
		}

		/// <summary>
		/// Converts the dropdown text into a cutoff by subtracting whole days from DateTime.Today,
		/// which is local midnight. For "Last 7 days" the cutoff is midnight seven days before
		/// today. "Last 24 hours" gives midnight of the previous day, not exactly 24 hours back.
		/// "All Jobs" or unknown text leaves DateTime.MinValue.
		/// </summary>
		private DateTime getDateRange(string rangeOption)
		{
			DateTime dateRange = DateTime.MinValue;
			TimeSpan time = TimeSpan.MinValue;

			try
			{
				switch (rangeOption)
				{
					case DATERANGE_24HOURS:
						time = new TimeSpan(1, 0, 0, 0);
						dateRange = DateTime.Today.Subtract(time);
						break;
					case DATERANGE_3DAYS:
						time = new TimeSpan(3, 0, 0, 0);
						dateRange = DateTime.Today.Subtract(time);
						break;
					case DATERANGE_7DAYS:
						time = new TimeSpan(7, 0, 0, 0);
						dateRange = DateTime.Today.Subtract(time);
						break;
					case DATERANGE_14DAYS:
						time = new TimeSpan(14, 0, 0, 0);
						dateRange = DateTime.Today.Subtract(time);
						break;
					case DATERANGE_30DAYS:
						time = new TimeSpan(30, 0, 0, 0);
						dateRange = DateTime.Today.Subtract(time);
						break;
					case DATERANGE_60DAYS:
						time = new TimeSpan(60, 0, 0, 0);
						dateRange = DateTime.Today.Subtract(time);
						break;
					case ALLRECORDS:
						break;
				}
			}
			catch (ArgumentOutOfRangeException e)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(e);
			}
			catch (Exception e)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(e);
			}
			// Errors are passed to ErrorHandler, and MinValue is returned.
			return dateRange;
		}
		#endregion

		#region Non Database Event Handlers

		private void cmbRangeOption_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The index is reset to 0 so that a shorter result list is never shown from a page
				// past its end.
				dgSearchJob.CurrentPageIndex = 0; //Send you to the first page of the grid
				bindDataGrid();
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// Handles the GoToSelectedJob command, whose argument is the position SID. The SID is
		/// stored raw as the company item POSITION_SID, the key that QualificationQuestionnaire's
		/// GetPositionSid reads, and is also passed in the popup URL.
		/// </summary>
		private void dgSearchJob_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if (e.CommandName == "GoToSelectedJob")
			{ 
				int positionSid = Convert.ToInt32(e.CommandArgument);
				//Set the selected job sid
				BrilaBexSession.SetCompanyItem("POSITION_SID", Session, e.CommandArgument);

                string redirectURL = string.Format("/en/UI/Company/NewJob/SummarizeShortJobPopup.aspx?option=candidate&CandidateJobSearchResults=1&positionSid={0}",positionSid);
				// Passing false lets the request complete rather than aborting the thread.
				Response.Redirect(redirectURL , false);
			}
		}

		private void dgSearchJob_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Header and footer are skipped. Every other row, the pager included, goes through
			// FindControl, and the null check covers rows that have no lbJobTitle.
			if (e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
			{
				//For Job Title:
				LinkButton lbJobTitle = (LinkButton) e.Item.FindControl("lbJobTitle");
				if (lbJobTitle != null)
				{
					lbJobTitle.Attributes.Add("onmouseover", "JavaScript:window.status='Click to apply for this job';return true;");
					lbJobTitle.Attributes.Add("onmouseout", "JavaScript:window.status='';return true;");
				}
			}
		}
		#endregion



    }
}
