using System;
using System.Collections;
using System.Data;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>Which steps of the resume builder a candidate has completed.</summary>
	public partial class AdvancedResumeCompletionDBUtil
	{
		/// <summary>Records the step (once per candidate, step and experience item) with its status.</summary>
		public static bool InsertAdvancedResumeStepInfo(int candidateSid, string step, bool status, int itemSid, string lingo)
		{
			if (DbAccess.Execute("UPDATE AdvancedResumeStep SET completionStatus = @p2, lingo = @p4, completedDate = GETDATE() WHERE candidateSid = @p0 AND stepTitle = @p1 AND profExpSid = @p3",
				candidateSid, step, status, itemSid, lingo) == 0)
				DbAccess.Execute("INSERT INTO AdvancedResumeStep (candidateSid, stepTitle, completionStatus, profExpSid, lingo, completedDate) VALUES (@p0, @p1, @p2, @p3, @p4, GETDATE())",
					candidateSid, step, status, itemSid, lingo);
			return true;
		}

		/// <summary>The builder steps the candidate has recorded, in the order they were first completed.</summary>
		public static ArrayList SelectAdvancedResumeCompletionStatusInfo(int candidateSid, string kind)
		{
			return DbAccess.List<CandidateBizEntity>("SELECT stepTitle AS AdvancedResumeCompletionStepTitle, completionStatus AS AdvancedResumeCompletionStatus, ISNULL(profExpSid, 0) AS AdvancedResumeCompletionStepProfExpSid FROM AdvancedResumeStep WHERE candidateSid = @p0 ORDER BY advancedResumeStepSid", candidateSid);
		}
	}
}
