/*
 * Stores and lists the master items a candidate picks, both per job and in the resume summary,
 * along with ranked personality strengths. Master builds pick lists from active master rows,
 * filtered by position Sids taken from a job's specialities or from all of the candidate's jobs.
 * Picks of every kind share CandidateResumeItem and are told apart by a kind code, whose last
 * letter chooses the master table, key and text column through Table, Key and Text. SaveItems
 * replaces one kind's rows for one owner, either a job or the candidate, and Items joins them back
 * to the master. Each Insert method runs SaveItems and then returns the rows read back.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>
	/// Items the candidate picks from the masters: per job (responsibilities R, achievements A, winning
	/// attributes W) and in the summaries (SR, SA, SW), kept in CandidateResumeItem; character attributes.
	/// </summary>
	public partial class CandidateDBUtil
	{
		/// <summary>Master rows of a position, or of every position when positionSids is empty.</summary>
		static ArrayList Master(string table, string key, string text, string lingo, string idAlias, string textAlias, int[] positionSids)
		{
			// A null or empty array drops the position filter, so every active row is listed; {3,
			// 7} adds " AND positionNameSid IN (3,7)".
			string where = " WHERE isActive = 1" + (positionSids != null && positionSids.Length > 0 ? " AND positionNameSid IN (" + string.Join(",", positionSids) + ")" : "");
			// Returns DataRowView rows with the two columns named by idAlias and textAlias,
			// ordered by the master key.
			return RowList("SELECT " + key + " AS " + idAlias + ", " + Name(lingo, text) + " AS " + textAlias + " FROM " + table + where + " ORDER BY " + key);
		}

		/// <summary>The position names of the candidate's jobs.</summary>
		static int[] CandidatePositions(int candidateSid)
		{
			// Keeps only positive position Sids, each once. A candidate with no such job gives an
			// empty array, which Master treats as every position.
			return DbAccess.Table("SELECT DISTINCT positionSid FROM CandidateProExperience WHERE candidateSid = @p0 AND positionSid > 0", candidateSid).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).ToArray();
		}

		/// <summary>The positions named by the job's specialities, else the job's own position.</summary>
		static int[] SpecialityPositions(ArrayList specialities, int positionSid)
		{
			// Specialities marked isNoneOfTheAbove or without a position are skipped, so {5, none,
			// 9} gives {5, 9}. When none remain, the single fallback positionSid is used, and a
			// fallback of 0 filters to IN (0) rather than to all positions.
			int[] sids = (specialities ?? new ArrayList()).Cast<ProExpFunctionalSpeciality>().Where(s => !s.isNoneOfTheAbove && s.PositionNameSid > 0).Select(s => s.PositionNameSid).ToArray();
			return sids.Length > 0 ? sids : new[] { positionSid };
		}

		/// <summary>
		/// Only the last letter decides. "R" and "SR" map to responsibilities, "A" and "SA" to
		/// achievements, and any other kind, such as "W" or "SW", to winning attributes.
		/// </summary>
		static string Table(string kind) { return kind.EndsWith("R") ? "PositionResponsibilitiesMaster" : kind.EndsWith("A") ? "PositionAchievementsMaster" : "WinningAttributesMaster"; }
		static string Key(string kind) { return kind.EndsWith("R") ? "positionResponsibilitySid" : kind.EndsWith("A") ? "positionAchievementSid" : "winningAttributeSid"; }
		/// <summary>
		/// Achievements keep their text in the Achievement column, while the other two masters use
		/// Description.
		/// </summary>
		static string Text(string kind) { return kind.EndsWith("A") ? "Achievement" : "Description"; }

		/// <summary>Replaces the chosen items of a kind ("sid#text***...") for a job (expSid > 0) or the candidate's summary.</summary>
		static void SaveItems(string kind, string items, int candidateSid, int experienceSid)
		{
			// The delete touches one kind and one owner: the job's rows when experienceSid > 0,
			// otherwise the candidate's summary rows.
			DbAccess.Execute("DELETE FROM CandidateResumeItem WHERE kind = @p0 AND " + (experienceSid > 0 ? "candidateProExpSid = @p1" : "candidateSid = @p1"), kind, experienceSid > 0 ? experienceSid : candidateSid);
			foreach (ParsedItem item in BrilaBexStringParser.ParseString(items, null))
				DbAccess.Execute("INSERT INTO CandidateResumeItem (candidateSid, candidateProExpSid, kind, itemSid) VALUES (@p0, @p1, @p2, @p3)",
					candidateSid > 0 ? (object)candidateSid : null, experienceSid > 0 ? (object)experienceSid : null, kind, Convert.ToInt32(item.SelectedValue));
		}

		static ArrayList Items(string kind, int owner, bool ofJob, string lingo, string idAlias, string textAlias)
		{
			// The inner join leaves out any stored itemSid with no master row. There is no
			// isActive filter, so inactive master items that were picked earlier still appear, in
			// pick order.
			return RowList("SELECT m." + Key(kind) + " AS " + idAlias + ", " + Name(lingo, "m." + Text(kind)) + " AS " + textAlias + " FROM CandidateResumeItem i JOIN " + Table(kind) + " m ON m." + Key(kind) + " = i.itemSid"
				+ " WHERE i.kind = @p0 AND i." + (ofJob ? "candidateProExpSid" : "candidateSid") + " = @p1 ORDER BY i.candidateResumeItemSid", kind, owner);
		}

		#region Masters of a job's position
		public static ArrayList RetrievePosResponsibilitiesFromMaster(int positionSid, string lingo) { return Master("PositionResponsibilitiesMaster", "positionResponsibilitySid", "Description", lingo, "Sid", "Description", new[] { positionSid }); }

		public static ArrayList RetrievePosResponsibilitiesFromMaster(ArrayList specialities, ProExpFunctionalSpeciality speciality, string lingo)
		{
			// A null speciality makes the fallback position 0.
			return Master("PositionResponsibilitiesMaster", "positionResponsibilitySid", "Description", lingo, "Sid", "Description", SpecialityPositions(specialities, speciality != null ? speciality.PositionNameSid : 0));
		}

		public static ArrayList RetrievePosAchievementsFromMaster(int positionSid, string lingo) { return Master("PositionAchievementsMaster", "positionAchievementSid", "Achievement", lingo, "Sid", "Achievement", new[] { positionSid }); }

		/// <summary>
		/// The fallback position here is always 0.
		/// </summary>
		public static ArrayList RetrievePosAchievementsFromMaster(ArrayList specialities, string lingo) { return Master("PositionAchievementsMaster", "positionAchievementSid", "Achievement", lingo, "Sid", "Achievement", SpecialityPositions(specialities, 0)); }

		public static ArrayList RetrievePosWinningAttributesFromMaster(ArrayList specialities, ProExpFunctionalSpeciality speciality, string lingo)
		{
			return Master("WinningAttributesMaster", "winningAttributeSid", "Description", lingo, "Sid", "description", SpecialityPositions(specialities, speciality != null ? speciality.PositionNameSid : 0));
		}
		#endregion

		#region Items of one job
		public static ArrayList InsertCanProExpResponsibilities(string items, int experienceSid, string lingo)
		{
			// A candidate Sid of 0 makes SaveItems store these picks under the job only.
			SaveItems("R", items, 0, experienceSid);
			return RetrieveCanProExpResponsibilities(experienceSid, lingo);
		}

		public static ArrayList InsertCanProExpAchievements(string items, int experienceSid, string lingo)
		{
			SaveItems("A", items, 0, experienceSid);
			return RetrieveCanProExpAchievements(experienceSid, lingo);
		}

		public static ArrayList InsertCanProExpWinningAttributes(string items, int experienceSid, int positionSid, string lingo)
		{
			SaveItems("W", items, 0, experienceSid);
			return RetrieveCandidateWinningAttributesForCanExp(experienceSid, lingo);
		}

		/// <summary>
		/// The alias pair sets the column names that the returned DataRowView rows carry.
		/// </summary>
		public static ArrayList RetrieveCanProExpResponsibilities(int experienceSid, string lingo) { return Items("R", experienceSid, true, lingo, "posResonsibilityId", "posResponsibilityName"); }

		public static ArrayList RetrieveCanProExpAchievements(int experienceSid, string lingo) { return Items("A", experienceSid, true, lingo, "posAchievementSid", "posAchievementName"); }

		public static ArrayList RetrieveCandidateWinningAttributesForCanExp(int experienceSid, string lingo) { return Items("W", experienceSid, true, lingo, "WinningAttributesSid", "WinningAttributesSidDescription"); }
		#endregion

		#region Summaries
		/// <summary>The candidate's responsibility summary record; null when there is none.</summary>
		public static CandidateProExperienceSummary RetrieveCandidateProExperienceSummary(int candidateSid, string lingo)
		{
			// Returns null when the candidate has no summary record; when there are several, only
			// the first is used.
			ArrayList list = DbAccess.List<CandidateProExperienceSummary>("SELECT * FROM CandidateProExperienceSummary WHERE candidateSid = @p0", candidateSid);
			return list.Count > 0 ? (CandidateProExperienceSummary)list[0] : null;
		}

		public static CandidateProExperienceSummary InsertCandidateProExperienceSummary(CandidateProExperienceSummary s)
		{
			// candidateSid is the only column passed for the new summary row.
			InsertRow("CandidateProExperienceSummary", s, "candidateSid");
			return s;
		}

		public static void UpdateCandidateProExperienceSummary(CandidateProExperienceSummary s) { UpdateRow("CandidateProExperienceSummary", "candidateProExperienceSummarySid", s, "candidateSid"); }

		/// <summary>The responsibilities (Sid, Description) of the summary record.</summary>
		public static ArrayList RetrieveJobSummaryResponsibility(int summarySid, string lingo)
		{
			object candidateSid = DbAccess.Scalar("SELECT candidateSid FROM CandidateProExperienceSummary WHERE candidateProExperienceSummarySid = @p0", summarySid);
			// The summary Sid only serves to find its candidate, because SR picks are stored per
			// candidate; a null result gives an empty list.
			return candidateSid == null ? new ArrayList() : Items("SR", Convert.ToInt32(candidateSid), false, lingo, "Sid", "Description");
		}

		public static ArrayList InsertJobSummaryResponsibility(string items, int candidateSid, int summarySid, string lingo)
		{
			// Picks are stored against the candidate, not against the summary record.
			SaveItems("SR", items, candidateSid, 0);
			return Items("SR", candidateSid, false, lingo, "Sid", "Description");
		}

		/// <summary>The responsibilities of the positions of the candidate's jobs (Sid, Description).</summary>
		public static ArrayList ListSummaryResponsibilities(int candidateSid, string lingo) { return Master("PositionResponsibilitiesMaster", "positionResponsibilitySid", "Description", lingo, "Sid", "Description", CandidatePositions(candidateSid)); }

		public static ArrayList RetrieveSummaryAchievements(int candidateSid, string lingo) { return Master("PositionAchievementsMaster", "positionAchievementSid", "Achievement", lingo, "Sid", "Achievement", CandidatePositions(candidateSid)); }

		public static ArrayList RetrieveCandidateAchievementsSummary(int candidateSid, string lingo) { return Items("SA", candidateSid, false, lingo, "achievementSid", "Achievement"); }

		public static ArrayList InsertCandidateAchievementsSummary(string items, int candidateSid, string lingo)
		{
			SaveItems("SA", items, candidateSid, 0);
			return RetrieveCandidateAchievementsSummary(candidateSid, lingo);
		}

		/// <summary>
		/// Passing null drops the position filter, so the list holds every active winning attribute
		/// and is the same for every candidate.
		/// </summary>
		public static ArrayList RetrieveSummaryWinningAttrib(int candidateSid, string lingo) { return Master("WinningAttributesMaster", "winningAttributeSid", "Description", lingo, "Sid", "description", null); }

		public static ArrayList RetrieveCandidateWinningAttributes(int candidateSid, string lingo) { return Items("SW", candidateSid, false, lingo, "WinningAttributesSid", "WinningAttributesSiddescription"); }

		public static ArrayList InsertCandidateWinningAttributesSummary(string items, int candidateSid, string lingo)
		{
			SaveItems("SW", items, candidateSid, 0);
			return RetrieveCandidateWinningAttributes(candidateSid, lingo);
		}
		#endregion

		#region Character attributes
		/// <summary>The displayed personality strengths (Sid, StrengthDesc, StrengthDescZh_Cn, subCatagorySid).</summary>
		public static DataSet ListPersonalityStrengths()
		{
			DataSet ds = new DataSet();
			// Missing Chinese text falls back to Strength under both Chinese column names, and a
			// missing subCategorySid reads as 0. Copy gives a table that belongs to no DataSet,
			// which DataSet.Tables.Add requires.
			ds.Tables.Add(DbAccess.Table("SELECT personalityStrengthSid AS Sid, Strength AS StrengthDesc, ISNULL(StrengthZhCn, Strength) AS StrengthDesc_Zh_Cn, ISNULL(StrengthZhCn, Strength) AS StrengthDescZh_Cn, ISNULL(subCategorySid, 0) AS subCatagorySid"
				+ " FROM PersonalityStrengthsMaster WHERE isActive = 1 AND isDisplayed = 1 ORDER BY personalityStrengthSid").Copy());
			return ds;
		}

		/// <summary>Replaces the candidate's ranked strengths by "sid#text***..." (in rank order) and returns them.</summary>
		public static ArrayList InsertCandidatePersonality(string ranked, string candidateSid, string lingo)
		{
			// Convert.ToInt32 turns a null string into 0 and throws FormatException on non-numeric
			// text, before anything is deleted.
			int sid = Convert.ToInt32(candidateSid), rank = 0;
			DbAccess.Execute("DELETE FROM CandidatePersonality WHERE candidateSid = @p0", sid);
			foreach (ParsedItem item in BrilaBexStringParser.ParseString(ranked, lingo))
				DbAccess.Execute("INSERT INTO CandidatePersonality (candidateSid, strengthSid, rank) VALUES (@p0, @p1, @p2)", sid, Convert.ToInt32(item.SelectedValue), ++rank);
			return RetrieveCandidatePersonality(sid, lingo);
		}

		/// <summary>The candidate's strengths in rank order (strengthSid, strengthName).</summary>
		public static ArrayList RetrieveCandidatePersonality(int candidateSid, string lingo)
		{
			// The inner join drops strengths that are missing from the master, and ordering by
			// rank gives back the saved order.
			return RowList("SELECT c.strengthSid, " + Name(lingo, "m.Strength") + " AS strengthName, c.rank FROM CandidatePersonality c JOIN PersonalityStrengthsMaster m ON m.personalityStrengthSid = c.strengthSid"
				+ " WHERE c.candidateSid = @p0 ORDER BY c.rank", candidateSid);
		}
		#endregion
	}
}
