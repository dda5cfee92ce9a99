/*
 * Lists the applicants for one position in a paged grid, with a popup link for each candidate.
 * Page_Load binds on every request, postbacks included: Bind reads positionSid from the query
 * string, records it in the session as DASHBOARD_POSITION_SID, and fetches ranked candidates with
 * the Applicants filter, KSC filtering off and -1 as the job-spec percent. ItemDataBound turns
 * each row's candidate cell into a link to the abridged summary page carrying the shBtn value, and
 * paging sets the new index and binds again.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Collections;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

namespace UI.UserControls
{
    public class JobSpecApplicants : System.Web.UI.UserControl
    {
        /// <summary>
        /// Index of the grid cell holding the candidate HyperLink that SetItemsToGrid rewrites.
        /// </summary>
        private const int CANDIDATE_COLUMN = 1;
        private const string CANDIDATE_LONG_LIST_SUMMARY = "~/UI/Company/OpenJob/CandidateResumeAbridgedSummary.aspx";
        private const string APPLICANTS = "Applicants";
        //KSCFILTERING
        private const string KSC = "Off";
        /// <summary>
        /// Public so the host page can set it; its value is passed as shBtn in every candidate
        /// link.
        /// </summary>
        public string shBtn = "0";

        protected System.Web.UI.WebControls.DataGrid dgLongList;
        private void Page_Load(object sender, System.EventArgs e)
        {
           
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
           
            Bind(lingo);
        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        private void InitializeComponent()
        {    
            this.dgLongList.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgLongList_PageIndexChanged);
            this.dgLongList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgLongList_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #region Grid Manipulation

        /// <summary>
        /// Method BindDataToGrid.
        /// </summary>
        /// <param name="arrCandidates"></param>
        public void BindDataToGrid(ArrayList arrCandidates)
        {
            // A null or empty result leaves the grid unbound. On a first request the grid then
            // renders no rows, and on a postback it keeps whatever view state restored.
            if (null == arrCandidates)
            {
            }
            else
            {
                if (null != arrCandidates)
                {
                    if (arrCandidates.Count > 0)
                    {
                        this.dgLongList.DataSource = arrCandidates;
                        this.dgLongList.DataBind();
                    }
                }
            }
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
                if ((ListItemType.Header == itemType) || (ListItemType.Footer == itemType) || (ListItemType.Separator == itemType))
                {
                    return;
                }
                #endregion

                object objdataItem = null;
                OpenJobDetails openJobDetails = null;

                try
                {
                    objdataItem = e.Item.DataItem;

                    if (null != objdataItem)
                    {
                        openJobDetails = (OpenJobDetails)objdataItem;
                    }
                }
                catch (Exception exp)
                {
                    ErrorHandler.HandleError(exp);
                }


                if (null != openJobDetails)
                {
                    SetItemsToGrid(openJobDetails, e.Item);
                }
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }

        }

        private void SetItemsToGrid (OpenJobDetails openJobDetails, DataGridItem item)
        {
            
            try
            {
                TableCell tableCell = null;
                tableCell = (TableCell)item.Controls[CANDIDATE_COLUMN];
                HyperLink newHyperLink = (HyperLink)tableCell.Controls[0];
                newHyperLink.Text = HttpUtility.HtmlEncode(newHyperLink.Text);

                StringBuilder strSelectedItemIndex = new StringBuilder();

                // Registering under a fixed type and key adds the openWindow script only once per
                // page, even though this runs for every row.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindow", GeneralUtil.createOpenWindowJavascript("CandidateDetails"), false);
           

                strSelectedItemIndex = new StringBuilder();
                // Example: CandidateSid 42, Weighting 85 and shBtn 0 give
                // ~/UI/Company/OpenJob/CandidateResumeAbridgedSummary.aspx?canSid=42&lType=1&wt=85&shBtn=0.
                strSelectedItemIndex.Append(CANDIDATE_LONG_LIST_SUMMARY);
                strSelectedItemIndex.Append("?canSid=");
                strSelectedItemIndex.Append(openJobDetails.CandidateSid);
                strSelectedItemIndex.Append("&lType=1");
                strSelectedItemIndex.Append("&wt=");
                strSelectedItemIndex.Append(openJobDetails.Weighting);
                strSelectedItemIndex.AppendFormat("&shBtn={0}", shBtn);
               
                // The click handler opens the summary through openWindow and returns false, so the
                // href, kept for use without script, is not followed as well.
                string openResume = "openWindow( '" + ResolveUrl(strSelectedItemIndex.ToString()) + "', 500, 585, 150, 150, 1, 1);return false;";
                newHyperLink.Attributes.Add("onClick", openResume);
                newHyperLink.NavigateUrl = ResolveUrl(strSelectedItemIndex.ToString());
                
            } 
            catch(Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }

        }
        #endregion

        #region Private Methods and Event Handlers

        /// <summary>
        /// Get the position SID from the query string
        /// </summary>
        /// <returns></returns>
        private int GetPositionSidFromQueryString()
        {
            int positionSid = -1;

            string _tempPositionSid = string.Empty;

            try
            {
                // A missing or empty value returns -1 without touching the session; a non-numeric
                // one is passed to ErrorHandler and also returns -1.
                _tempPositionSid = this.Request.QueryString.Get("positionSid");
                if (!string.IsNullOrEmpty(_tempPositionSid))
                {
                    positionSid = System.Convert.ToInt32(_tempPositionSid);

                    BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION_SID", Session, positionSid);
                }

            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }

            return positionSid;
        }

        private void dgLongList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();

            // Page_Load has already bound the grid earlier in this postback; binding again after
            // the index is set shows the requested page.
            dgLongList.CurrentPageIndex = e.NewPageIndex;
            Bind(lingo);
        }

        private void Bind(string lingo)
        {
            // The position is read from the query string on every bind, so paging needs the URL to
            // still carry positionSid.
            int positionSid = GetPositionSidFromQueryString();
            ArrayList arrCandidates = GeneralDBUtil.RetrieveFilterAndRankedCandidates(positionSid, APPLICANTS, KSC, -1, lingo);
            BindDataToGrid(arrCandidates);
        }
        #endregion

    }
}
