using System;
using System.Web.SessionState;
using Brilabex.Admin.Biz.Entity;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using BrilaBex.DBUtils;
using System.Collections;

namespace BrilaBex.CommonClasses
{
	/// <summary>
	/// Loads a job position and its related lists from the database into the company part of the
	/// session, and reads dashboard position data back out of the session.
	/// </summary>
	public class RetrieveCompanyInfo
	{
		HttpSessionState Session;
		public RetrieveCompanyInfo(HttpSessionState session)
		{
			Session = session;
		}

		/// <summary>
		/// Each part is stored under its own session key only when its query returns a list; a null
		/// result leaves whatever that key already held, so the session can mix parts from an
		/// earlier position.
		/// </summary>
		public void RetrieveEntirePosition(int jobPositionSid,string lingo)
		{
			ArrayList res = null;
			Position objPosition = null;

			res = CompanyDBUtil.retrievePosition(jobPositionSid,lingo);
			if(null != res && res.Count > 0)
			{
				// Only the first entry is used; an empty list is skipped like a null one.
				objPosition = (Position)res[0];
				BrilaBexSession.SetCompanyItem("POSITION", Session, objPosition);
				// Stored next to the whole Position so pages can read the name sid without casting
				// the stored object.
				BrilaBexSession.SetCompanyItem("CURRENT_POSITION_NAME_SID", Session, objPosition.CurPositionNameSid );
			}

			ArrayList resPosComp;
			PositionCompany positionCompany = null;
			resPosComp = CompanyDBUtil.retrievePositionCompany(jobPositionSid,lingo);
			if(null != resPosComp && resPosComp.Count > 0)
			{
				// As with the position, only the first entry is used and an empty list is skipped.
				positionCompany = (PositionCompany)resPosComp[0];
				BrilaBexSession.SetCompanyItem("POSITION_COMPANY", Session, positionCompany);
			}

			ArrayList objObjRes = null;
			objObjRes = CompanyDBUtil.retrieveObjectivesAndResponsibilities(jobPositionSid,lingo);
			if(null != objObjRes)
			{
				// Unlike the position and company entries, the whole list is stored, not just its
				// first item.
				BrilaBexSession.SetCompanyItem("COMPANY_OBJECTIVE_RESPONSIBILITY", Session, objObjRes);
			}

			ArrayList posQualRes = null;
			posQualRes = CompanyDBUtil.retrievePositionQualifications(jobPositionSid,lingo);
			if(null != posQualRes)
			{
				BrilaBexSession.SetCompanyItem("POSITION_QUALIFICATIONS", Session, posQualRes );
			}

			ArrayList posWinningAttribRes = null;
			posWinningAttribRes = CompanyDBUtil.RetrievePositionWinningAttributes(jobPositionSid,lingo);
			if(null != posWinningAttribRes)
			{
				BrilaBexSession.SetCompanyItem("COMPANY_WINNING_ATTRIBUTES", Session, posWinningAttribRes );
			}
					
			ArrayList posCharRes = null;
			posCharRes = CompanyDBUtil.RetrievePositionCharacter(jobPositionSid,lingo);
			if(null != posCharRes)
			{
				BrilaBexSession.SetCompanyItem("POSITIONCHARACTER", Session, posCharRes );
			}

			ArrayList posRespSummaryRes = null;
			posRespSummaryRes = CompanyDBUtil.retrievePositionResponsibilitySummary(jobPositionSid,lingo);
			if(null != posRespSummaryRes)
			{
				BrilaBexSession.SetCompanyItem("POSITION_RESPONSIBILITY_SUMMARY", Session, posRespSummaryRes );
			}

			ArrayList posBenefitsRes = null;
			posBenefitsRes = CompanyDBUtil.retrievePositionBenefits(jobPositionSid,lingo);
			if(null != posBenefitsRes)
			{
				BrilaBexSession.SetCompanyItem("COMPANY_COMPENSATION", Session, posBenefitsRes );
			}
		}

		/// <summary>
		/// Method to retrive the open position information from the Database for Dash abord. 
		/// This method has to be called only for retrieving the 
		/// particular open position information passed as a parameter 
		/// </summary>
		/// <param name="positionSid"></param>
		/// <returns></returns>
		public CompanyOpenPositions GetOpenPositionDashboard(int positionSid)
		{
			// Returns null when no company user is in session; the result is handed back without
			// being stored, because it belongs to the sid passed in, not to the dashboard.
			try
			{
				CompanyUsers objUser = null;
				object objSessUser = null;
				objSessUser = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY",Session);

				if(null != objSessUser)
				{
					objUser = (CompanyUsers)objSessUser;
					if( null != objUser)
					{
						//user logged in..
						CompanyOpenPositions objPositions = CompanyDBUtil.GetCompanyOpenPositions(positionSid);
						// don't sotre the position as it is retrived for a passed position sid
						return objPositions;
					}
					else
						return null;
				}
				return null;
			}
			catch(Exception ex)
			{
				// Rethrowing with "throw ex" restarts the stack trace at this line.
				throw ex;
			}
		}

		/// <summary>
		/// Method to retrive the open positions list from the Database for the open position list in Dash abord. 
		/// This method has to be called to retrieve the open positions for particular Company user and Action code
		/// passed as a parameter
		/// </summary>
		/// <returns></returns>
		public ArrayList GetOpenPositionListDashboard()
		{	
			// Lists the signed-in company user's open positions by email address and caches a
			// non-empty list in session; returns null when no company user is in session.
			try
			{
				// Always null, so the cached branch below never runs and every call goes to the
				// database.
				object oDashOpenPositionList = null;
				
				if(null != oDashOpenPositionList)
				{
					return (ArrayList)oDashOpenPositionList;
				}
				else
				{
					CompanyUsers objUser = null;
					object objSessUser = null;
					objSessUser = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY",Session);

					if(null != objSessUser)
					{
						objUser = (CompanyUsers)objSessUser;
						if( null != objUser)
						{
							//user logged in..
							ArrayList objPositions = CompanyDBUtil.ListCompanyOpenPositions(objUser.EmailAddress);
							if(null != objPositions)
							{
								// An empty list is returned to the caller but not cached.
								if(objPositions.Count > 0)
								{
									BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_OPEN_POSITION_LIST",Session,objPositions);
								}
							}
							return objPositions;
						}
						else
							return null;
					}
				}
				return null;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// This method will return the dashboard position when we pass the sid as an parameter
		/// </summary>
		/// <returns></returns>
		public Position GetDashBoardPositionFromPositionSid(string lingo)
		{
			// Reads the dashboard position from session first; on a miss it loads the position by
			// the sid in session and caches it. Errors go to ErrorHandler and give null instead of
			// throwing.
			Position objPosition = null;

			object oDashBoardPosition = null;
			try
			{
				oDashBoardPosition	= BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION",Session);
				if(null != oDashBoardPosition)
				{
					objPosition = (Position)oDashBoardPosition;
				}
				else
				{
					int intDashBoardPoisitonSid = GetDashBoardPositionSidFromSession();
					// The sid helper returns -1 when no sid is stored or it cannot be converted,
					// so only positive sids reach the database.
					if(intDashBoardPoisitonSid > 0)
					{
						ArrayList res = null;
						res = CompanyDBUtil.retrievePosition(intDashBoardPoisitonSid,lingo);
						if(null != res)
						{
							if(res.Count > 0)
							{
								objPosition = (Position)res[0];
								BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION", Session, objPosition);
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
			return objPosition;
		}

		/// <summary>
		/// This method returns the dashboard position's positionSid
		/// which will in turn useful for retrieving position using RetrieveEntirePosition function
		/// </summary>
		/// <returns></returns>
		public int GetDashBoardPositionSidFromSession()
		{
			// -1 means "no dashboard position"; a stored value that cannot be converted is
			// reported to ErrorHandler and also gives -1.
			int intPositionSid = -1;
			object oDashBoardPositionSid = null;
			try
			{
				oDashBoardPositionSid = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID",Session);
				if(null != oDashBoardPositionSid)
				{
					intPositionSid = System.Convert.ToInt32(oDashBoardPositionSid);
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
			return intPositionSid;
		}
	}
}
