using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	public partial class GeneralDBUtil
	{
		/// <summary>
		/// Ranks candidates against the position's spec. A candidate's score (0-100) is the sum over the search groups
		/// (goals and responsibilities together, characteristics, winning attributes) of the group's percentage times the weighted share
		/// of the group's spec items the candidate's resume holds; groups without spec items give their share to the others.
		/// mode "OpenJobDetails": the position's long list; "Applicants": its applicants; else all candidates. ksc "On" drops
		/// candidates who answered a winning attribute of the position with no, or its questionnaire without a yes to a criterion
		/// it ticked and named (yes languages fill the answer's slots in order) or with a no to its salary. jobSpecPct: the lowest score kept (-1 all).
		/// </summary>
		public static ArrayList RetrieveFilterAndRankedCandidates(int positionSid, string mode, string ksc, int jobSpecPct, string lingo)
		{
			var pct = CompanyDBUtil.RetrievePositionSearchType(positionSid).Cast<PositionSearchType>().ToDictionary(t => t.Description, t => (double)t.MatchValue);
			var weights = CompanyDBUtil.RetrievePositionSearchRating(positionSid).Cast<PositionSearchRating>().GroupBy(r => r.TypeDescription + "#" + r.OrderInList).ToDictionary(g => g.Key, g => (double)g.First().RespWeightage);
			var items = CompanyDBUtil.SpecItems(positionSid).Rows.Cast<DataRow>().Select(r => new { Key = (string)r["grp"], Grp = (string)r["grp"] == CompanyDBUtil.GOALS ? CompanyDBUtil.RESPS : (string)r["grp"], Item = Convert.ToInt32(r["item"]), W = weights.TryGetValue(r["grp"] + "#" + r["ord"], out double w) ? w : 0 }).ToList();
			double used = items.Select(i => i.Grp).Distinct().Sum(g => pct.TryGetValue(g, out double p) ? p : 0);
			string where = mode == "OpenJobDetails" ? "candidateSid IN (SELECT CandidateSid FROM OpenJobDetails WHERE JobPositionSid = @p0)"
				: mode == "Applicants" ? "candidateSid IN (SELECT CandidateSid FROM Applicants WHERE JobPositionSid = @p0)" : "1 = 1";
			if (ksc == "On") where += " AND candidateSid NOT IN (SELECT candidateSid FROM CandidateWinningAttributesKSCAnswers WHERE positionSid = @p0 AND answer = 0)"
				+ @" AND candidateSid NOT IN (SELECT a.candidateSid FROM (SELECT CandidateSid AS candidateSid FROM KeyCriteriaQuestionAnswer WHERE PositionSid = @p0 UNION SELECT candidateSid FROM CandidateWinningAttributesKSCAnswers WHERE positionSid = @p0) a
					JOIN PositionFilters f ON f.JobPositionSid = @p0 LEFT JOIN KeyCriteriaQuestionAnswer k ON k.CandidateSid = a.candidateSid AND k.PositionSid = @p0
					WHERE ISNULL(k.SalaryRangeId, 0) <> 0 OR (f.IsGeographicalCoverage1 = 1 AND ISNULL(k.GeographicalCoverageId1, 0) = 0)
					OR CAST(f.IsLanguageSid0 AS int) + CAST(f.IsLanguageSid1 AS int) + CAST(f.IsLanguageSid2 AS int) > CASE WHEN ISNULL(k.LanguageSid2, 0) > 0 THEN 3 WHEN ISNULL(k.LanguageSid1, 0) > 0 THEN 2 WHEN ISNULL(k.LanguageSid0, 0) > 0 THEN 1 ELSE 0 END
					OR EXISTS (SELECT 1 FROM PositionQualificationFilters q WHERE q.PositionFiltersSid = f.positionFiltersSid
						AND (q.IsDegree = 1 AND ISNULL(k.DegreeSid, 0) = 0 OR q.IsProfCert = 1 AND ISNULL(q.ProfCertId, 0) <> 0 AND ISNULL(k.ProfCertId, 0) = 0 OR q.IsPrefMajor = 1 AND ISNULL(q.PrefMajor, '') <> '' AND ISNULL(k.PrefMajor, '') = '')))";
			var result = new List<OpenJobDetails>();
			foreach (DataRow c in DbAccess.Table("SELECT candidateSid, firstName, lastName, firstNameZhCn, lastNameZhCn, emailAddress FROM Candidate WHERE " + where, positionSid).Rows)
			{
				int sid = (int)c["candidateSid"];
				var held = new HashSet<string>(DbAccess.Table(@"SELECT CASE WHEN kind IN ('A', 'SA') THEN @p1 WHEN kind IN ('R', 'SR') THEN @p2 ELSE @p4 END AS grp, itemSid FROM CandidateResumeItem WHERE candidateSid = @p0
					UNION SELECT @p3, strengthSid FROM CandidatePersonality WHERE candidateSid = @p0", sid, CompanyDBUtil.GOALS, CompanyDBUtil.RESPS, CompanyDBUtil.CHARS, CompanyDBUtil.WINS).Rows.Cast<DataRow>().Select(r => r[0] + "#" + r[1]));
				double score = 0;
				foreach (var g in items.GroupBy(i => i.Grp))
				{
					double total = g.Sum(i => i.W);
					if (total > 0 && used > 0 && pct.TryGetValue(g.Key, out double p))
						score += p / used * 100 * g.Where(i => held.Contains(i.Key + "#" + i.Item)).Sum(i => i.W) / total;
				}
				if (score < jobSpecPct) continue;
				bool zh = (lingo ?? "").ToLower() == "zh-cn";
				result.Add(new OpenJobDetails
				{
					Sid = sid, CandidateSid = sid, JobPositionSid = positionSid, Weighting = Math.Round(score, 1), FirstName = Convert.ToString(c["firstName"]), LastName = Convert.ToString(c["lastName"]),
					FirstNameZhCn = Convert.ToString(c["firstNameZhCn"]), LastNameZhCn = Convert.ToString(c["lastNameZhCn"]), EmailId = Convert.ToString(c["emailAddress"]),
					CandidateFullName = zh && !c.IsNull("lastNameZhCn") ? c["lastNameZhCn"] + " " + c["firstNameZhCn"] : c["firstName"] + " " + c["lastName"],
					IsApplicant = Convert.ToInt32(DbAccess.Scalar("SELECT COUNT(*) FROM Applicants WHERE JobPositionSid = @p0 AND CandidateSid = @p1", positionSid, sid)) > 0,
				});
			}
			return new ArrayList(result.OrderByDescending(r => r.Weighting).ToList());
		}
	}
}
