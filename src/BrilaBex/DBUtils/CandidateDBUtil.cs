using System;
using System.Collections;
using System.Data;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>
	/// Reads and writes candidates, their resumes and applications.
	/// Other parts of this class stand in the files CandidateDBUtil.*.cs.
	/// </summary>
	public partial class CandidateDBUtil
	{
		/// <summary>Whether the candidate has applied for the position.</summary>
		public static bool ExistsApplicant(int candidateSid, int jobPositionSid)
		{
			return Convert.ToInt32(DbAccess.Scalar("SELECT COUNT(*) FROM Applicants WHERE CandidateSid = @p0 AND JobPositionSid = @p1", candidateSid, jobPositionSid)) > 0;
		}
	}
}
