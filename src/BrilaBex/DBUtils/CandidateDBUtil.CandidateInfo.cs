using System;
using System.Collections;
using System.Data;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>
	/// Reads of the resume sections that RetrieveCandidateInfo needs (the resume area owns these
	/// tables; its members replace these). Rows come as DataRowView, bindable by column name.
	/// </summary>
	public partial class CandidateDBUtil
	{
		static ArrayList Rows(string sql, params object[] values)
		{
			return new ArrayList(DbAccess.Table(sql, values).DefaultView);
		}

		public static ArrayList RetrieveCandidateDialects(int candidateSid, string lingo)
		{
			return Rows("SELECT * FROM CandidateDialects WHERE candidateSid = @p0", candidateSid);
		}

		public static ArrayList RetrieveCandidateQualificationFull(int candidateSid, string lingo)
		{
			return DbAccess.List<CandidateQualification>("SELECT * FROM CandidateQualification WHERE candidateSid = @p0", candidateSid);
		}

		public static ArrayList RetrieveCandidateReferences(int candidateSid, string lingo)
		{
			return DbAccess.List<CandidateReference>("SELECT * FROM CandidateReference WHERE candidateSid = @p0", candidateSid);
		}

		public static CandidateCompensation RetrieveCandidateCompensationFull(int candidateSid, string lingo)
		{
			ArrayList list = DbAccess.List<CandidateCompensation>("SELECT * FROM CandidateCompensation WHERE candidateSid = @p0", candidateSid);
			return list.Count > 0 ? (CandidateCompensation)list[0] : null;
		}

		public static ArrayList RetrieveCandidatePersonality(int candidateSid, string lingo)
		{
			return Rows("SELECT * FROM CandidatePersonality WHERE candidateSid = @p0 ORDER BY rank", candidateSid);
		}

		public static ArrayList RetrieveCandidateAchievementsSummary(int candidateSid, string lingo)
		{
			return Rows("SELECT * FROM CandidateAchievementsSummary WHERE candidateSid = @p0", candidateSid);
		}

		public static ArrayList RetrieveCandidateProExperienceFull(int candidateSid, string lingo)
		{
			return DbAccess.List<CandidateProExperience>("SELECT * FROM CandidateProExperience WHERE candidateSid = @p0", candidateSid);
		}
	}
}
