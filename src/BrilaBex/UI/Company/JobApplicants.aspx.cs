/*
 * Shows how many applicants a position has after ranking. On a marked postback it first saves the
 * search criteria weights and then counts again. The first request reads positionSid from the
 * query string, stores it in session, fills the position labels and runs the count. A postback
 * does work only when the hidden submit id equals idSaveAllChangesAndConductSearch and the
 * percentage validator passes. Both paths count through btnSearch_Click, which re-reads
 * positionSid from the query string each time.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;

namespace BrilaBex.UI.Company
{
    public class JobApplicants : BaseCompany
    {
        private const int RANK_COLUMN = 0;
        private const int SEARCH_RESULT_COLUMN = 2;
        private const int HIDDEN_CANDIDATE_SID_COLUMN = 3;
        /// <summary>
        /// APPLICANTS and KSC are passed unchanged as the second and third arguments of the ranking
        /// query.
        /// </summary>
        private const string APPLICANTS = "Applicants";
        private const string KSC = "Off";
        private const string idSaveAllChangesAndConductSearch = "saveAllChangesAndConductSearch";

        protected com.brilabex.template.ContentRegion title;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected com.brilabex.template.ContentRegion body;
        protected com.brilabex.template.MasterPage MPContainer;
        protected System.Web.UI.WebControls.Label lblJobPositionSid;
        protected System.Web.UI.WebControls.Button btnSaveAsShortList;
        protected System.Web.UI.WebControls.DropDownList cmdSearchOptions;
        protected System.Web.UI.WebControls.Label lblPositionCounts;
        protected global::UI.UserControls.SearchControl2 ctrlLongListCriterias;
        protected global::UI.UserControls.JobSpecApplicants jobSpecApplicants;
        protected System.Web.UI.WebControls.CustomValidator custPercentage;
        protected System.Web.UI.WebControls.Label lblJobPositionName;
        /// <summary>
        /// Holds the name of the action behind a postback; Page_Load compares it with
        /// idSaveAllChangesAndConductSearch.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden jobApplicantsSubmitId;

        private void Page_Load(object sender, System.EventArgs e)
        {
			string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			try
            {
				if (IsPostBack)
				{
					string submitId = jobApplicantsSubmitId.Value;
					if (submitId == idSaveAllChangesAndConductSearch)
					{
						// Validation is run here by hand because this work starts inside
						// Page_Load, which comes before ASP.NET validates for a button postback.
						// Without this call, IsValid would still hold its default of true.
						custPercentage.Validate();
						//save and rank candidates
						if (custPercentage.IsValid)
							saveAllChangesAndConductSearch_Click();
					}
				}
				else
                {
					// When the position cannot be read, the labels keep their markup text, but the
					// default count still runs.
					Brilabex.Admin.Biz.Entity.Position objPosition = GetPositionDetailsFromPositionSid(lingo);
                    if (!(null == objPosition))
                    {
                        lblJobPositionSid.Text = objPosition.Sid.ToString();
					    if (objPosition.SummaryPositionTitle.Length > 0)
					    {
						    lblJobPositionName.Text = objPosition.SummaryPositionTitle;
					    }
					    else
					    {
						    lblJobPositionName.Text = objPosition.positionName;
					    }
					}

                    //Default Search (On-Load)
                    btnSearch_Click(null, null);
				}
			}
			catch(Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
        }

        private void SaveAllChild()
        {
			ctrlLongListCriterias.SaveResponsibilityWeights();
            ctrlLongListCriterias.SaveCharacterWeights();
			ctrlLongListCriterias.SaveWinningAttributeWeights();
        }

		/// <summary>
		/// The search type and the three weight sets are saved before the search is called, so the
		/// count is taken after these saves.
		/// </summary>
		private void saveAllChangesAndConductSearch_Click()
        {
            ctrlLongListCriterias.updatePositionSearchType();
			SaveAllChild();

			//Do Search 
			btnSearch_Click(null, null);
        }
       
      		
        private Brilabex.Admin.Biz.Entity.Position GetPositionDetailsFromPositionSid(string lingo)
        {
            Brilabex.Admin.Biz.Entity.Position objPosition = null;

            try
            {
                //get positionsid from query string and position into session
                int iPositionSid = GetPositionSidFromQueryString();
                    
                //get position data from database, actually it is not necessary to get whole position data
                System.Collections.ArrayList positionAL = BrilaBex.DBUtils.CompanyDBUtil.retrievePosition(iPositionSid, lingo);
                if (!(null == positionAL))
                {
                    if (positionAL.Count > 0)
                    {
                        objPosition = (Brilabex.Admin.Biz.Entity.Position)positionAL[0];
                        BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION", Session,objPosition);
                    }
                }
            }
            catch(Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
            return objPosition;
        }

        /// <summary>
        /// Besides parsing, stores the id as the company item DASHBOARD_POSITION_SID and as
        /// Session["POSITION_SID"]. If positionSid is absent, Get returns null, which passes the
        /// empty-string test, and Convert.ToInt32 of a null string is 0, so 0 is stored and
        /// returned. A non-numeric value throws, is logged, and returns -1 with the session
        /// unchanged.
        /// </summary>
        private int GetPositionSidFromQueryString()
        {
            int position_sid = -1;
            string positionSid = string.Empty;
            
            try
            {
                positionSid = Request.QueryString.Get("positionSid");
                if (string.Empty != positionSid)
                {
                    position_sid = Convert.ToInt32(positionSid);
                    BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION_SID",Session,position_sid);
                    Session["POSITION_SID"] = position_sid;
                }
            }
            catch(Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }

            return position_sid;
        }

        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
			this.ID = "JobSpecApplicants";
			this.Load += new System.EventHandler(this.Page_Load);
        }

		/// <summary>
		/// The null, null calls made in this page skip updatePositionSearchType; on the save path,
		/// saveAllChangesAndConductSearch_Click has already run it.
		/// </summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			try
			{
				// On a first load no validation has run, so IsValid is still true by default and
				// the count runs.
				if (custPercentage.IsValid)
				{
					if (sender != null && e != null)
						ctrlLongListCriterias.updatePositionSearchType();
					int iPositionSid = GetPositionSidFromQueryString();

					ArrayList filteredApplicants = BrilaBex.DBUtils.GeneralDBUtil.RetrieveFilterAndRankedCandidates(
																					   iPositionSid,
                                                                                         APPLICANTS,
																							 KSC,
																							 70,
                                                                                         lingo);


					// A null result leaves the label's previous text in place.
					if (filteredApplicants != null)
					{
						lblPositionCounts.Text = filteredApplicants.Count.ToString();
					}
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);			
			}
						
		}

		/// <summary>
		/// Reads the four percentage boxes straight from the posted form by their
		/// ctrlLongListCriterias: names and fails when their sum exceeds 100. For example,
		/// 30+30+20+25 = 105 fails, while exactly 100 passes. A missing field converts to 0. An
		/// empty or non-numeric field throws, which marks the input invalid and uses the exception
		/// message. IsValid is never set to true here; it keeps its starting value when the sum
		/// fits.
		/// </summary>
		public void custPercentage_ServerValidate(object source,
							   System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			try
			{
                int iTxtGoalPercentage = Convert.ToInt32(Request["ctrlLongListCriterias:txtGoalPercentage"]);
                int iTxtRespPercentage = Convert.ToInt32(Request["ctrlLongListCriterias:txtRespPercentage"]);
                int iTxtCharacterPercentage = Convert.ToInt32(Request["ctrlLongListCriterias:txtCharPercentage"]);
                int iTxtWinningAttribPercentage = Convert.ToInt32(Request["ctrlLongListCriterias:txtWinAttribPercentage"]);

                int iTxtSum = iTxtGoalPercentage + iTxtRespPercentage + iTxtCharacterPercentage + iTxtWinningAttribPercentage;
                if (iTxtSum > 100)
				{
					args.IsValid = false;
                    custPercentage.ErrorMessage = "Total of the percentage entered for Goals,Responsibilities,Characteristics,Winning Attributes should not be greater than 100";
				}
			}
			catch(Exception ex)
			{
				args.IsValid = false;
                //if this situation happened,because JavaScript didn't check the number of percentage. there must some error.
				custPercentage.ErrorMessage = ex.Message;
			}
		}



   }
}//namespace BrilaBex.UI.Company
