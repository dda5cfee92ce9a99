using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using BrilaBexExceptionHandler;
using Gensx.Web.UI;

namespace UI.Company.NewJob
{
	/// <summary>
	/// Summary description for RankingDispModifyResp.
	/// </summary>
	public class RankingDispModifyResp : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The ModifyResponsibilities control reads the goals of the dashboard's job from "GOAL".
			if (!IsPostBack)
			{
				// Loaded only on the first request so postbacks keep the session copy; without a
				// dashboard position the id converts to 0.
				int positionSid = Convert.ToInt32(BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID", Session));
				BrilaBexSession.SetCompanyItem("GOAL", Session, CompanyDBUtil.retrieveObjectivesAndResponsibilities(positionSid, GetGlobalResourceObject("Resources", "Lingo").ToString()));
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
