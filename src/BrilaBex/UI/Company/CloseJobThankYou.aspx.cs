/*
 * On the first request, reads the dashboard position sid from the company session, loads that
 * position from the database using the Lingo resource value, and caches the loaded object back
 * into the session under "DASHBOARD_POSITION". It then shows the position's sid and name in two
 * labels. Errors at each level go to ErrorHandler.HandleError. When no position is found, the
 * labels keep their markup text.
 */
#region

using System;
using System.Collections;
using System.Web.UI.WebControls;
using Template = com.brilabex.template;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using BrilaBex.DBUtils;

#endregion

namespace BrilaBex.UI.Company
{
    /// <summary>
    /// CloseJobThankYou class.
    /// </summary>
    public class CloseJobThankYou : BaseCompany
    {
        protected Template.ContentRegion title;
        protected Template.ContentRegion leftpanel;
        protected Template.ContentRegion body;
        protected Label lblJobPositionSid;
        protected Label lblJobPositionName;
        protected Template.MasterPage MPContainer;

        /// <summary>
        /// Page_Load.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(object sender, EventArgs e)
        {
            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
            try
            {
                // The lookup runs only on the first request. Postbacks do no database work here.
                if (!IsPostBack)
                {
                    Position positionDetails = GetPositionDetailsFromPositionSid(lingo);
                    if (null != positionDetails)
                    {
                        lblJobPositionSid.Text = positionDetails.Sid.ToString();
                        lblJobPositionName.Text = positionDetails.positionName;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// OnInit.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// InitializeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new EventHandler(this.Page_Load);
        }


        /// <summary>
        /// GetPositionDetailsFromPositionSid.
        /// </summary>
        /// <param name="lingo"></param>
        private Position GetPositionDetailsFromPositionSid(string lingo)
        {
            Position positionDetails = null;

            try
            {
                // The sid is not checked here. When the session holds none, -1 goes straight to
                // retrievePosition, and the result then depends on that call.
                int positionSid = GetDashBoardPositionSidFromSession();
                ArrayList positionDetailssss = CompanyDBUtil.retrievePosition(positionSid, lingo);
                if (null != positionDetailssss)
                {
                    if (positionDetailssss.Count > 0)
                    {
                        // Only the first row is used, even if the call returns several.
                        positionDetails = (Position)positionDetailssss[0];
                        // Caching under this key lets ShortListActivation take the position from
                        // the session without going to the database.
                        BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION", Session, positionDetails);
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
        /// GetDashBoardPositionSidFromSession.
        /// </summary>
        private int GetDashBoardPositionSidFromSession()
        {
            // -1 is the "not found" value and is returned when the session item is missing or
            // cannot be converted.
            int positionSid = -1;

            object position = string.Empty;
            try
            {
                position = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID", Session);
                if (null != position)
                {
                    // Convert.ToInt32 accepts a boxed int or a numeric string, so "42" gives 42. A
                    // non-numeric string throws FormatException, which is handled below and leaves
                    // -1.
                    positionSid = Convert.ToInt32(position);
                }               
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

            return positionSid;
        }
    }
}
