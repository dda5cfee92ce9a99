using System;
using System.Collections;
using System.Data;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>What the candidate's resume preview asks about the company side.</summary>
	public partial class CompanyDBUtil
	{
		/// <summary>Whether the candidate has an active invitation to (application for) the position.</summary>
		public static bool GetInvitationStatusByCandidateAndPosition(int candidateSid, int positionSid)
		{
			return Convert.ToInt32(DbAccess.Scalar("SELECT COUNT(*) FROM Applicants WHERE CandidateSid = @p0 AND JobPositionSid = @p1 AND InvitationStatus = 'Active'", candidateSid, positionSid)) > 0;
		}
	}
}
