/*
 * Lists the logged-in company user's open positions in a DataGrid and acts on clicks in its rows.
 * On the first request the positions are fetched by the user's email address and bound to the
 * grid. The same list is also kept in the company session, so that a later row command can find
 * the row's entry by its item index. While each row binds, positions that are not closed get their
 * summary popup link, title link, applicant, long list and short list links, and search button set
 * from a status object filled by GeneralUtil. A row command stores the row's position id in
 * session, then redirects to candidate search or to job closing.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using com.brilabex.template;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using System.Collections;
using Brilabex.Admin.Biz.Entity;

using System.Web.Security;



namespace BrilaBex.UI.Company
{
    public class OpenPositions : BaseCompany
    {
        #region Constants
        /// <summary>
        /// These are cell indexes into each grid row. The binding and command handlers read and
        /// write cells by these positions, so they must follow the column order in the grid's
        /// markup.
        /// </summary>
        private const int CREATION_DATE_COLUMN = 0;
        private const int POSITION_SID_COLUMN = 1;
        private const int TITLE_COLUMN = 2;
        private const int FREEFORM_SUMMARY_COLUMN = 4; 
        private const int SUBMITTER_COLUMN = 5;
        private const int CANDIDATE_REQUIREMENTS_COLUMN = 6;
        private const int APPLICANTS_COLUMN = 7;
        private const int SEARCH_COLUMN = 8;

        private const int LONG_LIST_COLUMN = 10;
        private const int SHORT_LIST_COLUMN = 11;
        private const int STATUS_COLUMN = 12;
        private const int SUSPEND_COLUMN = 13;
        private const int CLOSE_COLUMN = 14;
        /// <summary>
        /// The row's position id is parsed from this cell's text both while binding and on a
        /// command, so the column must render the plain integer id.
        /// </summary>
        private const int HIDDEN_POSITION_SID_COLUMN = 15;
        private const string HYPHEN = "--";

        /// <summary>
        /// VIEW is the link text that is replaced by a localized string for zh-cn. SELECT and
        /// DELETE are compared with the command name of the clicked grid button.
        /// </summary>
        private const string VIEW = "View";
        private const string ACTIVATE = "Activate";
        private const string SUSPEND = "Suspend";
        private const string SELECT = "Select";
        private const string DELETE = "Delete";
        
        #endregion

        protected ContentRegion title;
        protected ContentRegion leftpanel;
        protected System.Web.UI.WebControls.DataGrid dgOpenPositions;
        protected ContentRegion body;
        protected System.Web.UI.HtmlControls.HtmlAnchor A1;
        protected MasterPage MPContainer; 

        private void Page_Load(object sender, System.EventArgs e)
        {

            // Put user code to initialize the page here
            Page.ClientScript.RegisterStartupScript(GetType(), "openWindow", GeneralUtil.createOpenWindowJavascript("CandidateDetails"), false);

            try
            {
                // The grid is bound only on the first request. On postback it is rebuilt from view
                // state, which is how ItemCommand can still read the clicked row's cells.
                if (!IsPostBack)
                {
                    BindDataToGrid();
                }
            }
            catch (Exception ex) { ErrorHandler.HandleError(ex); }
        }

        /// <summary>
        /// Reads the COMPANY session item and binds that user's open positions. If the item is
        /// missing or the cast fails, the error is logged and nothing is bound. A null or empty
        /// list leaves both the grid and the DASHBOARD_OPEN_POSITION_LIST session item as they
        /// were.
        /// </summary>
        private void BindDataToGrid()
        {
            try
            {
                object companyObj = null;
                CompanyUsers loginCompany = null;

                try
                {
                    companyObj = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);

                    if (null != companyObj)
                    {
                        loginCompany = (CompanyUsers)companyObj;
                    }
                }
                catch (Exception exNew) { ErrorHandler.HandleError(exNew); }

                if (null != loginCompany)
                {
                    ArrayList openPositionsltd = null;
                    openPositionsltd = CompanyDBUtil.ListCompanyOpenPositions(loginCompany.EmailAddress);
                    
                    if (null != openPositionsltd)
                    {
                        if (openPositionsltd.Count > 0)
                        {
                            dgOpenPositions.DataSource = openPositionsltd;
                            dgOpenPositions.DataBind();

                            // The list is stored in the same order it was bound, so grid row
                            // ItemIndex N matches element N here. dgOpenPositions_ItemCommand
                            // looks rows up this way.
                            BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_OPEN_POSITION_LIST", Session, openPositionsltd);
                        }
                    }
                }
            }
            catch (Exception ex) { ErrorHandler.HandleError(ex); }
        }

        protected override void OnInit(EventArgs e)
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
            this.dgOpenPositions.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgOpenPositions_ItemCommand);
            this.dgOpenPositions.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgOpenPositions_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Runs once per row during DataBind. Header, footer and separator rows return early
        /// because they carry no position.
        /// </summary>
        private void dgOpenPositions_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Lingo.
            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();

            object dataItemObj;
            CompanyOpenPositions item;
            Position position = null;

            try
            {
                if ((e.Item.ItemType == ListItemType.Header) || (e.Item.ItemType == ListItemType.Footer) || (e.Item.ItemType == ListItemType.Separator))
                {
                    return;
                }

                dataItemObj = null;
                item = null;

                try
                {
                    dataItemObj = e.Item.DataItem;
                    if (null != dataItemObj)
                    {
                        item = (CompanyOpenPositions)dataItemObj;
                        // The hidden cell can be read here because bound columns are filled before
                        // ItemDataBound fires. If the parse or the lookup fails, the error is
                        // logged and position stays null, but item is already set, so the row
                        // still gets its links.
                        position = CompanyDBUtil.RetrievePosition(int.Parse(e.Item.Cells[HIDDEN_POSITION_SID_COLUMN].Text), "", lingo);
                    }
                }
                catch (Exception exNew) { ErrorHandler.HandleError(exNew); }

                if (null != item)
                {
                    // Closed positions keep the cells exactly as bound, with no links or buttons
                    // adjusted.
                    if (item.Status != "Closed")
                    {
                        
                        int countSearch = CompanyDBUtil.GetGAndRInfo(item.Sid);

                        if (item.Status == "")
                        {
                            // An empty status is shown as Not Posted by assigning that text on the
                            // bound item.
                            item.Status = "Not Posted";
                        }

                        TableCell nextCell = null;

                        OpenPositionColumnStatus opsColStatus = new OpenPositionColumnStatus();
                        // Fills opsColStatus with the text, URLs and visibility for each link
                        // column, taken from the item and the position. The position may be null
                        // at this point if its lookup failed.
                        GeneralUtil.GetGridCellValues(item, ref opsColStatus, position);



                        // Index 4 is the same cell as FREEFORM_SUMMARY_COLUMN. It becomes a link
                        // that opens a popup rather than navigating.
                        nextCell = (TableCell)e.Item.Controls[4];
                        SetPopupUrl(nextCell, item.Sid, e.Item.ItemIndex);

                        TableCell titleCell = (TableCell)e.Item.Controls[2];
                        //HyperLink needs to be changed to the company summary page
                        HyperLink titleHyperLink = (HyperLink)titleCell.Controls[0];
                        // ItemIndex is zero-based. For example, position 57 in the third row gives
                        // ~/UI/Company/NewJob/CompanySummary.aspx?positionSid=57&itemIndex=2.
                        string companySummaryUrl = "~/UI/Company/NewJob/CompanySummary.aspx?positionSid=" + item.Sid.ToString() + "&itemIndex=" + e.Item.ItemIndex;
                        titleHyperLink.NavigateUrl = companySummaryUrl;

                        nextCell = (TableCell)e.Item.Controls[7];
                        SetLinkProperties(nextCell, opsColStatus.Applicants, opsColStatus.ApplicantsURL);

                        nextCell = (TableCell)e.Item.Controls[LONG_LIST_COLUMN];
                        SetLinkProperties(nextCell, opsColStatus.LongList, opsColStatus.LongListURL);
                        
                        nextCell = (TableCell)e.Item.Controls[SHORT_LIST_COLUMN];
                        SetLinkProperties(nextCell, opsColStatus.ShortList, opsColStatus.ShortListURL);

                        // Index 8 is the search column. A zero count from GetGAndRInfo hides the
                        // button and puts -- in the cell, whatever opsColStatus says.
                        nextCell = (TableCell)e.Item.Controls[8];
                        if (countSearch == 0)
                            SetButtonProperties(nextCell, false, HYPHEN);
                        else
                            SetButtonProperties(nextCell, opsColStatus.ShowSearch, opsColStatus.ShowSearchValue);

                    }
                }
            }
            catch (Exception ex) { ErrorHandler.HandleError(ex); }
        }

        private Position GetPositionDetailsFromPositionSid(int positionSid, string lingo)
        {
            Position positionDetails = null;

            try
            {
                ArrayList positionInfo = CompanyDBUtil.retrievePosition(positionSid, lingo);

                if (null != positionInfo)
                {
                    if (positionInfo.Count > 0)
                    {
                        positionDetails = (Position)positionInfo[0];
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

            return positionDetails;
        }


        /// <summary>
        /// Fires on postback when a button in a row is clicked. The position id comes from the
        /// row's hidden cell and is written to three session slots: two through the company session
        /// helper and one directly as Session["POSITION_SID"]. The row's entry is then looked up by
        /// ItemIndex in the list stored by BindDataToGrid. Select or Delete redirects only when
        /// that entry is found; otherwise the grid is bound again.
        /// </summary>
        private void dgOpenPositions_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            int positionSid;
            try
            {
                if (null != e)
                {
                    // The id stays -1 if the hidden cell cannot be parsed, and a Select would then
                    // carry positionSid=-1.
                    positionSid = -1;
                    try
                    {   
                        //Position id is retrived in cell[15].
                        positionSid = int.Parse(e.Item.Cells[HIDDEN_POSITION_SID_COLUMN].Text);

                        BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION_SID", Session, positionSid);
                        BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_SID", Session, positionSid);
                        Session["POSITION_SID"] = positionSid;
                    
                    }
                    catch (Exception exNew) { ErrorHandler.HandleError(exNew); }

                    object openJobListObj = null;
                    ArrayList openJobsList = null;
                    CompanyOpenPositions openJobStatus = null;

                    try
                    {
                        openJobListObj = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_OPEN_POSITION_LIST", Session);
                        if (null != openJobListObj)
                        {
                            openJobsList = (ArrayList)openJobListObj;
                        }

                        if (null != openJobsList)
                        {
                            // An index past the end of the stored list throws. The error is logged
                            // and openJobStatus stays null, so no redirect happens.
                            openJobStatus = (CompanyOpenPositions)openJobsList[e.Item.ItemIndex];
                        }
                        
                    }
                    catch (Exception exNew) { ErrorHandler.HandleError(exNew); }

                    if (null != openJobStatus)
                    {
                        if (e.CommandName == SELECT)
                        {
                            string strURL = string.Empty;

                            strURL = "~/UI/Company/OpenJob/SearchCandidate.aspx";

                            // For example, position 57 in row 2 gives
                            // ~/UI/Company/OpenJob/SearchCandidate.aspx?positionSid=57&itemIndex=2.
                            strURL = strURL + "?positionSid=" + positionSid + "&itemIndex=" + e.Item.ItemIndex;                           

                            if (string.Empty != strURL)
                            {
                                Response.Redirect(this.ResolveUrl(strURL), false);
                                return;
                            }
                        }
                        else if (e.CommandName == DELETE)
                        {
                            // The close page gets no id in its URL. The position is available to
                            // it only through the session values stored above.
                            Response.Redirect(this.ResolveUrl("~/UI/Company/OpenJob/CloseJob.aspx"), false);
                            return;
                        }
                    }


                    //update the grid
                    BindDataToGrid();
                }
            }
            catch (Exception ex) { ErrorHandler.HandleError(ex); }
        }

        /// <summary>
        /// Expects the cell's first control to be a HyperLink. For zh-cn, the literal View text is
        /// replaced by the page's local view.text resource; any other text is shown as given. The
        /// URL is resolved against this page so that ~ paths work.
        /// </summary>
        private void SetLinkProperties(TableCell itemCell, string itemText, string urlLink)
        {
            HyperLink dataCell = (HyperLink)itemCell.Controls[0];
            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();

            if (lingo.ToLower() == "zh-cn" && itemText == VIEW)
            {
                dataCell.Text = GetLocalResourceObject("view.text").ToString();
            }
            else
            {
                dataCell.Text = itemText;
            }

            dataCell.NavigateUrl = this.ResolveUrl(urlLink);
        }

        /// <summary>
        /// positionSid arrives boxed. The (int) unbox succeeds only for a boxed int; anything else
        /// is logged, and the link is left as bound.
        /// </summary>
        private void SetPopupUrl(TableCell itemCell, object positionSid, int positionIndex)
        {
                try
                {
                    int positionNum = -1;
                    positionNum = (int)positionSid;

                    HyperLink dataCell = (HyperLink)itemCell.Controls[0];
                    string urlLink = "~/UI/Company/NewJob/SummarizeShortJobPopup.aspx?positionSid=" + positionNum.ToString() + "&option=company&itemIndex=" + positionIndex;
                    // Returning false from onClick cancels the link's own navigation, so only the
                    // popup opens. The numeric arguments are passed to openWindow as they are.
                    string jsDate = "openWindow('" + this.ResolveUrl(urlLink) + "', 500, 850, 100, 100, 1, 1);return false;";

                    dataCell.Attributes.Add("onClick", jsDate);

                    //The href is set to void so that click event fires and href not applied
                    dataCell.NavigateUrl = "javascript:void(0);";
                }
                catch (Exception ex) { ErrorHandler.HandleError(ex); }
        }


        /// <summary>
        /// Shows or hides the cell's first control, which must be a Button. The cell text is set
        /// only when itemText is not empty.
        /// </summary>
        private void SetButtonProperties(TableCell itemCell, bool visibleState, string itemText)
        {
            Button dataCell = (Button)itemCell.Controls[0];
            dataCell.Visible = visibleState;

            if (string.Empty != itemText)
            {
                itemCell.Text = itemText;
            }
        }

        /// <summary>
        /// Writes the position's status into STATUS_COLUMN. The status is translated through global
        /// resources only when Lingo is zh-cn; unknown statuses and all other languages show the
        /// stored text. Rows without a data item, such as header and footer, return early.
        /// </summary>
        protected void BrowseCompanyDataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            CompanyOpenPositions position = (CompanyOpenPositions)e.Item.DataItem;
            if (null == position) { return; }

            string localStatus;
            string positionStatus = position.Status;

            if (this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == "zh-cn")
            {
                if (positionStatus == "Active")
                {
                    localStatus = this.GetGlobalResourceObject("Resources", "jobStatusActive").ToString();
                }
                else if (positionStatus == "Closed")
                {
                    localStatus = this.GetGlobalResourceObject("Resources", "jobStatusClosed").ToString();
                }
                else if (positionStatus == "Not Posted")
                {
                    localStatus = this.GetGlobalResourceObject("Resources", "jobStatusNotPosted").ToString();
                }
                else if (positionStatus == "Posted")
                {
                    localStatus = this.GetGlobalResourceObject("Resources", "jobStatusPosted").ToString();
                }
                else if (positionStatus == "Selecting")
                {
                    localStatus = this.GetGlobalResourceObject("Resources", "jobStatusSelecting").ToString();
                }
                else if (positionStatus == "Shortlisting")
                {
                    localStatus = this.GetGlobalResourceObject("Resources", "jobStatusShortlisting").ToString();
                }
                else{localStatus=positionStatus;}
            }
            else
            {
                localStatus = positionStatus;
            }
            e.Item.Cells[STATUS_COLUMN].Text = localStatus;
        }
    }

}
