/*
 * Shows a ranked long list of candidates for one job position and lets the user adjust the search
 * weights. Page_Load resolves the position from the positionSid query string or the company
 * session and stores it as DASHBOARD_POSITION_SID, which the search, the header lookup and the
 * default-weight reset all read. On a first load it seeds the job-spec/referral split from
 * configuration, restores a saved filter and page, then runs SearchCandidates, which queries the
 * ranked candidates, caches them as CANDIDATE_LIST and binds dgLongList. On a postback a hidden
 * field picks which save handler runs, paging rebinds from the cache, and each row's link opens a
 * candidate summary.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Collections;
using System.Configuration;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

//for Management Console Event
public delegate void ManagementConsoleEvent(Object sender, EventArgs e);

namespace BrilaBex.UI.Company
{
	/// <summary>
	/// Summary description for SearchCandidate.
	/// </summary>
	public class SearchCandidate : BaseCompany
	{
		private const int RANK_COLUMN = 0;
		/// <summary>
		/// Index of the grid cell whose first control is the candidate HyperLink that
		/// SetItemsToGrid rewrites, so it has to match the grid's column order.
		/// </summary>
		private const int CANDIDATE_COLUMN = 1;
		private const int SEARCH_RESULT_COLUMN = 2;
		private const int HIDDEN_CANDIDATE_SID_COLUMN = 3;
		private const string OPENJOB_DETAILS = "OpenJobDetails";
		private const string APPLICANTS = "Applicants";
        /// <summary>
        /// Target of each row's candidate link; ResolveUrl turns the leading ~ into the application
        /// path.
        /// </summary>
        private const string CANDIDATE_LONG_LIST_SUMMARY = "~/UI/Company/OpenJob/CandidateResumeAbridgedSummary.aspx";
        /// <summary>
        /// Replaced by the selected cmbCandidateFilters value on every SearchCandidates call before
        /// it is sent to the ranked-candidate query.
        /// </summary>
        private string filterType = "All";
        //KSCFILTERING
        private string kscFilter = "On";
        /// <summary>
        /// Share of the score given to the job spec; the referral share shown to the user is 100
        /// minus this. A postback replaces it with the posted jobSpecScore field, or -1 when that
        /// field is absent, and a first load replaces it with the configured value.
        /// </summary>
        private int jobSpecPercent = 70;
        /// <summary>
        /// Values that client script puts in searchCandidateSubmitId to tell Page_Load which save
        /// handler to run on the postback.
        /// </summary>
        const string idSaveAllChanges = "saveAllChanges";
        const string idSaveAllChangesAndConductSearch = "saveAllChangesAndConductSearch";

        protected com.brilabex.template.ContentRegion title;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected System.Web.UI.WebControls.Label lblJobPositionSid;
        protected System.Web.UI.WebControls.Label lblJobPositionName;
        protected System.Web.UI.WebControls.Label lblNoOfCandidates;
        protected System.Web.UI.WebControls.DropDownList cmbJobCounts;
        protected System.Web.UI.WebControls.DataGrid dgCandidates;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.DataGrid dgLongList;
        protected global::UI.UserControls.SearchControl2 ctrlLongListCriterias;
        protected System.Web.UI.WebControls.CustomValidator custPercentage;
        protected System.Web.UI.WebControls.Button saveAllChanges;
        protected System.Web.UI.WebControls.DropDownList cmdSearchOptions;
        protected System.Web.UI.HtmlControls.HtmlInputHidden searchCandidateSubmitId;
        protected System.Web.UI.WebControls.DropDownList cmbCandidateFilters;
        protected System.Web.UI.WebControls.TextBox txtRefreshMgtConsole;
        protected System.Web.UI.WebControls.DropDownList cmbKSCFilters;
        protected System.Web.UI.WebControls.Button btnGo;
        protected System.Web.UI.WebControls.Button btnDefault;
        protected com.brilabex.template.MasterPage MPContainer;

        #region Page Load and Other Normal Events

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Language key passed to every database lookup on this page; lnkViewResume_Command
            // also uses it to pick the stored resume file.
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            Session["currentPageTitle"] = "Search Candidate";
            /*
             * For opening multiple candidates, we need to keep the currentIndex
             * so that when done. we open up in new window.
             */
            if (null != Request.QueryString["itemIndex"])
            {
                Object itemIndex = Request.QueryString["itemIndex"];
                Session["POSITION_IN_GRID"] = itemIndex.ToString();
            }

            if (null != Request.QueryString["mgtconsole"])
            {
            }

            Session["POSITION_SID"] = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
            object  objTempPosSID = Session["POSITION_SID"];

            if (null == objTempPosSID)
            {

                objTempPosSID = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
                if (null == objTempPosSID)
                {
                    // Without a position there is nothing to search, so the user is sent to create
                    // one, and Response.End stops further processing of this request.
                    Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx", false);
                    Response.End();
                }
            }
            
            try
            {

                if (IsPostBack)
                {
                    // The posted value is read straight from the form by the control's UniqueID. A
                    // missing field becomes -1, and a non-numeric one makes Int32.Parse throw,
                    // which the catch below hands to ErrorHandler, skipping the save dispatch.
                    object jsonString = Request.Params[ctrlLongListCriterias.jobSpecScore.UniqueID];
                    jobSpecPercent = Int32.Parse(jsonString == null ? "-1" : jsonString.ToString());

                    /* Since we have handled the event sink of these buttons on the server side myself,
                     * we need just give them names so that submits only when clicked. The id is given here, which works for sure. */
                    string searchCandidateSubmitIdVal = searchCandidateSubmitId.Value;

                    // Only the two known ids trigger a save; any other value, including an empty
                    // one, leaves the work to the regular control events. The field is cleared
                    // after a save so that the value rendered back to the browser does not repeat
                    // the save on the next postback.
                    switch (searchCandidateSubmitIdVal)
                    {
                        case idSaveAllChanges:
                            saveAllChanges_Click(null, null);
                            searchCandidateSubmitId.Value = "";
                            break;
                        case idSaveAllChangesAndConductSearch:
                            saveAllChangesAndConductSearch_Click(null, null);
                            searchCandidateSubmitId.Value = "";
                            break;
                        default:
                            //take no action
                            break;

                    }
                }
                else
                {
                    /*
                     * Set the min and max percentages so that the UI can give
                     * the feed back.
                     */
                    Hashtable hsConfig = GeneralDBUtil.RetrieveConfiguration();
                    // Example: a configured value of 70 gives jobSpecScore 70 and referScore 30. A
                    // missing "Job Spec Percent" entry or a non-numeric value throws and ends the
                    // first-load setup in the catch.
                    Brilabex.Admin.Biz.Entity.Configuration jobSpecConfig = (Brilabex.Admin.Biz.Entity.Configuration)hsConfig["Job Spec Percent"];
                    jobSpecPercent = Int32.Parse(jobSpecConfig.ConfigValue);
                    ctrlLongListCriterias.jobSpecScore.Value = jobSpecPercent.ToString();
                    ctrlLongListCriterias.referScore.Value = (100 - jobSpecPercent).ToString();
                    //Refresh the Position Currently Viewed
                    //if request comes to SearchCandidate.aspx from Dashboard 
                    //the a positionSid will be sent as query string
                    object objTempValue = Request.QueryString["positionSid"];

                    if (null != objTempValue)
                    {
                        // Rebuilds the company session state for the position named in the query
                        // string before that position is recorded as the dashboard position.
                        SetupCurrentJobSpec();//try making sure you that all the necessary Session vars are processed
                        int positionSid = Convert.ToInt32(objTempValue);
                        BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION_SID", Session, positionSid);
                    }
                    else
                    {
                        //there are two ways in which searchCandidate can be opened
                        //1. through management console
                        //2. through dashboard //in this case the query string "positionSid" would be set so we know which condition to get 
                        objTempValue = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
                        // Without a query string, the position last stored in the company session
                        // is used; with neither, the user is sent to create a position.
                        if (null != objTempValue)
                        {
                            int positionSid = Convert.ToInt32(objTempValue);
                            BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION_SID", Session, positionSid);
                        }
                        else
                        {
                            Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx", false);
                            // With endResponse false the rest of the page lifecycle still runs, so
                            // return is what skips the remaining first-load steps.
                            return;
                        }
                    }

                    /*
                     * Determine the position whose details are need retrieving and its corresponding candidates 
                     */
                    Brilabex.Admin.Biz.Entity.Position result = GetPositionDetailsFromPositionSid(lingo);
                    
                    // The header shows the position with a zero count until the search rebinds,
                    // and any list cached by an earlier search is removed so that paging cannot
                    // reuse it.
                    if (null != result)
                    {
                        lblJobPositionSid.Text = result.Sid.ToString();
                        lblJobPositionName.Text = result.positionName;
                        lblNoOfCandidates.Text = "0";
                        BrilaBexCommonSession.BrilaBexSession.RemoveCompanyItem("CANDIDATE_LIST",Session);
                    }

                    //Restore the filter and page of the candidate list as it was before
                    if (null != BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("FILTER_TYPE", Session))
                    {
                        // Declared locally, so it does not change the filterType field; the
                        // dropdown selection is what SearchCandidates reads.
                        string filterType = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("FILTER_TYPE", Session).ToString();
                        cmbCandidateFilters.ClearSelection();
                        cmbCandidateFilters.Items.FindByValue(filterType).Selected = true;
                        // Each saved value is removed once it is applied, so it restores state
                        // only on the first load that follows its storing.
                        BrilaBexCommonSession.BrilaBexSession.RemoveCompanyItem("FILTER_TYPE", Session);
                    }

                    if (null != BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("PAGE_NUMBER", Session))
                    {
                        string strPageNumber = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("PAGE_NUMBER", Session).ToString();
                        // Set before SearchCandidates so the bind lands on the saved page;
                        // BindDataToGrid returns to page 0 when all results fit on one page.
                        dgLongList.CurrentPageIndex = System.Convert.ToInt32(strPageNumber);
                        BrilaBexCommonSession.BrilaBexSession.RemoveCompanyItem("PAGE_NUMBER", Session);
                    }

                    SearchCandidates(lingo);
                }
            }
            catch (Exception exp)
            {
                // Any failure during setup or the save dispatch goes to ErrorHandler instead of
                // failing the request.
                ErrorHandler.HandleError(exp);				
            }
            finally
            { }
        }

        private void SetupCurrentJobSpec()
        {
            CompanyUsers companyUsers = null;
            // -1 is written back when no company sid was cached.
            int iSid = -1;
            if (null != BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session))
            {
                companyUsers = (CompanyUsers)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
            }

            if (null != BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID", Session))
            {
                iSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID", Session));
            }

            // The company user and company sid are read before RemoveCompanyCache and written back
            // after it, so those two survive the reset. The position sid comes from the
            // PositionSid query string, whose lookup ignores case, and RetrieveEntirePosition is
            // then called for that position with the current language.
            BrilaBexCommonSession.BrilaBexSession.RemoveCompanyCache(Session);

            BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY", Session, companyUsers);
            BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY_SID", Session, iSid);
            BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_SID", Session, Convert.ToInt32(Request.QueryString["PositionSid"]));

            RetrieveCompanyInfo retrieveCompanyInfo = new RetrieveCompanyInfo(Session);
            retrieveCompanyInfo.RetrieveEntirePosition(Convert.ToInt32(Request.QueryString["PositionSid"]), this.GetGlobalResourceObject("Resources", "Lingo").ToString());
        }

        #endregion

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so Load and the grid, validator and button
        /// handlers are attached before the lifecycle raises those events.
        /// </summary>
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
            this.dgLongList.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgLongList_PageIndexChanged);
            this.dgLongList.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgLongList_EditCommand);
            this.dgLongList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgLongList_ItemDataBound);
            this.custPercentage.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.custPercentage_ServerValidate);
            this.txtRefreshMgtConsole.TextChanged += new System.EventHandler(this.OnChanged_txtRefreshConsole);
            this.Load += new System.EventHandler(this.Page_Load);
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            this.dgLongList.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.sortByClick);
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
        }

        #endregion

        #region Long List Events

        /// <summary>
		/// The user sorts by any of the listed columns in the grid.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void sortByClick(object sender, DataGridSortCommandEventArgs e)
		{
			ArrayList	arList = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("CANDIDATE_LIST", Session);
			object		tmp = arList[0];
			arList[0] = arList[1];
			arList[1] = tmp;
			
			dgLongList.DataSource = arList;
			dgLongList.DataBind();

		}//end of sortByClick()

		/*
		 * To search for candidates based upon the search criteria
		 * for that particular Job Spec
		 */
		private void SearchCandidates(string lingo) 
		{
			try
			{
				// A missing or unreadable dashboard position yields -1; the search is then
				// skipped, and the grid and count stay as they were.
				int positionSid  = GetDashBoardPositionSidFromSession();
				if (positionSid < 1) return;
				
				// The current dropdown selections are copied into the fields each time, so a
				// search always uses what the user sees selected.
				filterType = cmbCandidateFilters.SelectedItem.Value;
				kscFilter = cmbKSCFilters.SelectedItem.Value;

				// jobSpecPercent is -1 here when a postback carried no jobSpecScore value.
				ArrayList filteredCandidates = GeneralDBUtil.RetrieveFilterAndRankedCandidates(positionSid,
                    filterType, kscFilter, jobSpecPercent, lingo);
				
				// Only a non-null result is cached for paging. A null result binds an empty list
				// so the count shows 0, while any list cached earlier stays in session.
				if (null != filteredCandidates)
				{
					//Set the first set of data in the grid
					//Put the number of candidates as well
					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("CANDIDATE_LIST", Session, filteredCandidates);
				}
				else 
				{
					filteredCandidates = new ArrayList();
				}

				BindDataToGrid(filteredCandidates);  
			}
			catch(Exception exp)
			{
				throw(exp);
			}
		}
		

		private void saveAllChangesAndConductSearch_Click(object sender, System.EventArgs e)
		{
			string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();

			Object objTempPS = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID",Session);
			
			if(null == objTempPS)
			{
				Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx",false);
				return;
			}
			
			try
			{
				// A new search starts at the first page because the previous page index may not
				// exist in the new results.
				dgLongList.CurrentPageIndex = 0;
				custPercentage.Validate();
				if(custPercentage.IsValid)
				{
                    // The search type is updated and the weights are saved before searching, so
                    // the ranking uses the values just entered.
                    ctrlLongListCriterias.updatePositionSearchType();
                    SaveAllChild();
					SearchCandidates(lingo);
				}	
				else
				{
                    // When the total exceeds 100 nothing is saved, but the grid is still refreshed
                    // with the stored weights, so the page shows results alongside the error.
                    custPercentage.ErrorMessage = this.GetLocalResourceObject("Totalof.Text").ToString();
					SearchCandidates(lingo);
					return;
				}
			}	
			catch(Exception exec)
			{
				ErrorHandler.HandleError(exec);
			}
		}

        //this function is just a wrapper for the search control methods, so we can communicate
        //with them through only one handle
        private void SaveAllChild()
        {
            // Saves the three weight groups held by the search control in a fixed order; both save
            // handlers call this only after validation passes.
            ctrlLongListCriterias.SaveResponsibilityWeights();
			ctrlLongListCriterias.SaveCharacterWeights();
			ctrlLongListCriterias.SaveWinningAttributeWeights();
        }
		private void saveAllChanges_Click(object sender, System.EventArgs e)
		{
			Object objTempPS = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID",Session);
			
			if(null == objTempPS)
			{
				Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx",false);
				return;
			}

			try
			{
                // Same validation and save as the search variant, but the grid is not rebound, so
                // it keeps showing the results of the earlier search.
                custPercentage.Validate();
                if (custPercentage.IsValid)
                {
                    ctrlLongListCriterias.updatePositionSearchType();
                    SaveAllChild();
                }
                else
                {
                    custPercentage.ErrorMessage = this.GetLocalResourceObject("Totalof.Text").ToString();
                    return;
                }
				
				
			}	
			catch(Exception exec)
			{
				ErrorHandler.HandleError(exec);
			}
		}

		#endregion		

		#region Grid Manipulation
		/// <summary>
		/// Binding the data from the Array list to the data grid
		/// </summary>
		/// <param name="arrCandidates">candidates listed for that particular job spec</param>
		private void BindDataToGrid(ArrayList arrCandidates)
		{
			if(null == arrCandidates)
			{
				// A null list shows a count of 0 and leaves the grid's current rows in place.
				lblNoOfCandidates.Text = "0";
			}
			else
			{
				if(null != arrCandidates)
				{
                    // DataGrid throws when CurrentPageIndex is not below its page count, so a
                    // restored or earlier page index is reset whenever every result fits on one
                    // page. Example: with PageSize 10, 8 candidates and index 2, the index becomes
                    // 0.
                    if (arrCandidates.Count <= dgLongList.PageSize)
                    {
                        dgLongList.CurrentPageIndex = 0;
                    }

					dgLongList.DataSource = arrCandidates;
					dgLongList.DataBind();
					// The label shows the total across all pages, not the number of rows on the
					// current page.
					lblNoOfCandidates.Text = arrCandidates.Count.ToString();
				}
			}
		}
		#endregion

		#region Private Methods and Event Handlers

	
		/// <summary>
		/// For Dash broad
		/// </summary>
		/// <returns></returns>
		private Position GetPositionDetailsFromPositionSid(string lingo)
		{
            Position result = null;
				
			try
			{	
				int positionSid  = GetDashBoardPositionSidFromSession();
				//#IMPORTANT: retrieves position information with the help of dat given below

                ArrayList arrCMPositions = DBUtils.CompanyDBUtil.retrievePosition(positionSid, lingo);
				
				if(null != arrCMPositions)
				{
					if(arrCMPositions.Count > 0)
					{
						// Only the first match is used, and it is cached as DASHBOARD_POSITION. An
						// empty or null list, or a failed lookup, leaves result null, so Page_Load
						// skips filling the header.
						result = (Position)arrCMPositions[0];
						BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION", Session, result);
					}
				}
			}
			catch(Exception exp)
			{
                ErrorHandler.HandleError(exp);
			}

			return result;
		}


		/// <summary>
		/// For Dash broad
		/// </summary>
		/// <returns></returns>
		private int GetDashBoardPositionSidFromSession() 
		{
			// Returns -1 when DASHBOARD_POSITION_SID is absent or cannot be converted; callers
			// treat any value below 1 as no position.
			int positionSid = -1;
			object tempPositionSid = string.Empty;

			try
			{
				tempPositionSid = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID", Session);
				
				if(null != tempPositionSid)
				{
					positionSid = Convert.ToInt32(tempPositionSid);
				}
			}
			catch(Exception exp)
			{
				ErrorHandler.HandleError(exp);				
			}

			return positionSid;
		}

		/// <summary>
		/// Setting Items to the grid
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void dgLongList_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			try
			{
				ListItemType itemType = (ListItemType)e.Item.ItemType;
			
				#region Exclusion Statements
				// making sure that we are not in Header, Footer or Separator Section
				if((ListItemType.Header  == itemType) ||(ListItemType.Footer    == itemType) ||(ListItemType.Separator == itemType))
				{
					return;
				}
				#endregion

				object		objdataItem      = null;
				OpenJobDetails	openJobDetails   = null;

				try
				{
					objdataItem = e.Item.DataItem;
					
					if(null != objdataItem)
					{
						// A data item that is not an OpenJobDetails throws here; the error is
						// logged and that row keeps its unmodified cell.
						openJobDetails = (OpenJobDetails)objdataItem;
					}
				}
				catch(Exception exp)
				{
					ErrorHandler.HandleError(exp);				
				}


				if(null != openJobDetails) 
				{
					SetItemsToGrid(openJobDetails, e.Item);
				}

			}
			catch(Exception exp)
			{
				ErrorHandler.HandleError(exp);
			}
			
		}
		/// <summary>
		/// Click event
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void dgLongList_EditCommand(object source, DataGridCommandEventArgs e)
		{

		}
		

		/// <summary>
		/// Setting Items to the grid
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void SetItemsToGrid(OpenJobDetails openJobDetails, DataGridItem item)
		{
			try
			{
				TableCell tableCell = null;
				// Depends on the candidate cell holding the HyperLink as its first control.
				tableCell = (TableCell)item.Controls[CANDIDATE_COLUMN];
				HyperLink newHyperLink = (HyperLink)tableCell.Controls[0];
				// The bound text is HTML-encoded before rendering, so candidate names are
				// displayed as text.
				newHyperLink.Text = HttpUtility.HtmlEncode(newHyperLink.Text);
				StringBuilder strSelectedItemIndex = new StringBuilder();
           
				// Example: CandidateSid 42, Weighting 85, filter All, not an applicant, page 0
				// gives
				// ~/UI/Company/OpenJob/CandidateResumeAbridgedSummary.aspx?canSid=42&lType=1&wt=85&shBtn=0&filterType=All&isApplicant=0&pageNumber=0.
				strSelectedItemIndex.Append(CANDIDATE_LONG_LIST_SUMMARY);
				strSelectedItemIndex.Append("?canSid=");
				strSelectedItemIndex.Append(openJobDetails.CandidateSid);
				strSelectedItemIndex.Append("&lType=1");
                strSelectedItemIndex.Append("&wt=");
                strSelectedItemIndex.Append(openJobDetails.Weighting);
                strSelectedItemIndex.Append("&shBtn=0");
                strSelectedItemIndex.Append("&filterType=");
                strSelectedItemIndex.Append(cmbCandidateFilters.SelectedValue);
                strSelectedItemIndex.Append("&isApplicant=");
                strSelectedItemIndex.Append(openJobDetails.IsApplicant ? "1" : "0");
                strSelectedItemIndex.Append("&pageNumber=");
                strSelectedItemIndex.Append(dgLongList.CurrentPageIndex);




                // NavigateUrl keeps a working link when script does not run. The onClick handler
                // opens the same URL through the client openWindow function and returns false, so
                // the browser does not also follow the href.
                newHyperLink.NavigateUrl = ResolveUrl(strSelectedItemIndex.ToString());
                string openResume = "openWindow( '" + ResolveUrl(strSelectedItemIndex.ToString()) + "', 700, 700, 150, 150, 1, 1);return false;";
                newHyperLink.Attributes.Add("onClick", openResume);
				
			} 
			catch(Exception exp)
			{
				ErrorHandler.HandleError(exp);
			}

		}
     

		/// <summary>
		/// Validation to check whether the percentage enterred
		/// does not exceed 100%
		/// </summary>
		/// <param name="source"></param>
		/// <param name="args"></param>
		public void custPercentage_ServerValidate(object source, ServerValidateEventArgs args)
		{
			//this is used to get the form variables without knowing the exact controls, as the addreseed names are predicatble
			int txtGoalPercentageValue	= Convert.ToInt32(Request["ctrlLongListCriterias:txtGoalPercentage"]);
			int txtRespPercentageValue	= Convert.ToInt32(Request["ctrlLongListCriterias:txtRespPercentage"]);
			int txtCharPercentageValue	= Convert.ToInt32(Request["ctrlLongListCriterias:txtCharPercentage"]);
			int txtWinAttribPercentageValue	= Convert.ToInt32(Request["ctrlLongListCriterias:txtWinAttribPercentage"]);
		
			//add the percentages from the text boxes
			int totalPercentageEntered = 
				txtGoalPercentageValue + txtRespPercentageValue	+ txtCharPercentageValue + txtWinAttribPercentageValue;

			// Missing fields convert to 0, and a non-numeric one throws FormatException, which
			// reaches the catch of whichever save handler called Validate. Example: 30 + 30 + 25 +
			// 20 = 105 fails, while totals of 100 or less leave IsValid at its default of true.
			if(totalPercentageEntered > 100)
			{
				args.IsValid = false;
			}
		}
		#endregion

		#region Long List Event Handlers

		/// <summary>
		/// For switching between pages 
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void dgLongList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			// Paging reuses the cached CANDIDATE_LIST instead of querying again, and with no cache
			// an empty list is bound. BindDataToGrid can still reset the index to 0 when all rows
			// fit on one page.
			dgLongList.CurrentPageIndex = e.NewPageIndex;
			object tmpCandidateList = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("CANDIDATE_LIST",Session);
			if(tmpCandidateList==null)
			{
				BindDataToGrid(new ArrayList());
			}
			else
			{
				BindDataToGrid((ArrayList)tmpCandidateList);
			}
		}
		#endregion

		#region MasterPage Events

		public event ManagementConsoleEvent EvtMgtConsole;

		//consumer for the textboxchanged event,
		//this is just for cross checking whether
		//the client side activated event reached the server
		protected void OnChanged_txtRefreshConsole(object sender, EventArgs e)
		{
			System.Diagnostics.Debug.WriteLine("We're here!");
		}

		protected virtual void OnEvtMgtConsole(EventArgs e)
		{
			// Raises EvtMgtConsole only when a handler is attached, since invoking a null delegate
			// throws.
			if (EvtMgtConsole != null) 
			{
				// Invokes the delegates.
				EvtMgtConsole(this, e);
			}
		}

		#endregion

		#region Search and Save Filter Criteria with Filter Types
		//---------------- FOR SEARCH AND SAVE FILTER CRITERIA ------------------
		private void btnGo_Click(object sender, EventArgs e)
		{
			string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			try
			{
				// The filter dropdowns can change the result count, so the search restarts at page
				// 0; SearchCandidates reads the current selections.
				dgLongList.CurrentPageIndex = 0;
				SearchCandidates(lingo);
			}
			catch(Exception exp)
			{
				ErrorHandler.HandleError(exp);
			}
		}

		private void btnDefault_Click(object sender, EventArgs e)
		{
			try
			{
				int positionSid  = GetDashBoardPositionSidFromSession();
				// -1 from a missing dashboard position means there is no position whose weights
				// can be reset.
				if (positionSid < 1) return;
				dgLongList.CurrentPageIndex = 0;//Since Page will be refreshed, we need to go to the first page
				// After the position's weights are reset, the browser is sent back to the
				// referring page so that page loads again after the change.
				CompanyDBUtil.SetDefaultGRWCWeight(positionSid);

                Uri prevPage = Page.Request.UrlReferrer;
                Page.Response.Redirect(prevPage.AbsoluteUri, false);
			}
			catch(Exception exp)
			{
				ErrorHandler.HandleError(exp);		
			}
			return;
		} 
		#endregion

        protected void lnkViewResume_Command(object sender, CommandEventArgs e)
        {
            // CommandArgument carries the candidate sid; a non-numeric value makes int.Parse throw
            // before any file work starts.
            string candidateSid = e.CommandArgument.ToString();
            int iCandidateSid = int.Parse(candidateSid);
            string resumeFilePath = Convert.ToString(ConfigurationManager.AppSettings["ResumeSavedPath"]);
            string viewResumePath = Convert.ToString(ConfigurationManager.AppSettings["ResumeViewedPath"]);
            string strResumeExtraPostfix = Convert.ToString(ConfigurationManager.AppSettings["ResumeExtraPostfix"]);
            CandidateResumeUploadStatusEntity candidateResumeUploadStatusEntity = null;
            string strLingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            ArrayList arrCandidateResumeUploadStatus = CandidateResumeUploadStatusDBUtils.GetCandidateResumeUploadStatus(iCandidateSid, strLingo);

            // Only the first upload-status record is used; with none, nothing is written and the
            // page renders normally.
            if (arrCandidateResumeUploadStatus.Count > 0)
            {
                candidateResumeUploadStatusEntity = (CandidateResumeUploadStatusEntity)arrCandidateResumeUploadStatus[0];
                string originalResumeName = candidateResumeUploadStatusEntity.OriginalResumeName;

                try
                {
                    // The stored file name is the candidate sid, then Chin or Eng by language, the
                    // original extension and the configured postfix. Example: candidate 42, zh-CN,
                    // cv.pdf and postfix bak give ResumeSavedPath\42Chin.pdf.bak.
                    resumeFilePath = resumeFilePath + "\\" + iCandidateSid.ToString() + (strLingo == "zh-CN" ? "Chin" : "Eng") + "." + originalResumeName.Substring(originalResumeName.LastIndexOf(".") + 1) + "." + strResumeExtraPostfix;
                    // Each session gets its own folder under ResumeViewedPath. CreateDirectory
                    // does nothing when the folder already exists, and File.Copy overwrites an
                    // earlier copy with the same name.
                    viewResumePath = viewResumePath + "\\" + this.Session.SessionID;
                    Directory.CreateDirectory(viewResumePath);
                    string viewResumeFilePathWithResumeName = viewResumePath + "\\" + originalResumeName;
                    File.Copy(resumeFilePath, viewResumeFilePathWithResumeName, true);
                    FileStream oFileStream = null;
                    oFileStream = new FileStream(viewResumeFilePathWithResumeName, FileMode.Open);
                    long lFileSize = oFileStream.Length;
                    // The whole file is read into memory and sent as an attachment named after the
                    // original upload.
                    byte[] resumetoBeDownload = new byte[((int)lFileSize)];
                    oFileStream.Read(resumetoBeDownload, 0, (int)(oFileStream.Length));
                    oFileStream.Close();
                    Response.Clear();
                    Response.AddHeader("content-disposition", "attachment; filename=" + originalResumeName + "");
                    Response.BinaryWrite(resumetoBeDownload);
                    // Response.End stops the request by raising ThreadAbortException, which the
                    // IOException handler does not catch; only IO errors are written to the
                    // response as text.
                    Response.End();
                }
                catch (IOException ioExp)
                {
                    Response.Write(ioExp.Message);
                }

            }
        }
	}
}
