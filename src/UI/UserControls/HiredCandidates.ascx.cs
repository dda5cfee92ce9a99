/*
 * Shows the hired candidates for a dashboard job opening in a data grid. On the first request,
 * Page_Load resolves the position from the query string or session, reads its selected candidates
 * from the database, caches the list in company session storage under DASHBOARD_SHORT_LIST and
 * binds it. The position itself is cached under DASHBOARD_POSITION, and its id may come from
 * ?PositionSid or from DASHBOARD_POSITION_SID. Two public helpers turn hired and retained flags
 * into display text. Failures are passed to ErrorHandler rather than thrown.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Collections;

using Brilabex.Admin.Biz.Entity;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

namespace UI.UserControls
{
    public class HiredCandidates : System.Web.UI.UserControl
    {
        /// <summary>
        /// Bound only when the candidate list is non-empty; otherwise it keeps whatever it had.
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid dgLongList;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // The language code from the global Resources file is passed to both database reads.
            string sLingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
            Position dashBoardPosition = null;
            ArrayList arrHiredCandidates = null;
            if (!IsPostBack)
            {
                try
                {
                     // May return null; the Sid access below then throws and the inner catch hands
                     // it to ErrorHandler.
                     dashBoardPosition = GetDashBoardPositionFromPositionSid(sLingo);

                     try
                     {
                         arrHiredCandidates = GetShortListFromSession();


                         // The session copy read just above is replaced by a fresh database read
                         // on every first load.
                         arrHiredCandidates = CompanyDBUtil.RetrieveOpenJobDetailsSelectedCandidates(dashBoardPosition.Sid, true, sLingo);
                         if (null != arrHiredCandidates)
                         {
                             BrilaBexSession.SetCompanyItem("DASHBOARD_SHORT_LIST", Session, arrHiredCandidates);
                         }
                         // A null or empty list leaves the grid unbound.
                         BindDataToGrid(arrHiredCandidates);                        
                     }
                     catch (Exception exc)
                     {
                         ErrorHandler.HandleError(exc);
                     }
                }
                catch (Exception exc)
                {
                    // Catches failures outside the inner block, such as from position lookup.
                    ErrorHandler.HandleError(exc);
                }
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
		
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// Returns HTML for a hired row: "Hired", the salary and the start date; false gives an
        /// empty string. Salary uses the current culture's currency format with " USD" appended,
        /// e.g. 50000 under en-US gives "$50,000.00 USD".
        /// </summary>
        public string SetHiredCandidateText(bool boolState, double salary, DateTime startDate)
        {
            if (boolState)
            {
                StringBuilder str = new StringBuilder();
                str.Append("Hired");
                str.Append("<BR>");
                str.Append("<B>Salary: </B>");
                str.AppendFormat("{0} USD", salary.ToString("c"));
                str.Append("<BR><B>Hiring Date: </B>");
                str.Append(startDate);
                
                return str.ToString();
            }
                
            return "";
        }

        /// <summary>
        /// Maps the retained flag to "Retained" or "Not Retained".
        /// </summary>
        public string SetRetainedCandidateText(bool boolState)
        {
            if(boolState)
            {
			    return "Retained";
            }
            
            return "Not Retained";
            
        }

        /// <summary>
        /// Returns the cached list or null when nothing is stored; a stored value of another type
        /// fails the cast and is reported, giving null.
        /// </summary>
        ArrayList GetShortListFromSession()
        {
            ArrayList arrResult = null;
            object session = null;
            try
            {
                session = BrilaBexSession.GetCompanyItem("DASHBOARD_SHORT_LIST", Session);
                if (null != session)
                {
                    arrResult = (ArrayList) session;
                }
            }
            catch (Exception exc)
            {
                ErrorHandler.HandleError(exc);
            }
            return arrResult;
        }

        void BindDataToGrid(ArrayList arrCandidates)
        {
            if (null == arrCandidates)
            {
            }
            else if (null != arrCandidates)
            {
                // A non-empty list is bound and written back to the same session key.
                if (arrCandidates.Count > 0)
                {
                    dgLongList.DataSource = arrCandidates;
                    dgLongList.DataBind();
                    BrilaBexSession.SetCompanyItem("DASHBOARD_SHORT_LIST", Session, arrCandidates);
                }
            }
        }

        /// <summary>
        /// Cached Position in Session with session name = DASHBOARD_POSITION
        /// This will be used in the Dash Board Pages
        /// If there is no Position in Session, or the query string names the job, it will retrieve
        /// No Need to Save Position again in Session
        /// </summary>
        public Position GetDashBoardPositionFromPositionSid(string lingo)
        {
            Position position = null;
            object objSession = null;
            try
            {
                objSession = BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION", Session);

                // The cached position is used only when no PositionSid is in the query string, so
                // a query string always forces a fresh lookup.
                if (null != objSession && null == Request.QueryString["PositionSid"])
                {
                    position = (Position)objSession;
                }
                else
                {
                    // A result of -1 or 0 skips the database read and leaves position null.
                    int iJobOpeningSid = GetDashBoardPositionSidFromSession();
                    if (iJobOpeningSid > 0)
                    {
                        ArrayList arrResult = CompanyDBUtil.retrievePosition(iJobOpeningSid, lingo);
                        if (null != arrResult)
                        {
                            if (arrResult.Count > 0)
                            {
                                position = (Position) arrResult[0];
                                // The retrieved first row is cached so later requests without a
                                // PositionSid reuse it.
                                BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION", Session, position);
                            }
                        }
                    }
                }
            }
            catch(Exception exc)
            {
                ErrorHandler.HandleError(exc);
            }
            return position;
        }

        private int GetDashBoardPositionSidFromSession()
        {
            // The query string wins over the session key; e.g. ?PositionSid=42 gives 42.
            int iResult = -1;
            object session = null;
            try
            {
                session = Request.QueryString["PositionSid"];

                if (null == session)
                {
                    session = BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID", Session);
                }

                if (null != session)
                {
                    // A non-numeric value throws, is reported, and the result stays -1.
                    iResult = Convert.ToInt32(session);
                }
            }
            catch(Exception exc)
            {
                ErrorHandler.HandleError(exc);
            }
            return iResult;
        }
        
    }
}
