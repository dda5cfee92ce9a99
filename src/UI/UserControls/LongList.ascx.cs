/*
 * Shows a long list of ranked candidates for one position in a paged DataGrid and remembers which
 * candidates are ticked across pages. The ticks live in session under LONGLISTCHECKBOXES as a bool
 * array indexed by each candidate's position in the whole list. The bound list is kept under
 * DASHBOARD_LONG_LIST, and the two must line up by index. SearchCandidates binds the list and
 * restores the ticks, NoCandidatesSelected folds the current page's boxes into the array, and
 * ConvertSelectedLongListToShortList copies the ticked entries to DASHBOARD_SHORT_LIST. Remove
 * ticks are read only from the rows on the page being shown.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Biz.Entity;

namespace UI.UserControls
{
	/// <summary>
	///		Summary description for LongList.
	/// </summary>
	public class LongList : System.Web.UI.UserControl
	{
        #region Constants

        /// <summary>
        /// Index of the cell in each grid row whose first control is the candidate-name hyperlink.
        /// </summary>
        private const int CANDIDATE_COLUMN = 1;
        private const string OPENJOBDETAILS = "OpenJobDetails";
        private const string KSC = "Off";
        private const string CANDIDATE_LONG_LIST_SUMMARY = "~/UI/Company/OpenJob/CandidateResumeSummary.aspx";
        private const string CANDIDATE_Abridged_SUMMARY = "~/UI/Company/OpenJob/CandidateResumeAbridgedSummary.aspx";
        private const string CANDIDATE_Abridged_LINK_SUMMARY = "~/UI/Company/OpenJob/CandidateResumeAbridgedSummary.aspx";
        #endregion
        #region Web Controls
        protected System.Web.UI.WebControls.DataGrid dgLongList;        
		protected System.Web.UI.HtmlControls.HtmlInputHidden DeSelectALL;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SelectALL;
		#endregion
        #region Default and Overridden Methods

        private void Page_Load(object sender, System.EventArgs e)
		{
			// Ticks from an earlier visit are dropped on the first request, so a freshly opened
			// long list starts with nothing selected.
			if(!IsPostBack)
			{
                BrilaBexCommonSession.BrilaBexSession.RemoveCompanyItem("LONGLISTCHECKBOXES", Session);				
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
		private void InitializeComponent()
		{    
			this.dgLongList.ItemDataBound += new DataGridItemEventHandler(this.dgLongList_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
        #endregion

        #endregion
        #region Private Methods

        /// <summary>
        /// A null list leaves both the grid and the DASHBOARD_LONG_LIST entry as they were.
        /// Otherwise the stored list is what ConvertSelectedLongListToShortList later indexes with
        /// the tick flags.
        /// </summary>
        private void BindDataToGrid(ArrayList arrCandidates)
        {
            if (null != arrCandidates)
            {
                dgLongList.DataSource = arrCandidates;
                dgLongList.DataBind();
                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_LONG_LIST", this.Session, arrCandidates);
            }
        }
        #region Event Handlers
        private void dgLongList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                ListItemType lt = e.Item.ItemType;
                // Header, footer and separator rows carry no candidate. Pager rows have no data
                // item, so job stays null and they are skipped below.
                if ((lt == ListItemType.Header) || (lt == ListItemType.Footer) || (lt == ListItemType.Separator))
                {
                    return;
                }
                object dataItem = null;
                OpenJobDetails job = null;
                try
                {
                    dataItem = e.Item.DataItem;
                    if (null != dataItem)
                    {
                        job = (OpenJobDetails)dataItem;
                    }
                }
                catch (Exception exx)
                {
                    ErrorHandler.HandleError(exx);
                }

                if (null != job)
                {
                    SetItemsToGrid(job, e.Item);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        #endregion

        #endregion

        #region Public Methods

        public void SearchCandidates(ArrayList arrCandidateList, string lingo)
        {
            try
            {
                int positionSid = GetPositionSidFromQueryString();

                if (arrCandidateList == null)
                {
                    // With no list passed in, the ranked candidates for the position are fetched
                    // using this control's fixed OPENJOBDETAILS and KSC values.
                    arrCandidateList = GeneralDBUtil.RetrieveFilterAndRankedCandidates(positionSid, OPENJOBDETAILS, KSC, 70, lingo);
                }

                if (null != arrCandidateList)
                {
                    // Holds the full list size, which later sizes a new tick array in
                    // updateCheckBoxesValuesArray.
                    dgLongList.VirtualItemCount = arrCandidateList.Count;

                    //Retrieve checkboxes values array from session and update the respective candidates on the current page
                    bool[] currentPageBoxes = (bool[])BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("LONGLISTCHECKBOXES", this.Session);
                    if (null != currentPageBoxes && currentPageBoxes.Length > 0)
                    {
                        // Ticks are restored by position and stop at the shorter of the two: a
                        // stored array of 10 against a list of 8 restores items 0 to 7.
                        for (int i = 0; (i < currentPageBoxes.Length && i < arrCandidateList.Count); i++)
                        {
                            ((OpenJobDetails)arrCandidateList[i]).IsSelected = currentPageBoxes[i];
                        }
                    }

                    BindDataToGrid(arrCandidateList);                    
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
		public void HideChoiceColumn()
		{
			// Hides the fifth grid column by position, so reordering the columns changes which one
			// this hides.
			this.dgLongList.Columns[4].Visible = false;
		}

        public void ConvertSelectedLongListToShortList()
        {
            ArrayList selectedCandidateList = new ArrayList();
            ArrayList longListArray = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_LONG_LIST", this.Session);

            if (null != longListArray)
            {
                bool[] currentPageBoxes = (bool[])BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("LONGLISTCHECKBOXES", this.Session);

                // Flags and list entries match by index: flags [true, false, true] copy entries 0
                // and 2. The flags are whatever session holds, so the current page's boxes count
                // only if NoCandidatesSelected or another update ran earlier in the request.
                for (int i = 0; (i < longListArray.Count && i < currentPageBoxes.Length); i++)
                {
                    if (currentPageBoxes[i])
                    {
                        selectedCandidateList.Add(longListArray[i]);
                    }
                }
                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_SHORT_LIST", this.Session, selectedCandidateList);
            }
        }	

		public bool NoCandidatesSelected()
		{
            // Update checkbox array values with the values on current page
            updateCheckBoxesValuesArray();
            bool[] checkBoxesValuesArray = (bool[])BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("LONGLISTCHECKBOXES", this.Session);
            if (null != checkBoxesValuesArray && checkBoxesValuesArray.Length > 0)
            {
                for (int i = 0; i < checkBoxesValuesArray.Length; i++)
                {
                    if (checkBoxesValuesArray[i]) return false;
                }
            }
			return true;
		}

		public bool NoRemoveCandidatesSelected()
		{
			// Only rows on the current grid page are read; Remove ticks are not carried across
			// pages the way selection ticks are.
			foreach(DataGridItem item in this.dgLongList.Items)
			{
				CheckBox check = (CheckBox)item.FindControl("RemoveSingle");
				if (check.Checked)
				{ return false; }
			}
			return true;
		}

		public ArrayList GetSelectedRemoveCandidate()
		{
			ArrayList picks = new ArrayList();

			foreach(DataGridItem item in this.dgLongList.Items)
			{
				CheckBox check = (CheckBox)item.FindControl("RemoveSingle");
				if (check.Checked)
				{ 
					// DataKeys is indexed by the row's ItemIndex, and the key text must parse as
					// an int or int.Parse throws.
					picks.Add(int.Parse(dgLongList.DataKeys[item.ItemIndex].ToString()));
				}
			}
			return picks;
		}
		#endregion
        #region Helper Methods

        private void SetItemsToGrid(OpenJobDetails openJobDetails, DataGridItem item)
        {
            try
            {
                TableCell tableCell = null;
                tableCell = (TableCell)item.Controls[CANDIDATE_COLUMN];
                HyperLink candidateName = (HyperLink)tableCell.Controls[0];
                candidateName.Text = HttpUtility.HtmlEncode(candidateName.Text);
                // added for new window
                System.Text.StringBuilder candidateSummLink = new System.Text.StringBuilder();
                // Example: CandidateSid 42 and Weighting 3 give
                // ~/UI/Company/OpenJob/CandidateResumeAbridgedSummary.aspx?canSid=42&lType=1&wt=3&shBtn=1,
                // before ResolveUrl turns the ~ path into a client URL.
                candidateSummLink.Append(CANDIDATE_Abridged_SUMMARY);
                candidateSummLink.Append("?canSid=");
                candidateSummLink.Append(openJobDetails.CandidateSid.ToString());
                candidateSummLink.Append("&lType=");
                candidateSummLink.Append("1");
                candidateSummLink.Append("&wt="); 
                candidateSummLink.Append(openJobDetails.Weighting.ToString());
                candidateSummLink.Append("&shBtn=1");
                candidateName.NavigateUrl = this.ResolveUrl(candidateSummLink.ToString());
                // Registered with the same type and key for every row, so the openWindow script is
                // emitted only once per page.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindow", GeneralUtil.createOpenWindowJavascript("CandidateDetails"), false);
                // added for new window
                candidateSummLink = new System.Text.StringBuilder();
                candidateSummLink.Append(CANDIDATE_Abridged_LINK_SUMMARY);
                candidateSummLink.Append("?canSid=");
                candidateSummLink.Append(openJobDetails.CandidateSid.ToString());
                candidateSummLink.Append("&lType=");
                candidateSummLink.Append("1");
                candidateSummLink.Append("&wt="); 
                candidateSummLink.Append(openJobDetails.Weighting.ToString());
                candidateSummLink.Append("&shBtn=1");
                // The click handler opens the summary through openWindow and returns false, which
                // cancels the browser's own navigation to NavigateUrl.
                string winopen = "openWindow( '" + this.ResolveUrl(candidateSummLink.ToString()) + "', 700, 700, 150, 150, 1, 1);return false;";
                candidateName.Attributes.Add("onClick", winopen);

            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        private int GetPositionSidFromQueryString()
        {
            int positionSid = -1;
            string strPositionSid = string.Empty;
            try
            {
                // A missing positionSid comes back as null, which passes the empty-string test;
                // Convert.ToInt32 turns null into 0, so 0 is returned and stored. An empty value,
                // or one that fails to parse (the exception is caught), returns -1 without
                // touching the session.
                strPositionSid = Request.QueryString.Get("positionSid");
                if (string.Empty != strPositionSid)
                {
                    positionSid = Convert.ToInt32(strPositionSid);
                    BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION_SID", this.Session, positionSid);
                }
            }
            catch (Exception e)
            {
                ErrorHandler.HandleError(e);
            }
            return positionSid;
        }

        /// <summary>
        /// Stores checkboxes on the current page, in checkBoxesValues array
        /// </summary>
        private void updateCheckBoxesValuesArray()
        {
            bool[] checkBoxesValues = (bool[])BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("LONGLISTCHECKBOXES", this.Session);
            int i;

            if (null == checkBoxesValues || checkBoxesValues.Length == 0)
            {
                // A new array covers the whole list, not one page, so every candidate has a slot
                // at its list position.
                checkBoxesValues = new bool[dgLongList.VirtualItemCount];
            }

            // The CheckAll box is found by position, under child 1 of the grid's first child
            // control.
            CheckBox checkboxAll = (CheckBox)dgLongList.Controls[0].Controls[1].FindControl("CheckAll");
            // Update the values of current page in checkbox array
            if (checkboxAll.Checked)
            {
                // With CheckAll ticked, every slot is set to true and the current page's own boxes
                // are not read.
                for (i = 0; i < checkBoxesValues.Length; i++)
                {
                    checkBoxesValues[i] = true;
                }
                checkAllChecked = true;
            }
            else
            {
                checkAllChecked = false;

                // When the hidden field holds 1, every slot is set (or cleared for DeSelectALL),
                // the current page's boxes are laid over the result, and the field goes back to 0
                // so it acts once. Example: after select-all, a box left unticked on the current
                // page still ends up false.
                if ("1" == this.SelectALL.Value)
                {
                    for (i = 0; i < checkBoxesValues.Length; i++)
                    {
                        checkBoxesValues[i] = true;
                    }

                    checkBoxesValues = updateCurrentPage(checkBoxesValues);
                    this.SelectALL.Value = "0";
                }
                else if ("1" == this.DeSelectALL.Value)
                {
                    for (i = 0; i < checkBoxesValues.Length; i++)
                    {
                        checkBoxesValues[i] = false;
                    }

                    checkBoxesValues = updateCurrentPage(checkBoxesValues);
                    this.DeSelectALL.Value = "0";
                }
                else
                {
                    checkBoxesValues = updateCurrentPage(checkBoxesValues);
                }
            }

            BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("LONGLISTCHECKBOXES", this.Session, checkBoxesValues);
        }

        private bool[] updateCurrentPage(bool[] checkBoxesValues)
        {
            // The page's first row maps to slot CurrentPageIndex × PageSize; for example, page 2
            // with a page size of 10 starts at slot 20. The array must be long enough to reach the
            // page's last row.
            int index = dgLongList.CurrentPageIndex * dgLongList.PageSize;

            foreach (DataGridItem item in dgLongList.Items)
            {
                CheckBox checkbox = (CheckBox)item.FindControl("CheckSingle");
                if (checkbox.Checked)
                {
                    checkBoxesValues[index] = true;
                }
                else
                {
                    checkBoxesValues[index] = false;
                }
                index++;
            }

            return checkBoxesValues;
        }

        #endregion

        private bool checkAllChecked = false;
    }
}
