/*
 * Lets a company user record why a shortlisted candidate was not retained for a dashboard
 * position, then picks the next page. On first load it gets the position from session or the
 * database and shows its sid and name. It then takes the candidate at a query-string index from
 * the DASHBOARD_SHORT_LIST session list, displays it and parks it under CANDIDATE_OPEN_JOB. Submit
 * reads that parked record back and saves it as not retained with the typed reason. It then either
 * leaves the position's candidates alone or clears them and resets the position, so it relies on
 * an earlier non-postback load in the same session.
 */
namespace BrilaBex.UI.Company
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Brilabex.Admin.Biz.Entity;
	using BrilaBex;
	using BrilaBex.CommonClasses;
	using BrilaBex.DBUtils;
	using BrilaBex.UI.Templates;
	using static BrilaBex.CommonClasses.BrilaBexCommonSession;

	/// <summary>
	/// Summary description for NotRetentionReason.
	/// </summary>
	public class NotRetentionReason : BaseCompany
	{


		/// <summary>
		/// Session key that hands the selected candidate record from Page_Load to btnSubmit_Click
		/// across the postback.
		/// </summary>
		private const string CANDIDATE_OPEN_JOB = "CANDIDATE_OPEN_JOB";
		/// <summary>
		/// Search attempts below this count reopen the position; e.g. SearchAttempts 1 passes 1
		/// &lt; 2 and goes to Open Positions, while 2 goes to the activated shortlist.
		/// </summary>
		private const int SEARCH_ATTEMPTS_TWO = 2;
		private const string STATUS_SELECTING = "Active";
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected System.Web.UI.WebControls.Label lblJobPositionSid;
		protected System.Web.UI.WebControls.Label lblJobPositionName;
		protected System.Web.UI.WebControls.Label lblCandidateName;
		protected System.Web.UI.WebControls.Label lblStartDate;
		protected System.Web.UI.WebControls.Label lblSalary;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.TextBox txtReason;
		protected com.brilabex.template.ContentRegion body;
		protected com.brilabex.template.MasterPage MPContainer;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
			try
			{
				// Labels are filled only on the first request; on postback they keep their values
				// and the candidate stays in session.
				if (!IsPostBack)
				{
					//get Position from cache or DB
					Position posObj = GetDashBoardPositionFromPositionSid(lingo);
					if (null != posObj)
					{
						lblJobPositionSid.Text = posObj.Sid.ToString();
						lblJobPositionName.Text = posObj.positionName;
					}
					// Any negative index from the query-string helper skips the candidate section,
					// leaving only the position labels filled.
					int gridItemIndex = -1;
					gridItemIndex = GetGridItemIndexFromQueryString();
					if (gridItemIndex >= 0)
					{
						ArrayList arListDashBoard = null;
						object objDashBoard = null;
						objDashBoard = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_SHORT_LIST", Session);
						if (null != objDashBoard)
						{
							arListDashBoard = (ArrayList)objDashBoard;
						}

						OpenJobDetails dbOpenJobDetails = null;
						// Only an index inside the cached list selects a candidate; e.g. with 3
						// entries, index 3 or higher leaves the candidate labels and the session
						// entry untouched.
						if (arListDashBoard.Count > gridItemIndex)
						{
							dbOpenJobDetails = (OpenJobDetails)arListDashBoard[gridItemIndex];
							if (null != dbOpenJobDetails)
							{
								// A Label writes Text into the page without encoding, so the name
								// is HTML-encoded to show as text.
								lblCandidateName.Text = HttpUtility.HtmlEncode(dbOpenJobDetails.CandidateFullName);
								lblSalary.Text = dbOpenJobDetails.Salary.ToString();
								lblStartDate.Text = dbOpenJobDetails.StartDate.ToString("d");
							}
							// Stored even when the list entry is null; btnSubmit_Click then finds
							// nothing to update.
							BrilaBexCommonSession.BrilaBexSession.SetCompanyItem(CANDIDATE_OPEN_JOB, Session, dbOpenJobDetails);

						}
					}
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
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
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


		/// <summary>
		/// Saves the not-retained outcome for the parked candidate, then routes by search attempts
		/// and by whether any candidate has retained the position.
		/// </summary>
		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
			try
			{
				Position posObj = null;
				posObj = GetDashBoardPositionFromPositionSid(lingo);

				OpenJobDetails openJobDetailsObj = null;
				object objShortList = null;
				objShortList = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem(CANDIDATE_OPEN_JOB, Session);
				if (null != objShortList)
				{

					openJobDetailsObj = (OpenJobDetails)objShortList;

				}
				if (null != openJobDetailsObj)
				{
					openJobDetailsObj.IsRetained = 2; //0 fresh record,1=Retained,2=Not Retained
					openJobDetailsObj.NotRetentionReason = txtReason.Text.Trim();
					CompanyDBUtil.updateOpenJobDetails(openJobDetailsObj);
				}
				//Check for number of search attempts
				//if 2 then go to activated shortlist indicating that search in over in 2 attempts.
				if (posObj.SearchAttempts < SEARCH_ATTEMPTS_TWO)
				{
					//check whether inactive candidate list is present
					OpenJobDetails dbOpenJobDetails = null;
					ArrayList arListCandidates = null;
					bool bRetainedOne = false;
					// Reloads every candidate record for the position from the database to see
					// whether any of them has retained it.
					arListCandidates = CompanyDBUtil.retrieveOpenJobDetails(posObj.Sid);
					for (int iCounter = 0; iCounter <= arListCandidates.Count - 1; iCounter++)
					{
						dbOpenJobDetails = (OpenJobDetails)arListCandidates[iCounter];
						if (1 == dbOpenJobDetails.IsRetained) //If 1 then candidate has retained this open job indicating that positino Active.
						{
							bRetainedOne = true;
						}
					}

					//if there is one candidate retained, then pos Active, go to Open Positons
					//Else S/He has  not retained this yet, delete Inactive candidate list and go to Open postions.
					if (bRetainedOne)
					{
						// Passing false lets the request finish instead of ending the response,
						// which would throw ThreadAbortException into the catch below.
						Response.Redirect("~/UI/Company/OpenJob/OpenPositions.aspx", false);
					}
					else
					{
						// No candidate retained the position, so its candidate rows are removed
						// and the position gets a cleared activation time and the selecting status
						// before being saved.
						CompanyDBUtil.deleteOpenJobDetails(posObj.Sid);
						posObj.ActivationTime = DateTime.MinValue;
						posObj.Status = STATUS_SELECTING;
						CompanyDBUtil.updatePosition(posObj, lingo);
						Response.Redirect("~/UI/Company/OpenJob/OpenPositions.aspx", false);
					}
				}
				else
				{
					//search attempts=2 go to activated shortlist
					Response.Redirect("~/UI/Company/OpenJob/ActivatedShortList.aspx", false);
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}

		}

		/// <summary>
		/// Prefers the position cached under DASHBOARD_POSITION; on a miss it loads it by the
		/// session sid and caches the first row, returning null when nothing is found or an
		/// exception occurs.
		/// </summary>
		private Position GetDashBoardPositionFromPositionSid(string lingo)
		{
			Position dbPosObj = null;
			object posObj = null;
			try
			{

				posObj = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION",
					Session);
				if (null != posObj)
				{
					dbPosObj = (Position)posObj;
				}
				else
				{
					int iPositionSid = -1;
					iPositionSid = GetDashBoardPositionSidFromSession();
					// Sids of zero or below, including the -1 default for a missing entry, skip
					// the database query.
					if (iPositionSid > 0)
					{
						ArrayList arListDashBoard = CompanyDBUtil.retrievePosition(iPositionSid, lingo);
						if (null != arListDashBoard)
						{
							if (arListDashBoard.Count > 0)
							{

								dbPosObj = (Position)arListDashBoard[0];
								BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION", Session, dbPosObj);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
			return dbPosObj;
		}


		/// <summary>
		/// Returns -1 when DASHBOARD_POSITION_SID is missing or cannot be converted, since a failed
		/// conversion leaves the default in place.
		/// </summary>
		private int GetDashBoardPositionSidFromSession()
		{
			int returnValue = -1;
			object posSidObj = null;
			try
			{
				posSidObj = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID",
					Session);
				if (null != posSidObj)
				{
					returnValue = Convert.ToInt32(posSidObj);
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
			return returnValue;
		}
	}
}
