/*
 * Reads and writes the filter rows that say which of a position's attributes a candidate must
 * match: winning attributes with required years, three language and dialect slots, qualification
 * rows (degree, preferred major, certificate), geographic coverage and salary range. The @pN
 * placeholders follow the argument order, so @p2 below is yearsOfExperience. CompanyDBUtil saves
 * one PositionFilters row and then replaces its qualification rows. RetrieveKeySelectionCriteria
 * turns the stored flags into readable KeyCriteriaItems by reading the position's location,
 * qualifications, languages and benefits.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Entity.Common;

namespace BrilaBex.DBUtils
{
	/// <summary>The key selection filters of a position: which of its attributes a candidate must match.</summary>
	public partial class PositionFiltersDBUtil
	{
		/// <summary>The winning attributes picked as filters (WinningAttributesSid, YearsOfExperience, Description).</summary>
		public static ArrayList RetrievePositionWinningAttributesFilters(int positionSid, string lingo)
		{
			// The LEFT JOIN keeps a filter whose attribute has no PositionWinningAttributes row,
			// and its Description is then null. lingo is not used. Rows come back ordered by
			// filter sid.
			return DbAccess.List<PositionWinningAttributesFiltersEntity>(@"SELECT f.positionWinningAttributesFiltersSid AS Sid, f.WinningAttributesSid, f.YearsOfExperience, w.WinningAttributesSidDescription AS Description
				FROM PositionWinningAttributesFilters f LEFT JOIN PositionWinningAttributes w ON w.JobPositionSid = f.JobPositionSid AND w.WinningAttributesSid = f.WinningAttributesSid
				WHERE f.JobPositionSid = @p0 ORDER BY f.positionWinningAttributesFiltersSid", positionSid);
		}

		/// <summary>Sets the years of experience asked for a winning attribute filter.</summary>
		public static void UpdateWinningAttributesFilters(int positionSid, int winningAttributesSid, int yearsOfExperience)
		{
			// Updates every filter row for this position and attribute pair. A pair with no row
			// updates nothing and raises no error.
			DbAccess.Execute("UPDATE PositionWinningAttributesFilters SET YearsOfExperience = @p2 WHERE JobPositionSid = @p0 AND WinningAttributesSid = @p1", positionSid, winningAttributesSid, yearsOfExperience);
		}

		/// <summary>Adds the winning attributes of the first comma list as filters and removes those of the second.</summary>
		public static void InsertWinningAttributesFilters(int positionSid, string insertSids, string deleteSids)
		{
			// Deletes run before inserts, so an sid in both lists ends up present with
			// YearsOfExperience reset to 0. Example: insertSids "3,5" and deleteSids "5" remove 5,
			// then add 3 and 5 if they are absent. A null list counts as no sids, and blank
			// entries between commas are skipped. A non-numeric entry makes Convert.ToInt32 throw,
			// possibly after earlier deletes have already run.
			foreach (string sid in (deleteSids ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				DbAccess.Execute("DELETE FROM PositionWinningAttributesFilters WHERE JobPositionSid = @p0 AND WinningAttributesSid = @p1", positionSid, Convert.ToInt32(sid));
			// The count check keeps one row per position and attribute. A new filter starts at 0
			// years until UpdateWinningAttributesFilters sets a value.
			foreach (string sid in (insertSids ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				if (Convert.ToInt32(DbAccess.Scalar("SELECT COUNT(*) FROM PositionWinningAttributesFilters WHERE JobPositionSid = @p0 AND WinningAttributesSid = @p1", positionSid, Convert.ToInt32(sid))) == 0)
					DbAccess.Execute("INSERT INTO PositionWinningAttributesFilters (JobPositionSid, WinningAttributesSid, YearsOfExperience) VALUES (@p0, @p1, 0)", positionSid, Convert.ToInt32(sid));
		}

		/// <summary>Which of the position's three languages are filters.</summary>
		public static ArrayList SelectPositionFiltersLanguageAndDialectInfo(int positionSid, string lingo)
		{
			return DbAccess.List<PositionFiltersBizEntity>("SELECT positionFiltersSid AS Sid, IsLanguageSid0, IsLanguageSid1, IsLanguageSid2 FROM PositionFilters WHERE JobPositionSid = @p0", positionSid);
		}

		/// <summary>
		/// Keyed by the filter row's own sid, not the position sid. Slot i matches the i-th
		/// language that RetrieveKeySelectionCriteria reads for the position.
		/// </summary>
		public static void UpdatePositionFiltersIsLanguageInfo(int filtersSid, bool language0, bool language1, bool language2)
		{
			DbAccess.Execute("UPDATE PositionFilters SET IsLanguageSid0 = @p1, IsLanguageSid1 = @p2, IsLanguageSid2 = @p3 WHERE positionFiltersSid = @p0", filtersSid, language0, language1, language2);
		}

		public static void UpdatePositionFiltersDialectInfo(int filtersSid, bool dialect0, bool dialect1, bool dialect2, int dialect0Id, int dialect1Id, int dialect2Id)
		{
			DbAccess.Execute("UPDATE PositionFilters SET IsDialectSid0 = @p1, IsDialectSid1 = @p2, IsDialectSid2 = @p3, DialectSid0Id = @p4, DialectSid1Id = @p5, DialectSid2Id = @p6 WHERE positionFiltersSid = @p0",
				filtersSid, dialect0, dialect1, dialect2, dialect0Id, dialect1Id, dialect2Id);
		}
	}

	/// <summary>The qualification filters (degree, preferred major, certificate) of a position's filters.</summary>
	public partial class PositionQualificationFiltersDBUtil
	{
		/// <summary>
		/// sid is the qualification row's own sid. SaveQualificationFilters deletes and re-inserts
		/// these rows with new sids, so an sid read before a save of the position's filters no
		/// longer matches any row.
		/// </summary>
		public static void UpdatePositionQualificationFiltersPrefMajorInfo(int sid, bool isPrefMajor, string prefMajor)
		{
			DbAccess.Execute("UPDATE PositionQualificationFilters SET IsPrefMajor = @p1, PrefMajor = @p2 WHERE positionQualificationFiltersSid = @p0", sid, isPrefMajor, prefMajor);
		}

		public static ArrayList SelectPositionQualificationFiltersPrefMajorInfo(int sid)
		{
			return DbAccess.List<PositionQualificationFiltersBizEntity>("SELECT positionQualificationFiltersSid AS Sid, IsPrefMajor, PrefMajor FROM PositionQualificationFilters WHERE positionQualificationFiltersSid = @p0", sid);
		}
	}

	public partial class CompanyDBUtil
	{
		/// <summary>
		/// Every PositionFilters property name except Sid, passed as the column list to
		/// InsertEntity and UpdateEntity. A property added to PositionFilters is therefore written
		/// as a column too.
		/// </summary>
		static readonly string[] FilterColumns = typeof(PositionFilters).GetProperties().Select(p => p.Name).Where(n => n != "Sid").ToArray();
		static readonly string[] QualificationFilterColumns = { "PositionFiltersSid", "DegreeSid", "IsDegree", "IsPrefMajor", "IsProfCert", "PrefMajor", "ProfCertId" };

		/// <summary>The position's filters (empty when none are set).</summary>
		public static ArrayList RetrievePositionFilters(int positionSid, string lingo)
		{
			return DbAccess.List<PositionFilters>("SELECT * FROM PositionFilters WHERE JobPositionSid = @p0", positionSid);
		}

		public static ArrayList RetrievePositionQualificationFilters(int positionFiltersSid)
		{
			return DbAccess.List<PositionQualificationFilters>("SELECT * FROM PositionQualificationFilters WHERE PositionFiltersSid = @p0 ORDER BY positionQualificationFiltersSid", positionFiltersSid);
		}

		/// <summary>
		/// Replaces the rows rather than merging them. It deletes every qualification row of the
		/// filters, then inserts one row per item and writes the new identity back into q.Sid
		/// through SCOPE_IDENTITY. A null list leaves the filters with no qualification rows. An
		/// item that is not a PositionQualificationFilters throws on the cast, after the delete has
		/// already run.
		/// </summary>
		static void SaveQualificationFilters(int filtersSid, ArrayList qualificationFilters)
		{
			DbAccess.Execute("DELETE FROM PositionQualificationFilters WHERE PositionFiltersSid = @p0", filtersSid);
			foreach (PositionQualificationFilters q in qualificationFilters ?? new ArrayList())
				q.Sid = Convert.ToInt32(DbAccess.Scalar("INSERT INTO PositionQualificationFilters (" + string.Join(", ", QualificationFilterColumns) + ") VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6); SELECT SCOPE_IDENTITY()",
					filtersSid, q.DegreeSid, q.IsDegree, q.IsPrefMajor, q.IsProfCert, q.PrefMajor, q.ProfCertId));
		}

		/// <summary>
		/// The qualification rows are keyed by filters.Sid as it stands after InsertEntity returns,
		/// so the order of these two calls matters.
		/// </summary>
		public static PositionFilters InsertPositionFilters(PositionFilters filters, ArrayList qualificationFilters)
		{
			InsertEntity("PositionFilters", filters, FilterColumns);
			SaveQualificationFilters(filters.Sid, qualificationFilters);
			return filters;
		}

		public static PositionFilters UpdatePositionFilters(PositionFilters filters, ArrayList qualificationFilters)
		{
			UpdateEntity("PositionFilters", "positionFiltersSid", filters, FilterColumns);
			SaveQualificationFilters(filters.Sid, qualificationFilters);
			return filters;
		}

		/// <summary>The key selection criteria of the position (one item; null when it has no filters); candidateSid is not used.</summary>
		public static ArrayList RetrieveAllKeyCriteriaItems(int candidateSid, int positionSid, string lingo)
		{
			// When the position has no filters row, the criteria keep their initial Sid and the
			// check yields null, not an empty list.
			KeyCriteriaItems k = RetrieveKeySelectionCriteria(positionSid, lingo);
			return k.Sid > 0 ? new ArrayList { k } : null;
		}

		/// <summary>The chosen key selection criteria in words; "" for a criterion not chosen.</summary>
		public static KeyCriteriaItems RetrieveKeySelectionCriteria(int positionSid, string lingo)
		{
			// Every text starts as "" so a criterion that is not chosen reads as empty text, not
			// null.
			KeyCriteriaItems k = new KeyCriteriaItems { CityName = "", Degree = "", ProfessionalCertifications = "", PrefMajor = "", Language0 = "", Language1 = "", Language2 = "", SalaryRange = "" };
			ArrayList filters = RetrievePositionFilters(positionSid, lingo);
			if (filters.Count == 0) return k;
			PositionFilters f = (PositionFilters)filters[0];
			k.Sid = f.Sid;
			if (f.IsGeographicalCoverage1)
			{
				LocationEntity l = RetrievePositionLocation(positionSid, lingo);
				if (l != null) { k.CityName = l.CityName; k.GeographicalCoverageId1 = l.CitySid; k.IsGeographicalCoverage1 = true; }
			}
			// Only the first filters row is used. For each qualification row, the position's
			// qualifications are read again, and only the first one is used. Degree and
			// certificate come from that record, while PrefMajor comes from the filter row itself.
			// With several rows, later rows overwrite the texts, and a flag once set stays true.
			foreach (PositionQualificationFilters q in RetrievePositionQualificationFilters(f.Sid))
			{
				ArrayList quals = retrievePositionQualifications(positionSid, lingo);
				PositionQualifications pq = quals == null ? null : (PositionQualifications)quals[0];
				if (q.IsDegree && pq != null) { k.IsDegree = true; k.DegreeSid = pq.DegreeSid; k.Degree = pq.DegreeName ?? ""; }
				if (q.IsProfCert && pq != null) { k.IsProfCert = true; k.ProfCertId = pq.ProfCertSid; k.ProfessionalCertifications = pq.ProfessionalCertificate ?? ""; }
				if (q.IsPrefMajor) { k.IsPrefMajor = true; k.PrefMajor = q.PrefMajor ?? ""; }
			}
			int companySid = Convert.ToInt32(DbAccess.Scalar("SELECT CompanySid FROM Position WHERE positionSid = @p0", positionSid));
			ArrayList languages = GeneralDBUtil.Language(0, 0, companySid, positionSid, 0, 0, true, false, false, 0, lingo) ?? new ArrayList();
			// The flags index the position's languages by order. Example: flags true, false, true
			// with only two languages returned sets Language0 only, because slot 2 is beyond the
			// list.
			bool[] chosen = { f.IsLanguageSid0, f.IsLanguageSid1, f.IsLanguageSid2 };
			for (int i = 0; i < 3 && i < languages.Count; i++)
				if (chosen[i])
				{
					LanguageEntity l = (LanguageEntity)languages[i];
					if (i == 0) { k.IsLanguageSid0 = true; k.LanguageSid0 = l.LanguageDialectSid; k.Language0 = l.Language; }
					if (i == 1) { k.IsLanguageSid1 = true; k.LanguageSid1 = l.LanguageDialectSid; k.Language1 = l.Language; }
					if (i == 2) { k.IsLanguageSid2 = true; k.LanguageSid2 = l.LanguageDialectSid; k.Language2 = l.Language; }
				}
			if (f.IsSalaryRange)
			{
				ArrayList benefits = retrievePositionBenefits(positionSid, lingo);
				// The salary text is usEquivalent of the first benefits row, formatted in the
				// current culture.
				if (benefits != null) { k.IsSalaryRange = true; k.SalaryRange = Convert.ToString(((PositionBenefits)benefits[0]).usEquivalent, System.Globalization.CultureInfo.CurrentCulture); }
			}
			return k;
		}
	}

	public partial class GeneralDBUtil
	{
		/// <summary>Sets the three languages (dialect sids) of the position's filters.</summary>
		public static void UpdatePositionFilterLanguage(int filtersSid, int language0, int language1, int language2)
		{
			DbAccess.Execute("UPDATE PositionFilters SET LanguageSid0Id = @p1, LanguageSid1Id = @p2, LanguageSid2Id = @p3 WHERE positionFiltersSid = @p0", filtersSid, language0, language1, language2);
		}

		/// <summary>Reads the three languages (dialect sids) of the position's filters; 0 where none is set.</summary>
		public static void GetPositionFilterLanguage(int filtersSid, ref int language0, ref int language1, ref int language2)
		{
			DataTable table = DbAccess.Table("SELECT ISNULL(LanguageSid0Id, 0) AS l0, ISNULL(LanguageSid1Id, 0) AS l1, ISNULL(LanguageSid2Id, 0) AS l2 FROM PositionFilters WHERE positionFiltersSid = @p0", filtersSid);
			// ISNULL turns an unset id into 0. When no row matches, the ref arguments keep the
			// caller's values.
			if (table.Rows.Count == 0) return;
			language0 = Convert.ToInt32(table.Rows[0]["l0"]); language1 = Convert.ToInt32(table.Rows[0]["l1"]); language2 = Convert.ToInt32(table.Rows[0]["l2"]);
		}
	}
}
