/*
 * Runs a popup that shows a position's short summary and chooses which action buttons to show.
 * Every load records the grid row index from the query string in session. The first request hides
 * all buttons, and then toggleButtons reads the position id and the calling page type from
 * AddCopy. For a candidate caller it checks the candidate's resume status and any existing
 * application to choose among Back, Publish resume and Apply; other callers get Close. The button
 * handlers redirect to the questionnaire, job search results, invitation or resume pages.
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

namespace UI.Company.NewJob
{
public class SummarizeShortJobPopup : System.Web.UI.Page
{

    private const string QRYSTRING_SEARCHRESULTS = "candidatejobsearchresults";
    /// <summary>
    /// The presence of this query key decides where btnBack_Click sends the candidate.
    /// </summary>
    private const string OPTION = "option";
    private const string CANDIDATE_SEARCH = "candidate";
    private const string CANDIDATE_NO_RESUME = "candidatenoresume";
    private const string COMPANY_POPUP = "company";

    protected System.Web.UI.WebControls.Panel pnlBtns;
    protected System.Web.UI.WebControls.Button btnBack;
    protected System.Web.UI.WebControls.Button btnClose;
    protected System.Web.UI.WebControls.Button btnCreateResume;
	protected System.Web.UI.WebControls.Button btnPublishResume;
	protected System.Web.UI.WebControls.Button btnApply;
    
    protected System.Web.UI.WebControls.Label lblMessage1;
    protected System.Web.UI.WebControls.Label lblMessage2;

    private void Page_Load(object sender, System.EventArgs e)
    {
        if (null != Request.QueryString["itemIndex"])
        {
            string itemIndex = Request.QueryString["itemIndex"];
            // The index is stored on every request, postbacks included, whenever the query string
            // still carries itemIndex.
            Session["POSITION_IN_GRID"] = itemIndex.ToString();
        }
        if( !IsPostBack )
        {
            pnlBtns.Visible = false;
            btnBack.Visible = false;
            btnClose.Visible = false;
            btnApply.Visible = false;
            btnCreateResume.Visible = false;
            btnPublishResume.Visible = false;
            lblMessage1.Visible = false;
            lblMessage2.Visible = false;
            // Close works only in the browser; no server click handler is wired for it.
            btnClose.Attributes.Add("onClick", "self.close();");
        }
        toggleButtons();
    }

    private void toggleButtons()
    {
        string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
        
        int candSid = -1;
        int posSid = -1;
        int status = -1;

        AddCopy addition = null;
        ArrayList alAppl = null;
        bool showPnlBtns = false;

        try
        {
            addition = new AddCopy();
            posSid = addition.GetPositionSid();
            AddCopy.QryOptionType prevPage = addition.GetQueryOptionType();
            
            // Without a positive position id, every button stays as it was set before, which on
            // the first request means all hidden.
            if( posSid > 0 )
            {
                if( prevPage == AddCopy.QryOptionType.eCandidate )
                {
                    candSid = System.Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
                    
                    // A RESUME_PUBLISHED value in session takes priority. Only when it is absent
                    // is the candidate record read for its status.
                    if (null != BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("RESUME_PUBLISHED", Session))
                    {
                        status = System.Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("RESUME_PUBLISHED", Session));
                    }
                    else
                    {
                        Brilabex.Admin.Biz.Entity.Candidate cand = CandidateDBUtil.RetrieveCandidate(candSid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                        
                        if (null != cand) 
                        {
                            status = cand.status;
                        }
                    }

                    // Applications are fetched only for a positive candidate id, which in turn
                    // needs a candidate caller.
                    if( candSid > 0 )
                    {
                        alAppl = CompanyDBUtil.retrieveApplicants(posSid, candSid, lingo);
                    }
                }

                // Query string keys are matched case-insensitively, so this is the same key as
                // QRYSTRING_SEARCHRESULTS.
                if(prevPage == AddCopy.QryOptionType.eCandidate && null != Request.QueryString["CandidateJobSearchResults"])
                {
                    btnBack.Visible = true;

                    // Status 0 shows Publish resume with its message, and 1 shows Apply. Any other
                    // value, including the -1 left when no status was found, shows Back and Apply.
                    if (status == 0)
                    {
                      btnPublishResume.Visible = true;
                      lblMessage2.Visible = true;
                    }
                    else if (status == 1)
                    {
                        btnApply.Visible = true; 
                    }
                    else
                    {
                        btnBack.Visible = true; 
                        btnApply.Visible = true;
                    }
                    showPnlBtns = true;
                }
                else
                {
                    // Non-candidate callers, and candidates not coming from search results, get
                    // Close. Candidates also get Apply.
                    btnClose.Visible = true; 
                    showPnlBtns = true;
                    if( prevPage == AddCopy.QryOptionType.eCandidate)
                        btnApply.Visible = true;
                }

                // verifying whether the candidate has already applied for the selected job
                if (candSid > 0 && posSid > 0 && null != alAppl)
                {
                    // Any existing application for this candidate and position hides Apply,
                    // overriding the branches above.
                    if (alAppl.Count > 0)
                        btnApply.Visible = false;
                }

                
                if(showPnlBtns)
                    pnlBtns.Visible = true;
            }
        }
        catch (InvalidCastException ice) { ErrorHandler.HandleError(ice); }
        catch (Exception ex) { ErrorHandler.HandleError(ex); }
    }

    /// <summary>
    /// The position id comes from the PositionSid query value if present, otherwise from the
    /// company session. A missing session value converts to 0 and prevents the redirect, as does a
    /// missing candidate id.
    /// </summary>
    private void btnApply_Click(object sender, System.EventArgs e)
    {
        string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();

        object objCandSid = null;
        int candSid = 0;
        int posSid = -1;

        if( null != Request.QueryString["PositionSid"] )
        {
            posSid = System.Convert.ToInt32(Request.QueryString["PositionSid"].ToString());
        }
        else
        {
            object objComponent = null;
            objComponent = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
            posSid = System.Convert.ToInt32(objComponent);
        }

        objCandSid = BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session);

        if( null != objCandSid )
        {
            candSid = System.Convert.ToInt32(objCandSid);
        }

        if( candSid > 0 && posSid > 0 )
        {
            Position positionDetails = null;

            positionDetails = GeneralUtil.GetPositionDetailsFromPositionSid(posSid, lingo);

            // For example, positionName Analyst gives
            // ~/UI/candidate/QualificationQuestionnaire.aspx?positionName=Analyst&destination=~/UI/Candidate/SearchJob/ApplicationConfirmation.aspx.
            string strUrl = string.Format("{0}?positionName={1}&destination={2}","~/UI/candidate/QualificationQuestionnaire.aspx",positionDetails.positionName,"~/UI/Candidate/SearchJob/ApplicationConfirmation.aspx");                 
            Response.Redirect(strUrl,false);
        }
    }
	private void btnBack_Click(object sender, System.EventArgs e)
	{
		try
		{
			
			// Any option value, even an empty one, sends the candidate back to the job search
			// results. Without it, the invitation page is the target.
			if (null != Request.QueryString[OPTION])
			{
				Response.Redirect("~/UI/Candidate/SearchJob/CandidateJobSearchResults.aspx", false);
				return;

			}

			Response.Redirect("~/UI/Candidate/CandidateInvitation.aspx", false);

		}
		catch(Exception ex){ErrorHandler.HandleError(ex);}
	}

	private void createResume_Click(object sender, System.EventArgs e)
	{
		Response.Redirect("~/UI/candidate/resumebuilder/SelfProfiling/CandidateSummary.aspx", false);
	}

    private void publishResume_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("~/UI/candidate/resumebuilder/SelfProfiling/PublishResume.aspx", false);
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
		this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
		this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
		this.btnCreateResume.Click += new System.EventHandler(this.createResume_Click);
		this.btnPublishResume.Click += new System.EventHandler(this.publishResume_Click);
		this.Load += new System.EventHandler(this.Page_Load);
	}
	#endregion

}
}
