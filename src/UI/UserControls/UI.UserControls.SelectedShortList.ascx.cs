/*
 * User control that lists the candidates selected for a position and leaves out those whose
 * invitation is still pending. On the first load it reads positionSid from the query string, loads
 * the position and its selected candidates, filters them, binds the grid and writes the count to a
 * label on the parent control. ItemDataBound then sets each row's candidate link and popup script.
 * It uses the activated layout only for Active invitations once the position's first bill has been
 * sent. The position sid, the position and the bound list are also stored as company session
 * items.
 */
namespace UI.UserControls
{
    using System;
    using System.Drawing;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Collections;
    using Brilabex.Admin.Biz.Entity;
    using BrilaBex.CommonClasses;
    using BrilaBex.DBUtils;

    /// <summary>
    ///		Summary description for SelectedShortList.
    /// </summary>
    public class SelectedShortList : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.DataGrid shortListDataGrid;

        #region Constructors
        #endregion

        #region Variables

        /// <summary>
        /// Cell indexes within a grid row. They must match the column order in the markup, because
        /// the row methods cast these cells directly.
        /// </summary>
        const int CANDIDATE_COLUMN = 1;
        const int INVITATION_STATUS_COLUMN = 3;
        /// <summary>
        /// Assigned only in the first-load branch of Page_Load. The ItemDataBound handler reads
        /// position.IsFirstBillSent, so it depends on this being set earlier in the same request.
        /// </summary>
        Position position = null;

        //Page Constants
        const string CANDIDATE_LONG_LIST_SUMMARY = "~/UI/Company/OpenJob/CandidateResumeSummary.aspx";
        const string CANDIDATE_Abridged_SUMMARY = "~/UI/Company/OpenJob/CandidateResumeAbridgedSummary.aspx";
        const string CANDIDATE_Abridged_LINK_SUMMARY = "~/UI/Company/OpenJob/CandidateResumeAbridgedSummary.aspx";

        #endregion

        #region Init Methods
        private void Page_Load(object sender, System.EventArgs e)
        {
            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
            try
            {
                // Data is loaded and bound only on the first request. On postbacks the grid is
                // rebuilt from view state and no new binding takes place.
                if (!IsPostBack)
                {
                    position = GetPositionDetailsFromPositionSid();
                    //only if there is a Valid Position available
                    if (null != position)
                    {
                        //Retrive Open Job Details
                        ArrayList arrOpenJobDetails = CompanyDBUtil.RetrieveOpenJobDetailsSelectedCandidates(position.Sid, true, lingo);

                        ArrayList shCandidates = new ArrayList();
                        foreach (Object obj in arrOpenJobDetails)
                        {
                            // A row is dropped when its status matches either pending literal.
                            // Every other status, including null, is kept.
                            if (((OpenJobDetails)obj).InvitationStatus == "Pending"
                             || ((OpenJobDetails)obj).InvitationStatus == "等待回复"
                            )
                            {
                                //skirt this candidate
                            }
                            else
                            {
                                shCandidates.Add((OpenJobDetails)obj);
                            }
                        }
                        // Example: three selected candidates with one pending gives a two-row grid
                        // and a count label of 2.
                        BindDataToGrid(shCandidates);

                    }
                }

            }
            catch (Exception ex)
            {

                // Any failure while loading or filtering is passed to ErrorHandler, and the
                // control renders without bound rows.
                ErrorHandler.HandleError(ex);
            }
        }
        override protected void OnInit(EventArgs e)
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


        /// <summary>
        /// Binds only a non-empty list. For null or empty input the grid stays unbound and the
        /// count label is not touched, so it keeps whatever text it already has.
        /// </summary>
        private void BindDataToGrid(ArrayList arrCandidates)
        {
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

                    //Save In session Incase its required somewhere
                    BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_SHORT_LIST", Session, arrCandidates);
                    // The label is updated only after a successful bind, with the same list that
                    // is stored in the session.
                    GetArrCandidatesCount(arrCandidates);
                }
            }
        }

        private void shortListDataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            try
            {
                ListItemType type = e.Item.ItemType;
                // Header, footer and separator rows have no data item, so only data-bearing rows
                // go on.
                if (type == ListItemType.Header
          || type == ListItemType.Footer
          || type == ListItemType.Separator
          )
                {
                    return;
                }

                object dataItem = null;
                OpenJobDetails openJobDetails = null;

                try
                {
                    // A failed cast is caught here on its own, leaving openJobDetails null so that
                    // the row is left as bound.
                    dataItem = e.Item.DataItem;
                    if (null != dataItem)
                    {
                        openJobDetails = (OpenJobDetails)dataItem;
                    }
                }
                catch (Exception exp)
                {
                    ErrorHandler.HandleError(exp);
                }

                if (null != openJobDetails)
                {
                    // Example: an Active candidate on a position whose first bill is not sent
                    // still gets the standard layout from SetItemsToGrid.
                    if ("Active" == openJobDetails.InvitationStatus && position.IsFirstBillSent)
                    {
                        SetActivatedItemsToGrid(openJobDetails, e.Item);
                    }
                    else
                    {
                        SetItemsToGrid(openJobDetails, e.Item);
                    }

                }
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
            }

        }

        /// <summary>
        /// Standard row: keeps the bound link text, builds an abridged-summary link with lType=1
        /// and shortlisted=1, and wires a 600 by 600 popup. It then colours the status cell.
        /// </summary>
        private void SetItemsToGrid(OpenJobDetails openJobDetails, DataGridItem item)
        {
            try
            {

                TableCell cell = null;

                //Candidate
                cell = (TableCell)item.Controls[CANDIDATE_COLUMN];
                HyperLink canLink = (HyperLink)cell.Controls[0];
                // The bound text is encoded in place, so markup in a candidate value is shown as
                // text.
                canLink.Text = HttpUtility.HtmlEncode(canLink.Text);

                System.Text.StringBuilder url;
                url = new System.Text.StringBuilder();
                url.Append(CANDIDATE_Abridged_LINK_SUMMARY);
                url.Append("?canSid=");
                url.Append(openJobDetails.CandidateSid);
                url.Append("&lType=");
                url.Append("1");
                url.Append("&wt=");
                url.Append(openJobDetails.Weighting);
                url.Append("&shBtn=1");
                //shortlisted
                url.Append("&shortlisted=1");

                canLink.NavigateUrl = this.ResolveUrl(url.ToString());

                // Registration uses the same type and key for every row, so the page emits the
                // openWindow script once no matter how many rows call this.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindow", GeneralUtil.createOpenWindowJavascript("CandidateDetails"), false);
                url = new System.Text.StringBuilder();
                url.Append(CANDIDATE_Abridged_LINK_SUMMARY);
                url.Append("?canSid=");
                url.Append(openJobDetails.CandidateSid);
                url.Append("&lType=");
                url.Append("1");
                url.Append("&wt=");
                url.Append(openJobDetails.Weighting);
                url.Append("&shBtn=1");
                //shortlisted
                url.Append("&shortlisted=1");
                // Returning false after openWindow cancels the link's own navigation, so
                // NavigateUrl is followed only when the script does not run.
                string str6 = "openWindow( '" + this.ResolveUrl(url.ToString()) + "', 600, 600, 150, 150, 1, 1);return false;";
                canLink.Attributes.Add("onClick", str6);

                //Invitation Status
                cell = (TableCell)item.Controls[INVITATION_STATUS_COLUMN];

                // Active is shaded light green and Pending grey. Declined and any other status
                // keep the default background.
                if (openJobDetails.InvitationStatus == "Active")
                {
                    cell.BackColor = Color.FromName("#ccff99");
                }
                else if (openJobDetails.InvitationStatus == "Pending")
                {
                    cell.BackColor = Color.Gainsboro;
                }
                else if (openJobDetails.InvitationStatus == "Declined")
                {
                }


            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Activated row: for Active, Hired or Retained it shows the full name and uses lType=0.
        /// Otherwise it shows only the first name and uses lType=1. Called only for Active rows, so
        /// the first branch is the one taken. The status cell is not recoloured.
        /// </summary>
        private void SetActivatedItemsToGrid(OpenJobDetails openJobDetails, DataGridItem item)
        {
            try
            {

                TableCell cell = null;

                //Candidate
                cell = (TableCell)item.Controls[CANDIDATE_COLUMN];
                HyperLink canLink = (HyperLink)cell.Controls[0];

                System.Text.StringBuilder url;
                url = new System.Text.StringBuilder();
                url.Append(CANDIDATE_Abridged_LINK_SUMMARY);
                url.Append("?canSid=");
                url.Append(openJobDetails.CandidateSid);
                // The navigate link here omits the shortlisted flag that the standard row adds.
                if ("Active" == openJobDetails.InvitationStatus || "Hired" == openJobDetails.InvitationStatus || "Retained" == openJobDetails.InvitationStatus)
                {
                    url.Append("&lType=");
                    url.Append("0");
                    canLink.Text = HttpUtility.HtmlEncode(openJobDetails.FirstName + " " + openJobDetails.LastName);
                }
                else
                {
                    url.Append("&lType=");
                    url.Append("1");
                    canLink.Text = HttpUtility.HtmlEncode(openJobDetails.FirstName);
                }
                url.Append("&wt=");
                url.Append(openJobDetails.Weighting);
                url.Append("&shBtn=1");

                canLink.NavigateUrl = this.ResolveUrl(url.ToString());
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindow", GeneralUtil.createOpenWindowJavascript("CandidateDetails"), false);

                url = new System.Text.StringBuilder();
                url.Append(CANDIDATE_Abridged_LINK_SUMMARY);
                url.Append("?canSid=");
                url.Append(openJobDetails.CandidateSid);
                // The popup link uses lType=0 only for Active and opens a larger 700 by 700
                // window.
                if ("Active" == openJobDetails.InvitationStatus)
                {
                    url.Append("&lType=");
                    url.Append("0");
                }
                else
                {
                    url.Append("&lType=");
                    url.Append("1");
                }
                url.Append("&wt=");
                url.Append(openJobDetails.Weighting);
                url.Append("&shBtn=1");

                string script = "openWindow( '" + this.ResolveUrl(url.ToString()) + "', 700, 700, 150, 150, 1, 1);return false;";
                canLink.Attributes.Add("onClick", script);

            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Returns the first position found, or null when the sid is 0, nothing matches or the
        /// lookup throws. When a position is found it is also saved to the session.
        /// </summary>
        public Position GetPositionDetailsFromPositionSid()
        {
            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
            //get positionsid from QueryString
            Position pos = null;
            ArrayList arrPosition = null;
            try
            {
                int positionSid = GetPositionSidFromQueryString();
                // A missing positionSid makes Get return null, and Convert.ToInt32 turns null into
                // 0, so no lookup is made. An empty value, or a non-numeric one that throws,
                // leaves -1, which is still passed to retrievePosition.
                if (positionSid != 0)
                {
                    arrPosition = CompanyDBUtil.retrievePosition(positionSid, lingo);
                }

                if (null != arrPosition)
                {
                    if (arrPosition.Count > 0)
                    {
                        pos = (Position)arrPosition[0];
                        //Save In session
                        BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION", Session, (object)pos);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

            return pos;
        }

        int GetPositionSidFromQueryString()
        {
            int positionSid = -1;
            string positionSidPar = string.Empty;
            try
            {
                positionSidPar = Request.QueryString.Get("positionSid");

                //Save In session
                if (string.Empty != positionSidPar)
                {
                    positionSid = Convert.ToInt32(positionSidPar);
                    BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION_SID", Session, (object)positionSid);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
            // Conversion errors are handled above, so callers always receive a number: the parsed
            // sid, 0 or -1.
            return positionSid;
        }

        public void GetArrCandidatesCount(ArrayList arrCandidates)
        {
            // Looks up the label among the parent's controls by ID. If no such label is found,
            // nothing is written.
            Label lblNoOfCandidates = (Label)this.Parent.FindControl("lblNoOfCandidates");
            if (lblNoOfCandidates != null)
            {
                if (arrCandidates != null && arrCandidates.Count > 0)
                    lblNoOfCandidates.Text = arrCandidates.Count.ToString();
                else
                    lblNoOfCandidates.Text = "0";
            }
        }

    }

}
