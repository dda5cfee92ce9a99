/*
 * Lets a company user choose job objectives and responsibilities for the current position. Every
 * load requires a "POSITION_SID" company session item and otherwise redirects to the new-job title
 * page. Each request rebinds three lists: objectives and responsibilities from the position's job
 * matrix, and the already-selected items from the session or the database. RemoveSelectedItems
 * then removes the chosen entries from the two source lists and records the result in the
 * selectedList hidden field. On Next, save writes the positionResponsibilities hidden value to the
 * database and refreshes the "POSITION_RESPONSIBILITIES" session item from the database.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.BusinessRules;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;

namespace BrilaBex.UI.Company
{
  /// <summary>
  /// Summary description for JobGoalResponsibilitites.
  /// </summary>
  public class JobGoalResponsibilities : BaseCompany, BrilaBex.Interfaces.ICompany
  {

    protected com.brilabex.template.MasterPage MPContainer;
    protected com.brilabex.template.ContentRegion title;
    protected System.Web.UI.WebControls.Localize resources1;
    protected com.brilabex.template.ContentRegion leftpanel;
    protected BrilaBex.UI.Templates.CompanyNav CompanyMain_LeftPanel1;
    protected System.Web.UI.WebControls.Image imgQuestion;
    protected System.Web.UI.WebControls.Label lblCurrentPosition;
    protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
    protected System.Web.UI.WebControls.Panel pnlGoalsList;
    protected System.Web.UI.WebControls.ListBox lstJobObjectives;
    protected System.Web.UI.WebControls.Panel pnlGoalsTextBox;
    protected System.Web.UI.WebControls.TextBox txtAddGenricObjective;
    protected System.Web.UI.WebControls.Panel pnlAddOtherGoal;
    protected System.Web.UI.WebControls.TextBox txtOtherJobObjectives;
    protected System.Web.UI.WebControls.Panel pnlListResponsibilites;
    protected System.Web.UI.WebControls.ListBox lstResponsibilities;
    protected System.Web.UI.WebControls.Panel pnlGenericResponsibilites;
    protected System.Web.UI.WebControls.TextBox txtGenericResponsibilites;
    protected System.Web.UI.WebControls.Panel pnlAddOtherResp;
    protected System.Web.UI.WebControls.TextBox txtOtherResponsibility;
    protected System.Web.UI.WebControls.ListBox lstSelectedResponsibilities;
    protected System.Web.UI.WebControls.Panel pnlRemoveResponsibility;
    protected System.Web.UI.WebControls.Panel pnlGenericRemoveResponsibility;
    protected System.Web.UI.WebControls.Button btnBack;
    protected System.Web.UI.WebControls.LinkButton btnNext;
    protected System.Web.UI.HtmlControls.HtmlInputHidden positionResponsibilities;
    protected HtmlInputHidden selectedList;

    // Variables
    public string MatrixSid = "";
    private const string COMMON_FREE_FORM = "~/UI/Common/PopupCommonFreeForm.aspx?";

    protected void Page_Load(object sender, System.EventArgs e)
    {
      object position_sid = null;
      position_sid = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);

      if (position_sid == null)
      {
        Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx",false);
        return;
      }

      ShowHelp("POSITION_RESPONSIBILITIES", this);

      if (!IsPostBack)
      {
        ValidateCompanyPosition();
				// This assumes "CURRENT_JOB_POSITION_NAME" is set in the session. A missing value
				// makes ToString throw here.
				lblCurrentPosition.Text = Session["CURRENT_JOB_POSITION_NAME"].ToString();
      }

      // The source lists must be filled before RemoveSelectedItems runs, because that method
      // removes chosen entries from them. The lists are rebound on every request, including
      // postbacks.
      PopulateJobObjectivesList();
      PopulatePositionResponsibilitiesList();
      PopulateSelectedPositionResponsibilitiesList();

      //preserve selected items
				RemoveSelectedItems(lstSelectedResponsibilities, lstJobObjectives, lstResponsibilities, selectedList);
				string basehrefsec = ResolveUrl(COMMON_FREE_FORM);
				string sScript = GeneralUtil.createPopUp(basehrefsec);
				Page.ClientScript.RegisterStartupScript(this.GetType(), "StartUp", sScript, false);
    }

		/// <summary>
		/// Each selected value ending in "G" is matched by trimmed text against the objectives
		/// list, and every other value against the responsibilities list. Each matching source
		/// entry is removed, and the selected item's slot becomes "1:" plus its value. Unmatched
		/// slots stay "0:0". The slots are joined with "*": for example, "12G" matching an
		/// objective and "7R" with no match give "1:12G*0:0". An empty selection gives "".
		/// </summary>
		private void RemoveSelectedItems(ListBox lstSelected, ListBox lstGoal, ListBox lstResp, HtmlInputHidden hiddenText)
		{
			string[] arrSelItems = new string[lstSelected.Items.Count];
			for (int i = 0; i < arrSelItems.Length; i++)
			{
				arrSelItems[i]="0:0";
			}
			for (int iSel = 0; iSel < lstSelected.Items.Count; iSel++)
			{
				string sVal = lstSelected.Items[iSel].Value;
				if (sVal.EndsWith("G")) //Objective
				{
					// The loop walks backwards so RemoveAt does not shift entries that have not
					// been checked yet.
					for (int iGoal = lstGoal.Items.Count - 1; iGoal >= 0 ; iGoal--)
					{
						if (lstGoal.Items[iGoal].Text.Trim() == lstSelected.Items[iSel].Text.Trim())
						{
							arrSelItems[iSel] = "1:" + lstSelected.Items[iSel].Value;
							lstGoal.Items.RemoveAt(iGoal);
						}
					}
				}
				else //Responsibilities
				{
					for (int iResp = lstResp.Items.Count - 1; iResp >= 0 ; iResp--)
					{
						if (lstResp.Items[iResp].Text.Trim() == lstSelected.Items[iSel].Text.Trim())
						{
							arrSelItems[iSel] = "1:" + lstSelected.Items[iSel].Value;
							lstResp.Items.RemoveAt(iResp);
						}
					}
				}
			}
			string sSelItems = "";
			for (int j = 0; j < arrSelItems.Length; j++)
			{
				sSelItems = sSelItems + arrSelItems[j] + "*";
			}
			// This drops the trailing "*" left by the joining loop.
			if (sSelItems.Length>0) sSelItems = sSelItems.Substring(0,sSelItems.Length-1);
			hiddenText.Value=sSelItems;
		}
		
		private void PopulateSelectedPositionResponsibilitiesList()
    {
      try
      {
				ArrayList selResponsibilities=null;
        int iPositionSid=-1;

        try
        {
          // A missing item converts to 0. A non-numeric item throws, which is logged, and
          // iPositionSid stays -1 for the database lookup below.
          iPositionSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session));
        }
        catch(Exception ex)
        {
          ErrorHandler.HandleError(ex);
        }
        
				// The session copy is preferred, and the database is read only when none is
				// stored.
				selResponsibilities = (ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_RESPONSIBILITIES", Session) ;
       
        if (selResponsibilities==null)
        {
          selResponsibilities = CompanyDBUtil.retrievePositionResponsibilities_New(iPositionSid, GetGlobalResourceObject("Resources", "Lingo").ToString());
        }

		        // The list is cleared first because this method runs on every request and would
		        // otherwise add duplicate items.
		        lstSelectedResponsibilities.Items.Clear();
        if (null!=selResponsibilities)
        {
          if (selResponsibilities.Count>0)
          {
            for(int i=0;i<selResponsibilities.Count;i++)
            {
              Brilabex.Admin.Biz.Entity.PositionResponsibilities selResponsibility = (Brilabex.Admin.Biz.Entity.PositionResponsibilities) selResponsibilities[i];
							// Each value is the sid with the Type appended. RemoveSelectedItems
							// relies on this suffix, treating a trailing "G" as an objective.
							lstSelectedResponsibilities.Items.Add(new System.Web.UI.WebControls.ListItem(selResponsibility.ResponsibilitySidDescription, selResponsibility.ResponsibilitySid.ToString()+selResponsibility.Type));
            }

						// The list is cached only when it has items, so an empty result is fetched
						// again on the next load.
						BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_RESPONSIBILITIES", Session, selResponsibilities) ;
          }
        }

      }
      catch (Exception ex)
      {
        ErrorHandler.HandleError(ex);
      }
    }

    private void PopulateJobObjectivesList()
    {
      ArrayList goals=null;

      try
      {
        int iPositionSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session));

        // A missing session item converts to 0, which skips the lookup and leaves the list empty.
        if (iPositionSid > 0)
        {
					Brilabex.Admin.Biz.Entity.Position p = CompanyDBUtil.RetrievePosition(iPositionSid, "", GetGlobalResourceObject("Resources", "Lingo").ToString());
          // Get MatrixSid from position as it would be more acccurate.
          if (null != p)
          {
						// The loaded position is also stored as the "POSITION" company session
						// item.
						BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION", Session, p);
            //Use MatrixSid in position table
            if (p.JobMatrixSID > 0)
            {
              MatrixSid = p.JobMatrixSID.ToString();
						  goals = JobMatrixService.GetGoals_All(p.JobMatrixSID, GetGlobalResourceObject("Resources", "Lingo").ToString());

						  if (null != goals && goals.Count > 0)
						  {
							  lstJobObjectives.DataSource = goals;
							  lstJobObjectives.DataTextField = "Description";
							  lstJobObjectives.DataValueField = "Sid";
							  lstJobObjectives.DataBind();
						  }
            }
          }

        }
      }
      catch (Exception ex)
      {
        ErrorHandler.HandleError(ex);
      }
    }

	  private void PopulatePositionResponsibilitiesList()
	  {
      ArrayList respon = null;

      // Unlike the other population methods, this one has no try block, so a failure here escapes
      // Page_Load.
      int iPositionSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session));
      if (iPositionSid > 0)
      {
				Brilabex.Admin.Biz.Entity.Position p = CompanyDBUtil.RetrievePosition(iPositionSid, "", GetGlobalResourceObject("Resources", "Lingo").ToString());
        if (null != p)
        {
          if (p.JobMatrixSID > 0)
          {
            MatrixSid = p.JobMatrixSID.ToString();
            respon = JobMatrixService.GetResponsibilities_All(p.JobMatrixSID, GetGlobalResourceObject("Resources", "Lingo").ToString());

            if(null != respon && respon.Count > 0)
            {
            lstResponsibilities.DataSource = respon;
            lstResponsibilities.DataTextField   = "Description";
            lstResponsibilities.DataValueField  = "Sid";
            lstResponsibilities.DataBind();
            }
          }
        }
      }
	  }

    #region Implement interfaces
		
		/// <summary>
		/// The ICompany members are implemented here as no-ops: the retrieve methods return null
		/// and DeleteEntity does nothing.
		/// </summary>
		public Brilabex.Admin.Biz.Entity.BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey)
    {
      return null;
    }

		public ArrayList RetriveEntityByPositionId(int iPositionSid, string lingo)
    {
      return null;
    }

    public void DeleteEntity(int iPrimaryKey)
    {
      

    }

    

    #endregion

    #region Code-Behind events

		protected void btnNext_Click(object sender, System.EventArgs e)
		{
			if (Page.IsValid)
			{
				save();
				Response.Redirect(BrilaBex.UI.Templates.NavMenu.GetNextMenuUrl(), false);
			}
		}

    public void save()
    {
			string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
			int positionId = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session)); // the job the page shows, not an open job's dashboard

			// The same hidden value feeds both the responsibility rows and the free-form summary,
			// for the position in "POSITION_SID".
			BrilaBex.DBUtils.CompanyDBUtil.InsertPositionResponsibilities_New(positionResponsibilities.Value, positionId, lingo);

      // Populate the free form position summary
			BrilaBex.DBUtils.CompanyDBUtil.insertPositionResponsibilitySummary(positionResponsibilities.Value, positionId, lingo);

			ArrayList specialities = null;
			// The functional specialities in the session are written against this position only
			// when present, and the returned list replaces the local copy.
			specialities =(ArrayList)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_FUNC_SPECIALITES", Session);
			if (null != specialities)
			{
				specialities = CompanyDBUtil.InsertCompanyFuncSpeciality(specialities, positionId);
			}

			// The list is read back from the database so the session matches what was stored. When
			// the result is null, the session item is removed so the next load queries the
			// database.
			ArrayList selResponsibilities = CompanyDBUtil.retrievePositionResponsibilities_New(positionId, lingo);
			if (null != selResponsibilities)
			{
				BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_RESPONSIBILITIES", Session, selResponsibilities);
			}
			else
			{
				BrilaBexCommonSession.BrilaBexSession.RemoveCompanyItem("POSITION_RESPONSIBILITIES", Session);
			}
      
    }
  
    private void btnBack_Click(object sender, System.EventArgs e)
    {
      Response.Redirect(BrilaBex.UI.Templates.NavMenu.GetPrevMenuUrl(), false);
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
      this.Load += new System.EventHandler(this.Page_Load);
    }
    #endregion
  }
}
