/*
 * Shows one job position's shortlisted candidates in a DataGrid. On the first request, the
 * position id comes from the positionSid query string. The position is loaded and stored in
 * session, then its selected candidates are fetched, bound to the grid and stored in session as
 * DASHBOARD_SHORT_LIST. As each row binds, the candidate hyperlink is pointed at the abridged
 * resume summary page and given a click script that opens it in a popup. The position field must
 * be set before DataBind, because the row handler reads it. The candidate count is written to a
 * lblNoOfCandidates label in the parent control.
 */
using System;
using System.Configuration;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;

namespace UI.UserControls
{
    /// <summary>
    /// UserControl to show Shortlisted Candidate
    /// </summary>
    public class ShortList : System.Web.UI.UserControl
    {
        #region Constants
        /// <summary>
        /// Zero-based cell indexes into each grid row's Controls; the candidate cell's first child
        /// control is cast to a HyperLink.
        /// </summary>
        private const int CANDIDATE_COLUMN = 1;
        private const int INVITATION_STATUS_COLUMN = 3;
        private const string CANDIDATE_LONG_LIST_SUMMARY = "~/UI/Company/OpenJob/CandidateResumeSummary.aspx";
        //To be used when ActivateRoll is not yet fired
        private const string CANDIDATE_Abridged_SUMMARY = "~/UI/Company/OpenJob/CandidateResumeAbridgedSummary.aspx";
        //To be used when ActivateRoll is fired
        private const string CANDIDATE_Abridged_LINK_SUMMARY = "~/UI/Company/OpenJob/CandidateResumeAbridgedSummary.aspx";
        #endregion

        protected DataGrid shortListDataGrid;

        /// <summary>
        /// Set by BindDataToGrid before DataBind and read by the row handler for IsFirstBillSent;
        /// as an instance field it lasts only for the current request.
        /// </summary>
        private Position position = null;

        #region Page Load
        private void Page_Load(object sender, System.EventArgs e)
        {
            #region Get Lingo
            // The resource value selects the language passed to every database lookup below.
            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
            #endregion

            try
            {
                // Data is loaded and bound only on the initial request, not on postbacks.
                if (IsPostBack == false)
                {
                    position = GetPositionDetailsFromPositionSid(lingo);

                    if (position != null)
                    {
                        // Fetches the candidate list; binding, including its own fetch, is done by
                        // BindDataToGrid.
                        ArrayList arrCandidates = CompanyDBUtil.RetrieveOpenJobDetailsSelectedCandidates(position.Sid, true, lingo);

                        BindDataToGrid(lingo);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in loading is passed to ErrorHandler, and the page renders without
                // bound rows.
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion



        #region BindDataToGrid
        /// <summary>
        /// BindDataToGrid - binds the data to the datagrid using the ArrayList data.
        /// </summary>
        /// <param name="lingo">Language of the data to be bound</param>
        private void BindDataToGrid(string lingo)
        {
           // Re-reads the position so the field holds it when DataBind triggers the row handler.
           position= GetPositionDetailsFromPositionSid(lingo);


            ArrayList arrCandidates = CompanyDBUtil.RetrieveOpenJobDetailsSelectedCandidates(position.Sid, true, lingo);

            // Only a null result takes the retry branch below; an empty list skips binding and
            // falls through to the count update.
            if (null != arrCandidates)
            {
                if (arrCandidates.Count > 0)
                {
                    shortListDataGrid.DataSource = arrCandidates;
                    shortListDataGrid.DataBind();
                    BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_SHORT_LIST", Session, arrCandidates);
                }
            }
            else
            {
                //get the position sid
                position = GetPositionDetailsFromPositionSid(lingo);

                // The retry runs only for a position with a positive Sid.
                if (position != null && position.Sid > 0)
                {
                    arrCandidates = CompanyDBUtil.RetrieveOpenJobDetailsSelectedCandidates(position.Sid, true, lingo);

                    if (null != arrCandidates)
                    {
                        if (arrCandidates.Count > 0)
                        {
                            shortListDataGrid.DataSource = arrCandidates;
                            shortListDataGrid.DataBind();
                            BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_SHORT_LIST", Session, arrCandidates);
                        }
                    }

                }

            }

            // Runs on every path, so the label shows "0" when the list is null or empty.
            GetArrCandidatesCount(arrCandidates);

        }
        #endregion

        #region GetShortListFromSession
        /// <summary>
        /// Despite its name, it queries CompanyDBUtil using the position field, so that field must
        /// already be set; it returns null when the lookup returns null or throws.
        /// </summary>
        private ArrayList GetShortListFromSession(string lingo)
        {
            ArrayList arrCandidates = null;

            try
            {
                object shortListObject = null;
                shortListObject = CompanyDBUtil.RetrieveOpenJobDetailsSelectedCandidates(position.Sid, true, lingo);  
           
                if (null != shortListObject)
                {
                    arrCandidates = (ArrayList)shortListObject;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

            return arrCandidates;

        }
        #endregion

        #region OnInit
        /// <summary>
        /// The Load and ItemDataBound handlers are attached before base.OnInit, so Page_Load runs
        /// when the Load event fires.
        /// </summary>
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
            this.shortListDataGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.shortListDataGrid_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        #region BindDataToGrid
        /// <summary>
        /// BindDataToGrid - binds the data to the datagrid using the ArrayList data.
        /// </summary>
        /// <param name="arrCandidates">ArrayList containing the data to be bound</param>
        private void BindDataToGrid(ArrayList arrCandidates)
        {
            // A null list is a no-op; an empty list also leaves the grid, session and count label
            // untouched.
            if (null == arrCandidates)
            {
                return;
            }

            if (null != arrCandidates)
            {
                if (arrCandidates.Count > 0)
                {
                    shortListDataGrid.DataSource = arrCandidates;
                    shortListDataGrid.DataBind();
                    BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_SHORT_LIST", Session, arrCandidates);

                    GetArrCandidatesCount(arrCandidates);
                }

            }

        }
        #endregion

        #region shortListDataGrid_ItemDataBound
        /// <summary>
        /// Called by the grid once per row during DataBind and decides which of the two row
        /// formatters runs.
        /// </summary>
        private void shortListDataGrid_ItemDataBound(Object sender, DataGridItemEventArgs e)
        {
            #region Header/ Footer check
            try
            {
                // Header, footer and separator rows carry no candidate, so they are left as
                // rendered.
                switch (e.Item.ItemType)
                {
                    case ListItemType.Header:
                    case ListItemType.Footer:
                    case ListItemType.Separator:
                        return;
                }
            #endregion

                #region Instatiate DataItem to type- OpenJobDetails
                object ob = null;
                OpenJobDetails openJobDetails = null;

                 try
                 {
                     ob = e.Item.DataItem;

                     if (null != ob)
                     {
                         // A DataItem of another type throws here; the error is handled,
                         // openJobDetails stays null and the row is left unchanged.
                         openJobDetails = (OpenJobDetails)ob;
                     }
                 }
                 catch (Exception ex)
                 {
                     ErrorHandler.HandleError(ex);
                 }
                #endregion

                if (null != (object)openJobDetails)
                {
                    // Only Active candidates of a position whose first bill was sent get the
                    // activated formatting; all others use the shortlist formatting.
                    if ("Active" ==
                        openJobDetails.InvitationStatus && position.IsFirstBillSent) 
                    {
                        SetActivatedItemsToGrid(openJobDetails, e.Item);
                    }
                    else
                    {
                        SetItemsToGrid(openJobDetails, e.Item);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion

        #region SetItemsToGrid
        /// <summary>
        /// SetItemsToGrid
        /// </summary>
        /// <param name="openJobDetails">OpenJobDetails object containing data</param>
        /// <param name="item">The current DataGridItem object</param>
        /// 

        private void SetItemsToGrid(OpenJobDetails openJobDetails, DataGridItem item)
        {
            try
            {
                
                TableCell cell = null;

                //Setting Candidate link columns

                cell =(TableCell)item.Controls[ShortList.CANDIDATE_COLUMN];
                HyperLink link = (HyperLink)cell.Controls[0];
                link.Text = HttpUtility.HtmlEncode(link.Text);

                StringBuilder linkBuffer = new StringBuilder();

                // For CandidateSid 42 and Weighting 7 this builds
                // "~/UI/Company/OpenJob/CandidateResumeAbridgedSummary.aspx?canSid=42&lType=1&wt=7&shBtn=1&shortlisted=1",
                // which ResolveUrl turns into an application-rooted path.
                linkBuffer.Append(CANDIDATE_Abridged_SUMMARY);
                linkBuffer.Append("?canSid=");
                linkBuffer.Append(openJobDetails.CandidateSid);
                linkBuffer.Append("&lType=1");
                linkBuffer.Append("&wt=");
                linkBuffer.Append(openJobDetails.Weighting);
                linkBuffer.Append("&shBtn=1");
                linkBuffer.Append("&shortlisted=1");

                link.NavigateUrl = ResolveUrl(linkBuffer.ToString());

                // Registered under the same type and key for every row, so the window-opening
                // script is emitted once per page.
                Page.ClientScript.RegisterStartupScript(GetType(), "openWindow", GeneralUtil.createOpenWindowJavascript("CandidateDetails"), false);

                linkBuffer = new StringBuilder();

              

                // The same URL is built again for the click script.
                linkBuffer.Append(CANDIDATE_Abridged_SUMMARY);
                linkBuffer.Append("?canSid=");
                linkBuffer.Append(openJobDetails.CandidateSid);
                linkBuffer.Append("&lType=1");
                linkBuffer.Append("&wt=");
                linkBuffer.Append(openJobDetails.Weighting);
                linkBuffer.Append("&shBtn=1");
                linkBuffer.Append("&shortlisted=1");

                string script = "openWindow( '" + ResolveUrl(linkBuffer.ToString()) +
                                "', 600, 600, 150, 150, 1, 1);return false;";

                // The script opens a 600 by 600 popup and returns false, so the browser does not
                // follow NavigateUrl when the handler runs.
                link.Attributes.Add("onClick", script);


                // The status cell's background reflects the invitation status: "Active" gets
                // #ccff99, "Pending" gets Gainsboro, and other values keep the default.
                cell = (TableCell)item.Controls[INVITATION_STATUS_COLUMN];
                if (openJobDetails.InvitationStatus == "Active")
                {
                    cell.BackColor = System.Drawing.Color.FromName("#ccff99");
                }
                else if (openJobDetails.InvitationStatus == "Pending"){
                     cell.BackColor = System.Drawing.Color.Gainsboro;

                 }
                else if (openJobDetails.InvitationStatus == "Declined"){
                     
                        
                 }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion

        #region SetActivatedItemsToGrid
        /// <summary>
        /// Formats rows for candidates who reached the activated view; the text and lType depend on
        /// status, and no shortlisted parameter is added.
        /// </summary>
        private void SetActivatedItemsToGrid(OpenJobDetails openJobDetails, DataGridItem item)
        {
            try
            {
                TableCell cell = null;

                //Setting Candidate link columns

                cell =(TableCell)item.Controls[ShortList.CANDIDATE_COLUMN];
                HyperLink link = (HyperLink)cell.Controls[0];

                StringBuilder linkBuffer = new StringBuilder();

                linkBuffer.Append(ShortList.CANDIDATE_Abridged_LINK_SUMMARY);
                linkBuffer.Append("?canSid=");
                linkBuffer.Append(openJobDetails.CandidateSid);
                // Active, Hired and Retained candidates get lType=0 and their full name; other
                // statuses get lType=1 and the first name only.
                if (openJobDetails.InvitationStatus == "Active" || openJobDetails.InvitationStatus == "Hired" || 
                    openJobDetails .InvitationStatus =="Retained")
                {
                    linkBuffer.Append("&lType=0");
                    // The char separator concatenates as a string, so FirstName "Ann" and LastName
                    // "Lee" give "Ann Lee", which is then HTML-encoded.
                    link.Text = HttpUtility.HtmlEncode(openJobDetails.FirstName+' '+openJobDetails.LastName);
                    
                    }
                    
                else
                {
                    linkBuffer.Append("&lType=1");
                     link.Text = HttpUtility.HtmlEncode(openJobDetails.FirstName);

                    }
                linkBuffer.Append("&wt=");
                linkBuffer.Append(openJobDetails.Weighting);
                linkBuffer.Append("&shBtn=1");
                link.NavigateUrl = ResolveUrl(linkBuffer.ToString());

                Page.ClientScript.RegisterStartupScript(GetType(), "openWindow", GeneralUtil.createOpenWindowJavascript("CandidateDetails"), false);

                linkBuffer = new StringBuilder();

                linkBuffer.Append(ShortList.CANDIDATE_Abridged_LINK_SUMMARY);
                linkBuffer.Append("?canSid=");
                linkBuffer.Append(openJobDetails.CandidateSid);

                // In the click URL, only "Active" yields lType=0, so Hired and Retained use
                // lType=1 here, unlike in NavigateUrl.
                if (openJobDetails.InvitationStatus == "Active")

                {
                    linkBuffer.Append("&lType=0");


                }

                else

                {

                    linkBuffer.Append("&lType=1");

                }

                linkBuffer.Append("&wt=");
                linkBuffer.Append(openJobDetails.Weighting);
                linkBuffer.Append("&shBtn=1");


                // The popup here is 700 by 700, larger than the shortlist view's.
                string script = "openWindow( '" + ResolveUrl(linkBuffer.ToString()) + "', 700, 700, 150, 150, 1, 1);return false;";

                link.Attributes.Add("onClick", script);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion

        #region GetPositionDetailsFromPositionSid
        /// <summary>
        /// Returns the first position matching the query-string id, also storing it in session as
        /// DASHBOARD_POSITION; it returns null when the id is 0, nothing matches or the lookup
        /// throws.
        /// </summary>
        public Position GetPositionDetailsFromPositionSid(string lingo)
        {
            Position position = null;

            ArrayList arrPositions = null;

            try
            {
                int positionSid = GetPositionSidFromQueryString();

                // For an id of 0, arrPositions stays null, so null is returned.
                if (positionSid != 0)

                arrPositions = CompanyDBUtil.retrievePosition(positionSid, lingo);

                if (null != arrPositions)
                {
                    if (arrPositions.Count > 0)
                    {
                        position = (Position)arrPositions[0];

                        BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION", Session, position);
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

            return position;
        }
        #endregion
        #region GetPositionSidFromQueryString
        /// <summary>
        /// Parses positionSid from the query string and stores the parsed value in session; the -1
        /// default survives only when the parse is skipped or fails.
        /// </summary>
        private int GetPositionSidFromQueryString()
        {
            int jobSid = -1;

            string qJob = string.Empty;

            try
            {
                qJob = this.Request.QueryString.Get("positionSid");

                // With no parameter, Get returns null, which passes this check, and
                // Convert.ToInt32(null) gives 0. An empty value leaves -1. Text that is not
                // numeric throws, is handled, and also returns -1.
                if (string.Empty != qJob)
                {
                    jobSid = Convert.ToInt32(qJob);

                    BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION_SID", Session, jobSid);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

            return jobSid;
        }
        #endregion

        #region GetArrCandidatesCount
        /// <summary>
        /// GetArrCandidatesCount
        /// </summary>
        /// <param name="arrCandidates">ArrayList</param>
        public void GetArrCandidatesCount(ArrayList arrCandidates)
        {
            #region Get Title label
            // The label is looked up in the parent control; if it is not found, nothing is
            // updated.
            Label lblTitle = (Label)this.Parent.FindControl("lblNoOfCandidates");
            #endregion
            if (lblTitle != null)
            {
                if (arrCandidates != null && arrCandidates.Count > 0)
                    lblTitle.Text = arrCandidates.Count.ToString();
                else
                    lblTitle.Text = "0";
            }
        }
        #endregion

    }
}
