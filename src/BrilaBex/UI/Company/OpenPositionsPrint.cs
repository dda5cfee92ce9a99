/*
 * Renders the signed-in company's open positions in a grid for printing. On the first load it
 * reads the company user from session and lists open positions by that user's email address. It
 * binds them and caches the list under DASHBOARD_OPEN_POSITION_LIST, and errors are logged,
 * leaving the grid empty. As each row binds, the seventh cell's text is set to the job status,
 * translated through global resources when the lingo is zh-cn.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

namespace BrilaBex.UI.Company
{
    /// <summary>
    /// Summary description for OpenPositionsPrint.
    /// </summary>
    public class OpenPositionsPrint : BaseCompany
    {
        protected System.Web.UI.WebControls.Localize Localize1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
		    try
			{
                // Postbacks skip rebinding.
                if (!IsPostBack)
                {
                    BindDataToGrid();
                }
			}
			catch(Exception error)
			{
                ErrorHandler.HandleError(error);
			}
		}

		#region Populate List

        /// <summary>
        /// Binds nothing when the session user is missing or the wrong type, or when the list is
        /// null or empty. The session cache is written only when there are rows to show.
        /// </summary>
        private void BindDataToGrid()
        {
            try
            {
                object objCompanyUsers = null;
                CompanyUsers companyUsers = null;
                ArrayList arrOpenPos = null;
                try
                {
                    objCompanyUsers = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
                    companyUsers = (CompanyUsers)objCompanyUsers;
                }
                catch (Exception ex)
                {
                    ErrorHandler.HandleError(ex);
                }
                if (companyUsers != null)
                {
                    arrOpenPos = CompanyDBUtil.ListCompanyOpenPositions(companyUsers.EmailAddress);
                    if (arrOpenPos != null)
                    {
                        if (arrOpenPos.Count > 0)
                        {
                            dgOpenPositions.DataSource = arrOpenPos;
                            dgOpenPositions.DataBind();
                            BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_OPEN_POSITION_LIST", Session, arrOpenPos);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
   
		#endregion
		
		#region DataGrid

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.DataGrid dgOpenPositions;

        protected void dgOpenPositions_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // The grid raises this for header and footer rows too, whose DataItem is null, so the
            // early return limits the work to data rows.
            CompanyOpenPositions openPosition = (CompanyOpenPositions)e.Item.DataItem;

            if (openPosition == null) return;

            string val;
            string status = openPosition.Status;

            // The lingo is lowercased before comparing. Six known statuses map to resource
            // strings, so "Closed" shows jobStatusClosed, while other statuses and other lingos
            // show the raw status.
            if (this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == "zh-cn")
            {
                if (status == "Active")
                {
                    val = this.GetGlobalResourceObject("Resources", "jobStatusActive").ToString(); ;
                }
                else if (status == "Closed")
                {
                    val = this.GetGlobalResourceObject("Resources", "jobStatusClosed").ToString(); ;
                }
                else if (status == "Not Posted")
                {
                    val = this.GetGlobalResourceObject("Resources", "jobStatusNotPosted").ToString(); ;
                }
                else if (status == "Posted")
                {
                    val = this.GetGlobalResourceObject("Resources", "jobStatusPosted").ToString(); ;
                }
                else if (status == "Selecting")
                {
                    val = this.GetGlobalResourceObject("Resources", "jobStatusSelecting").ToString(); ;
                }
                else if (status == "Shortlisting")
                {
                    val = this.GetGlobalResourceObject("Resources", "jobStatusShortlisting").ToString(); ;
                }
                else
                {
                    val = status;
                }
            }
            else
            {
                val = status;
            }
           
            // Cells[6] is the seventh column, so the grid needs at least seven columns.
            e.Item.Cells[6].Text = val;
        }

		#endregion
	}
}
