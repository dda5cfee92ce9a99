/*
 * Shows a summary of one position in a step-by-step flow and records which position is current. On
 * first load, a PositionSid query value resets the company session cache while keeping the
 * signed-in user and company id, stores the new position id and preloads its objectives. Without
 * that value, the id comes from the session's "POSITION_SID", or the user is sent to the new-job
 * title page. Either id is then stored as "DASHBOARD_POSITION_SID". Next saves the positionSummary
 * control before moving to the next menu URL, and Back moves to the previous one without saving.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using BrilaBex.BusinessRules;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using BrilaBex.Interfaces;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.UI.Company
{
	/// <summary>
	/// Summary description for CompanySummary.
	/// </summary>
	public class CompanySummary : BaseCompany
	{
    protected com.brilabex.template.ContentRegion title;
    protected com.brilabex.template.ContentRegion leftpanel;
    protected com.brilabex.template.ContentRegion body;
    protected System.Web.UI.WebControls.Button btnBack;
    protected System.Web.UI.WebControls.Button btnNext;
    protected com.brilabex.template.MasterPage MPContainer;
	  protected positionSummary positionSummary;

    #region Code-Behine events
    private void Page_Load(object sender, System.EventArgs e)
    {
			// The "Lingo" resource value selects the language for the objective queries and for
			// the summary save.
			string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
   		if (!IsPostBack)
      {
        this.Page.ClientScript.RegisterHiddenField( postEventSourceID, "btnNext");
        
        if(Request.QueryString["itemIndex"] != null)
        {
          object itemIndexQ;
          itemIndexQ = Request.QueryString["itemIndex"];
          // The row index is stored as a string in the plain session, not among the company items.
          Session["POSITION_IN_GRID"] = itemIndexQ.ToString();
        }

        positionSummary.ShowHidePrintButton = true;
        
        int iPositionId = -1;
        if(Request.QueryString["PositionSid"] != null)
				{
					Brilabex.Admin.Biz.Entity.CompanyUsers cp = null;
					int iCompSid = -1;

					// The user and company id are read before RemoveCompanyCache and written back
					// after it, so both stay set across the reset.
					if (null != BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session))
					{
						cp = (Brilabex.Admin.Biz.Entity.CompanyUsers) BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
					}

					if (null != BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID", Session))
					{
						// iCompSid stays -1 when no company sid is stored, and that -1 is then
						// written back.
						iCompSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID", Session));
					}

					BrilaBexCommonSession.BrilaBexSession.RemoveCompanyCache(Session);

					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY", Session, cp);
					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY_SID", Session, iCompSid);

					
					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_SID", Session, Request.QueryString["PositionSid"]);
          // Page_Load has no try block, so a non-numeric PositionSid makes Convert.ToInt32 throw
          // out of the page.
          iPositionId = Convert.ToInt32(Request.QueryString["PositionSid"]);
          PopulateSelectedJobObjectives(iPositionId, lingo);
        }
        else
        {
          object position_sid =null;

					position_sid = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);

          if (position_sid == null)
          {
            // Passing false lets the request continue. The return is needed because without it
            // int.Parse would run on a null position_sid and throw.
            Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx",false);
            return;
          }
			 
          iPositionId = int.Parse(position_sid.ToString());  
        }
        BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION_SID", Session, iPositionId);
      }
    }
    #endregion

    #region Web Form Designer generated code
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
      this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
      this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
      this.Load += new System.EventHandler(this.Page_Load);

    }
    #endregion

    private void btnBack_Click(object sender, System.EventArgs e)
    {
      Response.Redirect(BrilaBex.UI.Templates.NavMenu.GetPrevMenuUrl(), false);
    }
    private void btnNext_Click(object sender, System.EventArgs e)
    {
      string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
      // The save runs before the redirect, so the position data is written before the user moves
      // to the next step.
      positionSummary.save(lingo);
      Response.Redirect(BrilaBex.UI.Templates.NavMenu.GetNextMenuUrl(), false);
    }

    private void PopulateSelectedJobObjectives(int positionId, string lingo)
    {
      ArrayList selGoals=null;

      try
      {
				// The session copy is used first, and the database is queried only when there is
				// none. An empty result is not cached, so the next call queries the database
				// again.
				selGoals= (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_JOB_OBJECTIVES", Session);

				if (selGoals==null)
				{
					selGoals = CompanyDBUtil.retrievePositionObjectives(positionId, lingo);
				}
				if (null!=selGoals)
				{
					if (selGoals.Count>0)
					{
						BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY_JOB_OBJECTIVES", Session, selGoals) ;
					}
				}

      }
      catch (Exception ex)
      {
        ErrorHandler.HandleError(ex);
      }
    }

	}


}
