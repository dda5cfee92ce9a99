using System;
using System.Collections;
using System.Data;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>Registration page 2: the items offered and chosen, and the candidate's status.</summary>
	public partial class CandidateDBUtil
	{
		/// <summary>
		/// The achievements, responsibilities or winning attributes (whichever flag is set) offered on
		/// registration page 2 (Sid, Description): those of the applied position's name when it has
		/// any, else all shown ones. The masters carry no job function or industry, so those don't filter.
		/// </summary>
		public static ArrayList GetGRWList_ByJobFunctionAndIndustry(int jobFunctionSid, int industrySid, int positionSid, bool achievements, bool responsibilities,
			bool winningAttributes, bool character, string positionType, string lingo)
		{
			string table = achievements ? "PositionAchievementsMaster" : responsibilities ? "PositionResponsibilitiesMaster" : "WinningAttributesMaster";
			string key = achievements ? "positionAchievementSid" : responsibilities ? "positionResponsibilitySid" : "winningAttributeSid";
			string sql = "SELECT " + key + " AS Sid, " + Name(lingo, achievements ? "Achievement" : "Description") + " AS Description FROM " + table + " WHERE isActive = 1 AND isDisplayed = 1";
			object nameSid = positionSid > 0 ? DbAccess.Scalar("SELECT CurPositionNameSid FROM Position WHERE positionSid = @p0", positionSid) : null;
			if (nameSid != null && !(nameSid is DBNull) && Convert.ToInt32(DbAccess.Scalar("SELECT COUNT(*) FROM " + table + " WHERE positionNameSid = @p0", nameSid)) > 0)
				return new ArrayList(DbAccess.Table(sql + " AND positionNameSid = @p0 ORDER BY " + key, nameSid).DefaultView);
			return new ArrayList(DbAccess.Table(sql + " ORDER BY " + key).DefaultView);
		}

		/// <summary>The candidate's chosen summary achievements, responsibilities, winning attributes and ranked strengths (four tables).</summary>
		public static DataSet ListSelectedGRWC(int candidateSid)
		{
			DataSet ds = new DataSet();
			foreach (string sql in new[] {
				"SELECT m.positionAchievementSid AS Sid, m.Achievement, ISNULL(m.AchievementZhCn, m.Achievement) AS AchievementZh_Cn FROM CandidateResumeItem i JOIN PositionAchievementsMaster m ON m.positionAchievementSid = i.itemSid WHERE i.kind = 'SA' AND i.candidateSid = @p0 ORDER BY i.candidateResumeItemSid",
				"SELECT m.positionResponsibilitySid AS Sid, m.Description, ISNULL(m.DescriptionZhCn, m.Description) AS DescriptionZh_Cn FROM CandidateResumeItem i JOIN PositionResponsibilitiesMaster m ON m.positionResponsibilitySid = i.itemSid WHERE i.kind = 'SR' AND i.candidateSid = @p0 ORDER BY i.candidateResumeItemSid",
				"SELECT m.winningAttributeSid AS Sid, m.Description AS description, ISNULL(m.DescriptionZhCn, m.Description) AS descriptionZh_Cn FROM CandidateResumeItem i JOIN WinningAttributesMaster m ON m.winningAttributeSid = i.itemSid WHERE i.kind = 'SW' AND i.candidateSid = @p0 ORDER BY i.candidateResumeItemSid",
				"SELECT m.personalityStrengthSid AS Sid, m.Strength, ISNULL(m.StrengthZhCn, m.Strength) AS StrengthZh_Cn FROM CandidatePersonality p JOIN PersonalityStrengthsMaster m ON m.personalityStrengthSid = p.strengthSid WHERE p.candidateSid = @p0 ORDER BY p.rank" })
				ds.Tables.Add(DbAccess.Table(sql, candidateSid).Copy());
			return ds;
		}

		/// <summary>Stores the candidate's status (and, unless statusOnly, whether the resume is hidden from all employers).</summary>
		public static void UpdateCandidateStatus(Candidate candidate, bool statusOnly)
		{
			if (statusOnly)
				DbAccess.Execute("UPDATE Candidate SET status = @p1 WHERE candidateSid = @p0", candidate.Sid, candidate.status);
			else
				DbAccess.Execute("UPDATE Candidate SET status = @p1, isHiddenFromAllEmployers = @p2 WHERE candidateSid = @p0", candidate.Sid, candidate.status, candidate.isHiddenFromAllEmployers);
		}
	}

	public partial class CompanyDBUtil
	{
		/// <summary>The position's type ("Standard" when it has none).</summary>
		public static string GetPositionTypeInfo(int positionSid, string lingo)
		{
			object type = DbAccess.Scalar("SELECT PositionType FROM Position WHERE positionSid = @p0", positionSid);
			return type == null || type is DBNull || ((string)type).Length == 0 ? "Standard" : (string)type;
		}
	}
}
