/*
 * Prepares the session for showing a closed position's summary through the positionSummary user
 * control. When a PositionSid query value is present, the control's header message is hidden and
 * the company session cache is reset. The logged-in company user and company id are kept across
 * that reset. The position id is then stored, and the position's objectives are loaded into the
 * session. Without that query value the page does nothing.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.DBUtils;
using com.brilabex.template;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Biz.Entity;

using BrilaBex.UI.Company;

namespace UI.Company.ClosedJob
{
    /// <summary>
	/// Enables the user to view the Position Summary of its previous created job.
	/// </summary>
	public class positionSummary : System.Web.UI.Page
	{
		protected BrilaBex.UI.Company.positionSummary positionSummaryClosed;

		private void Page_Load(object sender, System.EventArgs e)
		{
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();

			if (null !=  Request.QueryString["PositionSid"]) 
			{
                positionSummaryClosed.HeaderMessageVisible = false;

                CompanyUsers companyUserInfo = null;
                // companySid stays -1, and is stored as -1, when no COMPANY_SID is in session.
                // COMPANY is likewise written back as null when it is absent.
                int companySid = -1;

                if (null != BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session))
                {
                    companyUserInfo = (CompanyUsers)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
                }
                if (null != BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID", Session))
                {
                    companySid = System.Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID", Session));
                }

                // Both values are captured above before the cache is cleared and set again right
                // after, so they survive the clear.
                BrilaBexCommonSession.BrilaBexSession.RemoveCompanyCache(Session);
                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY", Session, companyUserInfo);
                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY_SID", Session, companySid);

				// The position id is stored as the raw query string text, while the local
				// positionSid below is its integer form.
				BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_SID", Session, Request.QueryString["PositionSid"]);

                int positionSid = System.Convert.ToInt32(Request.QueryString["PositionSid"]);
                
                PopulateSelectedJobObjectives(positionSid, lingo);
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.ID = "positionSummaryClosed";
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

        /// <summary>
        /// Objectives already in session under COMPANY_JOB_OBJECTIVES are kept as they are. The
        /// database is queried only when that slot is empty, and the result is cached only when it
        /// has at least one entry. Nothing is returned; the list reaches other code only through
        /// the session.
        /// </summary>
        private void PopulateSelectedJobObjectives(int positionId, string lingo)
        {
            ArrayList positionObjectives=null;
            try
            {
                positionObjectives = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_JOB_OBJECTIVES", Session);
                
                if (null == positionObjectives)
                {
                    positionObjectives = CompanyDBUtil.retrievePositionObjectives(positionId, lingo);
                }
              
                if (null != positionObjectives)
                {
                    if (positionObjectives.Count > 0)
                    {
                        BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY_JOB_OBJECTIVES", Session, positionObjectives);
                    }
                }
            }
            catch (Exception ex) { ErrorHandler.HandleError(ex); }
        }
    }
}
