using System;
using System.Collections;
using System.Data;
using System.Linq;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>Search weights of a position and its long/short list (OpenJobDetails).</summary>
	public partial class CompanyDBUtil
	{
		internal const string GOALS = "Achievement", RESPS = "Responsibility", CHARS = "Personal Characteristics", WINS = "Winning Attribute";

		/// <summary>The position's spec items per search group: (group, order in list, item sid).</summary>
		internal static DataTable SpecItems(int positionSid)
		{
			return DbAccess.Table(@"SELECT CASE WHEN Type = 'G' THEN @p1 ELSE @p2 END AS grp, PlaceInList AS ord, ResponsibilitySid AS item FROM PositionResponsibilities WHERE JobPositionSid = @p0
				UNION ALL SELECT @p3, placeInList, strengthSid FROM PositionCharacter WHERE JobPositionSid = @p0
				UNION ALL SELECT @p4, OrderInList, WinningAttributesSid FROM PositionWinningAttributes WHERE JobPositionSid = @p0", positionSid, GOALS, RESPS, CHARS, WINS);
		}

		/// <summary>The item weights of the position's search; missing ones are added with equal shares within their group.</summary>
		public static ArrayList RetrievePositionSearchRating(int positionSid)
		{
			var items = SpecItems(positionSid).Rows.Cast<DataRow>().ToList();
			foreach (var g in items.GroupBy(r => (string)r["grp"]))
				foreach (DataRow r in g)
					if (Convert.ToInt32(DbAccess.Scalar("SELECT COUNT(*) FROM PositionSearchRating WHERE JobPositionSid = @p0 AND TypeDescription = @p1 AND OrderInList = @p2", positionSid, g.Key, r["ord"])) == 0)
						DbAccess.Execute("INSERT INTO PositionSearchRating (JobPositionSid, TypeDescription, OrderInList, RespWeightage) VALUES (@p0, @p1, @p2, @p3)", positionSid, g.Key, r["ord"], 100 / g.Count());
			return DbAccess.List<PositionSearchRating>("SELECT positionSearchRatingSid AS Sid, TypeDescription, OrderInList, RespWeightage FROM PositionSearchRating WHERE JobPositionSid = @p0 ORDER BY positionSearchRatingSid", positionSid);
		}

		public static void UpdatePositionSearchRating(PositionSearchRating rating)
		{
			DbAccess.Execute("UPDATE PositionSearchRating SET RespWeightage = @p1 WHERE positionSearchRatingSid = @p0", rating.Sid, rating.RespWeightage);
		}

		/// <summary>Weights the position's key responsibilities (PositionResponsibilitySummary, in their order) with the prioritized relative weights, in the same order.</summary>
		public static void UpdatePositionSearchRating(ArrayList weights, int positionSid)
		{
			DataTable summary = DbAccess.Table("SELECT ResponsibilitySid FROM PositionResponsibilitySummary WHERE JobPositionSid = @p0 ORDER BY positionResponsibilitySummarySid", positionSid);
			for (int i = 0; i < weights.Count && i < summary.Rows.Count; i++)
			{
				double weight = Convert.ToDouble(weights[i]);
				DbAccess.Execute(@"UPDATE PositionSearchRating SET RespWeightage = @p2 WHERE JobPositionSid = @p0 AND TypeDescription = @p3 AND OrderInList IN
					(SELECT PlaceInList FROM PositionResponsibilities WHERE JobPositionSid = @p0 AND ResponsibilitySid = @p1 AND ISNULL(Type, '') <> 'G')", positionSid, summary.Rows[i][0], double.IsNaN(weight) ? 0 : (int)Math.Round(weight), RESPS);
			}
		}

		/// <summary>Stores the percentages of the ranking pop-up's goals (PositionObjectives, their own row when Type G) and of their responsibilities (ObjectiveResp).</summary>
		public static void UpdatePositionResponsibilitiesSearchRating(ArrayList goals, int positionSid)
		{
			foreach (PositionObjectives goal in goals ?? new ArrayList())
			{
				DbAccess.Execute("UPDATE PositionResponsibilities SET Percentage = @p2 WHERE positionResponsibilitiesSid = @p0 AND JobPositionSid = @p1 AND Type = 'G'", goal.Sid, positionSid, goal.Percentage);
				foreach (PositionResponsibilities r in goal.ObjectiveResp ?? new ArrayList())
					DbAccess.Execute("UPDATE PositionResponsibilities SET Percentage = @p2 WHERE positionResponsibilitiesSid = @p0 AND JobPositionSid = @p1", r.Sid, positionSid, r.Percentage);
			}
		}

		/// <summary>The four group percentages of the position's search (25 each until set).</summary>
		public static ArrayList RetrievePositionSearchType(int positionSid)
		{
			foreach (string d in new[] { GOALS, RESPS, CHARS, WINS })
				if (Convert.ToInt32(DbAccess.Scalar("SELECT COUNT(*) FROM PositionSearchType WHERE JobPositionSid = @p0 AND Description = @p1", positionSid, d)) == 0)
					DbAccess.Execute("INSERT INTO PositionSearchType (JobPositionSid, Description, MatchValue) VALUES (@p0, @p1, 25)", positionSid, d);
			return DbAccess.List<PositionSearchType>("SELECT positionSearchTypeSid AS Sid, JobPositionSid AS JobPositionId, Description, MatchValue FROM PositionSearchType WHERE JobPositionSid = @p0", positionSid);
		}

		public static void UpdatePositionSearchType(PositionSearchType type)
		{
			RetrievePositionSearchType(type.JobPositionId);
			DbAccess.Execute("UPDATE PositionSearchType SET MatchValue = @p2 WHERE JobPositionSid = @p0 AND Description = @p1", type.JobPositionId, type.Description, type.MatchValue);
		}
	

		/// <summary>Whether the candidate is on the position's long list.</summary>
		public static bool GetCandiadateLongListStatus(int candidateSid, int positionSid)
		{
			return Convert.ToInt32(DbAccess.Scalar("SELECT COUNT(*) FROM OpenJobDetails WHERE CandidateSid = @p0 AND JobPositionSid = @p1", candidateSid, positionSid)) > 0;
		}

		/// <summary>Whether the candidate has taken up the position (accepted its invitation or applied): then the name shows.</summary>
		public static bool GetInvitationStatusByCandidateAndPosition(int candidateSid, int positionSid)
		{
			return Convert.ToInt32(DbAccess.Scalar(@"SELECT (SELECT COUNT(*) FROM OpenJobDetails WHERE CandidateSid = @p0 AND JobPositionSid = @p1 AND (IsApplicant = 1 OR InvitationStatus = 'Accepted'))
				+ (SELECT COUNT(*) FROM Applicants WHERE CandidateSid = @p0 AND JobPositionSid = @p1)", candidateSid, positionSid)) > 0;
		}

		/// <summary>Adds the candidate to the position's long list (once); returns the row with its Sid.</summary>
		public static OpenJobDetails insertOpenJobDetails(OpenJobDetails d)
		{
			object sid = DbAccess.Scalar("SELECT openJobDetailsSid FROM OpenJobDetails WHERE JobPositionSid = @p0 AND CandidateSid = @p1", d.JobPositionSid, d.CandidateSid);
			d.Sid = sid != null ? Convert.ToInt32(sid) : Convert.ToInt32(DbAccess.Scalar(@"INSERT INTO OpenJobDetails (JobPositionSid, CandidateSid, IsShortListed, IsApplicant, Weighting)
				VALUES (@p0, @p1, @p2, (SELECT COUNT(*) FROM Applicants WHERE JobPositionSid = @p0 AND CandidateSid = @p1), @p3); SELECT SCOPE_IDENTITY()", d.JobPositionSid, d.CandidateSid, d.IsShortListed, d.Weighting));
			return d;
		}

		/// <summary>Removes the given candidates (ArrayList of candidate sids) from the position's long list.</summary>
		public static void deleteOpenJobDetails(int positionSid, ArrayList candidateSids)
		{
			foreach (object c in candidateSids)
				DbAccess.Execute("DELETE FROM OpenJobDetails WHERE JobPositionSid = @p0 AND CandidateSid = @p1", positionSid, Convert.ToInt32(c));
		}

		/// <summary>Empties the position's long and short list.</summary>
		public static void deleteOpenJobDetails(int positionSid)
		{
			DbAccess.Execute("DELETE FROM OpenJobDetails WHERE JobPositionSid = @p0", positionSid);
		}
	
		/// <summary>All the position's long-list rows.</summary>
		public static ArrayList retrieveOpenJobDetails(int positionSid)
		{
			return DbAccess.List<OpenJobDetails>("SELECT * FROM OpenJobDetails WHERE JobPositionSid = @p0", positionSid);
		}

		/// <summary>The position's long-list rows on (true) or off (false) the short list, with the candidates' names and invitation status (the applicant's, else the list's, else Pending), best score first.</summary>
		public static ArrayList RetrieveOpenJobDetailsSelectedCandidates(int positionSid, bool isShortListed, string lingo)
		{
			ArrayList list = DbAccess.List<OpenJobDetails>(@"SELECT o.openJobDetailsSid AS Sid, o.JobPositionSid, o.CandidateSid, o.IsSelected, o.IsShortListed, o.IsApplicant, o.IsHired, o.IsRetained, o.Weighting, o.Salary, o.StartDate, o.HiredDate, o.CloseCharge, o.RetentionCharge, o.RetentionDate, o.NotRetentionReason, c.firstName AS FirstName, c.lastName AS LastName, c.firstNameZhCn AS FirstNameZhCn, c.lastNameZhCn AS LastNameZhCn,
				c.emailAddress AS EmailId, c.firstName + ' ' + c.lastName AS CandidateFullName,
				ISNULL((SELECT MAX(a.InvitationStatus) FROM Applicants a WHERE a.JobPositionSid = o.JobPositionSid AND a.CandidateSid = o.CandidateSid), ISNULL(o.InvitationStatus, 'Pending')) AS InvitationStatus FROM OpenJobDetails o JOIN Candidate c ON c.candidateSid = o.CandidateSid
				WHERE o.JobPositionSid = @p0 AND o.IsShortListed = @p1 ORDER BY o.Weighting DESC", positionSid, isShortListed);
			if ((lingo ?? "").ToLower() == "zh-cn")
				foreach (OpenJobDetails d in list) if (!string.IsNullOrEmpty(d.LastNameZhCn)) d.CandidateFullName = d.LastNameZhCn + " " + d.FirstNameZhCn;
			return list;
		}

		/// <summary>Puts the candidate of the position's long list on its short list.</summary>
		public static void UpdateOpenJobDetails(int positionSid, int candidateSid)
		{
			DbAccess.Execute("UPDATE OpenJobDetails SET IsShortListed = 1, IsSelected = 1 WHERE JobPositionSid = @p0 AND CandidateSid = @p1", positionSid, candidateSid);
		}
	
		/// <summary>Stores the hire and retention fields of the candidate's row of the position's list.</summary>
		public static void updateOpenJobDetails(OpenJobDetails d)
		{
			DbAccess.Execute(@"UPDATE OpenJobDetails SET Salary = @p2, StartDate = @p3, HiredDate = @p4, IsHired = @p5, CloseCharge = @p6, IsRetained = @p7, RetentionCharge = @p8,
				RetentionDate = @p9, NotRetentionReason = @p10 WHERE JobPositionSid = @p0 AND CandidateSid = @p1", d.JobPositionSid, d.CandidateSid, d.Salary,
				d.StartDate == DateTime.MinValue ? (object)DBNull.Value : d.StartDate, d.HiredDate == DateTime.MinValue ? (object)DBNull.Value : d.HiredDate, d.IsHired, d.CloseCharge,
				d.IsRetained, d.RetentionCharge, d.RetentionDate == DateTime.MinValue ? (object)DBNull.Value : d.RetentionDate, (object)d.NotRetentionReason ?? DBNull.Value);
		}
	}

	/// <summary>History of a candidate's open-job states (e.g. "NoRTP" once hired).</summary>
	public partial class OpenJobStatusDBUtil
	{
		public static void InsertOpenJobStatusInfo(int candidateSid, string status, int ebStatus)
		{
			DbAccess.Execute("INSERT INTO OpenJobStatus (CandidateSid, Status, EBStatus, StatusDate) VALUES (@p0, @p1, @p2, GETDATE())", candidateSid, status, ebStatus);
		}
}
}
