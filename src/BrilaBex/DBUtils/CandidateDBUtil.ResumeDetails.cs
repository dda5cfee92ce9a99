/*
 * Reads and writes a candidate's personal details, job history and publishing choices as
 * parameterised SQL through DbAccess. UpdateRow and InsertRow write entity fields limited to the
 * column arrays PersonalColumns and ExperienceColumns. Most list setters share one pattern: delete
 * the candidate's or job's rows, insert one row per parsed item, then reread and return the stored
 * list. The caller therefore gets back what the database now holds. A job row owns rows in
 * OtherKeyRelationships, ProExpFunctionalSpeciality and CandidateResumeItem, and deleting a job
 * removes those first.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>The candidate's personal details and employment history.</summary>
	public partial class CandidateDBUtil
	{
		/// <summary>
		/// Copies the DefaultView of the query's table into an ArrayList, so each element is a
		/// DataRowView; an empty result gives an empty list.
		/// </summary>
		static ArrayList RowList(string sql, params object[] values) { return new ArrayList(DbAccess.Table(sql, values).DefaultView); }

		/// <summary>
		/// Null becomes an empty string and empty pieces are dropped, so "a******b" gives two
		/// entries and null or "" gives none.
		/// </summary>
		static string[] Split(string value, string separator) { return (value ?? "").Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries); }

		#region Personal details
		/// <summary>
		/// The column list for personal details; inserts and updates both use it, because
		/// InsertCandidate goes through UpdateCandidate.
		/// </summary>
		static readonly string[] PersonalColumns = { "firstName", "lastName", "middleName", "firstNameZhCn", "lastNameZhCn", "homeAddrLine1", "homeAddrLine2", "homeAddrLine1ZhCn", "homeAddrLine2ZhCn",
			"city", "cityZhCn", "zipCode", "homeCountrySid", "homeProvinceSid", "emailAddress", "birthDay", "birthMonth", "birthYear", "birthCountry", "birthProvince", "ethnicitySid", "ethnicityDescription",
			"nationality", "citizenship", "phone1TypeId", "phone1CountryCode", "phone1AreaCode", "phone1Phone", "phone1Ext", "phone2TypeId", "phone2CountryCode", "phone2AreaCode", "phone2Phone", "phone2Ext",
			"phone3TypeId", "phone3CountryCode", "phone3AreaCode", "phone3Phone", "phone3Ext", "phone4TypeId", "phone4CountryCode", "phone4AreaCode", "phone4Phone", "phone4Ext" };

		/// <summary>The candidate as the personal-information pages edit it; null when there is none.</summary>
		public static Candidate RetrieveCandidate(int candidateSid, string lingo) { return RetrieveCandidateFull(candidateSid, lingo); }

		/// <summary>Stores the personal information of the candidate whose Sid it carries (the account row exists from registration).</summary>
		public static Candidate InsertCandidate(Candidate candidate, string lingo)
		{
			// Inserting is an update here, so the Candidate row must already exist under the
			// entity's Sid for these values to land.
			UpdateCandidate(candidate, lingo);
			return candidate;
		}

		public static void UpdateCandidate(Candidate candidate, string lingo) { UpdateRow("Candidate", "candidateSid", candidate, PersonalColumns); }

		/// <summary>True when no other candidate uses the e-mail address.</summary>
		public bool CheckCandidateEmailAddress(int candidateSid, string email)
		{
			// Only rows of other candidates are counted, so the candidate's own stored address is
			// no clash; a count of 0 means the address is free.
			return Convert.ToInt32(DbAccess.Scalar("SELECT COUNT(*) FROM Candidate WHERE emailAddress = @p0 AND candidateSid <> @p1", email, candidateSid)) == 0;
		}

		public static void InsertCandidateJobFunction(int candidateSid, int jobFunctionSid, int industrySid)
		{
			// Updates first and inserts only when Execute reports zero rows changed, so repeated
			// saves keep rewriting one row for the candidate instead of adding rows.
			if (DbAccess.Execute("UPDATE CandidateJobFunction SET jobFunctionSid = @p1, industrySid = @p2 WHERE candidateSid = @p0", candidateSid, jobFunctionSid, industrySid) == 0)
				DbAccess.Execute("INSERT INTO CandidateJobFunction (candidateSid, jobFunctionSid, industrySid) VALUES (@p0, @p1, @p2)", candidateSid, jobFunctionSid, industrySid);
		}

		/// <summary>{industry, job function} of the candidate; zeros when not chosen.</summary>
		public static int[] RetrieveCandidateIndustry(int candidateSid)
		{
			DataTable t = DbAccess.Table("SELECT ISNULL(industrySid, 0) AS i, ISNULL(jobFunctionSid, 0) AS f FROM CandidateJobFunction WHERE candidateSid = @p0", candidateSid);
			// ISNULL maps missing choices to 0, and with no row the default new int[2] is {0, 0];
			// with several rows only the first is read. Index 0 is the industry and index 1 the
			// job function.
			return t.Rows.Count == 0 ? new int[2] : new[] { Convert.ToInt32(t.Rows[0]["i"]), Convert.ToInt32(t.Rows[0]["f"]) };
		}

		/// <summary>"jobFunction***industry" of the candidate.</summary>
		public static string GetCandidateJobFunctionAndIndustry(int candidateSid)
		{
			int[] v = RetrieveCandidateIndustry(candidateSid);
			// The order is swapped against RetrieveCandidateIndustry: industry 4 and job function
			// 17 give "17***4", and no stored row gives "0***0".
			return v[1] + "***" + v[0];
		}

		/// <summary>Replaces the candidate's dialects by those of "dialect***dialect***..." and returns them.</summary>
		public static ArrayList InsertCandidateDialects(string dialects, int candidateSid, string lingo)
		{
			// Deleting before inserting replaces the whole set, so an empty or null string clears
			// every dialect.
			DbAccess.Execute("DELETE FROM CandidateDialects WHERE candidateSid = @p0", candidateSid);
			foreach (string d in Split(dialects, "***"))
				DbAccess.Execute("INSERT INTO CandidateDialects (candidateSid, dialect) VALUES (@p0, @p1)", candidateSid, d);
			return RetrieveCandidateDialects(candidateSid, lingo);
		}

		public static ArrayList RetrieveCandidateDialects(int candidateSid, string lingo)
		{
			// Each DataRowView has the columns Sid and dialect, ordered by candidateDialectSid.
			return RowList("SELECT candidateDialectSid AS Sid, dialect FROM CandidateDialects WHERE candidateSid = @p0 ORDER BY candidateDialectSid", candidateSid);
		}

		/// <summary>Replaces the places (cities of GetCityList) the candidate wishes to work in by those of "sid#name***..." and returns them.</summary>
		public static ArrayList InsertAspirationGeoMarket(string markets, int candidateSid, string lingo)
		{
			DbAccess.Execute("DELETE FROM CandidateAspirationGeoMarket WHERE candidateSid = @p0", candidateSid);
			// SelectedValue is stored as an int in provinceSid, although
			// RetrieveAspirationGeoMarket joins it to CityMaster.citySid, and SelectedText goes
			// into geoName. Convert.ToInt32 throws FormatException on a non-numeric value, after
			// the delete above has already run.
			foreach (ParsedItem item in BrilaBexStringParser.ParseString(markets, lingo))
				DbAccess.Execute("INSERT INTO CandidateAspirationGeoMarket (candidateSid, provinceSid, geoName) VALUES (@p0, @p1, @p2)", candidateSid, Convert.ToInt32(item.SelectedValue), item.SelectedText);
			return RetrieveAspirationGeoMarket(candidateSid, lingo);
		}

		/// <summary>The wished-for places (geoName, provinceSid holding the citySid), named in the page's language.</summary>
		public static ArrayList RetrieveAspirationGeoMarket(int candidateSid, string lingo)
		{
			// The LEFT JOIN keeps places with no CityMaster match. ISNULL then falls back to the
			// geoName stored at save time whenever the city name from Name is null.
			return RowList("SELECT ISNULL(" + Name(lingo, "c.cityName") + ", g.geoName) AS geoName, g.provinceSid FROM CandidateAspirationGeoMarket g"
				+ " LEFT JOIN CityMaster c ON c.citySid = g.provinceSid WHERE g.candidateSid = @p0 ORDER BY g.candidateAspirationGeoMarketSid", candidateSid);
		}
		#endregion

		#region Employment history
		/// <summary>
		/// InsertCandidateProExperience and UpdateCandidateProExperience share this array, so both
		/// write the same column set for a job.
		/// </summary>
		static readonly string[] ExperienceColumns = { "candidateSid", "positionName", "positionSid", "JobMatrixSID", "Current", "fromMonth", "fromYear", "toMonth", "toYear", "hideCompanyName",
			"hiringDeptName", "hiringDeptCity", "hiringCountrySid", "hiringProvinceSid", "hiringDeptCounrty", "hiringDeptProvince", "parentCompanyName", "parentCompanyCity", "parentCoCountrySid",
			"parentCoProvinceSid", "parentCompanyCountry", "parentCompanyProvince", "directSupervisor", "otherdirectSupervisor", "firstLineReports", "firstLineReport2", "firstLineReport3",
			"firstLineReport4", "firstLineReport5", "firstLineReport6", "firstLineReport7", "firstLineReport8", "firstLineReport9", "firstLineReport10", "totalNumberOfReports", "reasonForLeaving" };

		/// <summary>The candidate's jobs, oldest entry first.</summary>
		public static ArrayList RetrieveCandidateProExperience(int candidateSid, string lingo)
		{
			// Rows are ordered by candidateProExperienceSid, not by the fromYear and fromMonth
			// values.
			return DbAccess.List<CandidateProExperience>("SELECT * FROM CandidateProExperience WHERE candidateSid = @p0 ORDER BY candidateProExperienceSid", candidateSid);
		}

		/// <summary>The candidate's jobs with their chosen responsibilities, achievements and winning attributes.</summary>
		public static ArrayList RetrieveCandidateProExperienceFull(int candidateSid, string lingo)
		{
			ArrayList list = RetrieveCandidateProExperience(candidateSid, lingo);
			// Each job costs three further queries, one per item kind, and they fill the entity
			// objects in place before the list is returned.
			foreach (CandidateProExperience e in list)
			{
				e.responsibilities = RetrieveCanProExpResponsibilities(e.Sid, lingo);
				e.achievements = RetrieveCanProExpAchievements(e.Sid, lingo);
				e.winningAttributes = RetrieveCandidateWinningAttributesForCanExp(e.Sid, lingo);
			}
			return list;
		}

		public static CandidateProExperience RetrieveCandidateProExperienceByPK(int experienceSid, string lingo)
		{
			ArrayList list = DbAccess.List<CandidateProExperience>("SELECT * FROM CandidateProExperience WHERE candidateProExperienceSid = @p0", experienceSid);
			// Returns null when no job has that key.
			return list.Count > 0 ? (CandidateProExperience)list[0] : null;
		}

		public static CandidateProExperience InsertCandidateProExperience(CandidateProExperience e)
		{
			// The entity passed in is returned as is, after InsertRow has written the
			// ExperienceColumns fields.
			InsertRow("CandidateProExperience", e, ExperienceColumns);
			return e;
		}

		public static void UpdateCandidateProExperience(CandidateProExperience e, string lingo) { UpdateRow("CandidateProExperience", "candidateProExperienceSid", e, ExperienceColumns); }

		/// <summary>Deletes the job with its key relationships, specialities and chosen items.</summary>
		public static void DeleteCandidateProExperience(int experienceSid)
		{
			// The child rows go first and the job row last, so no relationship, speciality or
			// chosen item is left referring to a deleted job.
			DbAccess.Execute("DELETE FROM OtherKeyRelationships WHERE CandidateProExpSid = @p0", experienceSid);
			DbAccess.Execute("DELETE FROM ProExpFunctionalSpeciality WHERE candidateProExpSid = @p0", experienceSid);
			DbAccess.Execute("DELETE FROM CandidateResumeItem WHERE candidateProExpSid = @p0", experienceSid);
			DbAccess.Execute("DELETE FROM CandidateProExperience WHERE candidateProExperienceSid = @p0", experienceSid);
		}

		public static ArrayList RetrieveOtherKeyRelationships(int experienceSid)
		{
			return DbAccess.List<OtherKeyRelationships>("SELECT * FROM OtherKeyRelationships WHERE CandidateProExpSid = @p0 ORDER BY otherKeyRelationshipsSid", experienceSid);
		}

		/// <summary>An empty KeyRelationships clears the job's key relationships; any other adds one.</summary>
		public static void UpdateCandidateOtherKeyRelations(OtherKeyRelationships k)
		{
			// Null or "" deletes every key relationship of the job. Any other text adds a row
			// beside the existing ones, so repeated saves accumulate.
			if (string.IsNullOrEmpty(k.KeyRelationships))
				DbAccess.Execute("DELETE FROM OtherKeyRelationships WHERE CandidateProExpSid = @p0", k.CandidateProExpSid);
			else
				InsertRow("OtherKeyRelationships", k, "CandidateProExpSid", "KeyRelationships");
		}

		/// <summary>Master position names containing the typed title (Sid, Description).</summary>
		public static ArrayList RetrieveCandidatePositionName(string title, string lingo)
		{
			// The title is trimmed and wrapped in %, so " Sales " searches "%Sales%" in both the
			// English and ZhCn names. Null or blank text becomes "%%", which matches every row
			// with a non-null name.
			return DbAccess.List<CandidatePositionName>("SELECT positionNameSid AS Sid, " + Name(lingo, "positionName") + " AS Description FROM PositionNameMaster WHERE positionName LIKE @p0 OR positionNameZhCn LIKE @p0 ORDER BY positionName",
				"%" + (title ?? "").Trim() + "%");
		}

		public static ArrayList retrieveProExpFunctionalSpeciality(int experienceSid)
		{
			return DbAccess.List<ProExpFunctionalSpeciality>("SELECT * FROM ProExpFunctionalSpeciality WHERE candidateProExpSid = @p0 ORDER BY proExpFunctionalSpecialitySid", experienceSid);
		}

		/// <summary>Replaces the job's functional specialities (position names) by the list's.</summary>
		public static void InsertProExpFuncsSpecealites(ArrayList specialities, int experienceSid, string lingo)
		{
			DbAccess.Execute("DELETE FROM ProExpFunctionalSpeciality WHERE candidateProExpSid = @p0", experienceSid);
			// A null list only clears. SCOPE_IDENTITY returns each new row's key, and it is
			// written back into the Sid of the object passed in.
			foreach (ProExpFunctionalSpeciality s in specialities ?? new ArrayList())
				s.Sid = Convert.ToInt32(DbAccess.Scalar("INSERT INTO ProExpFunctionalSpeciality (candidateProExpSid, PositionNameSid, isNoneOfTheAbove) VALUES (@p0, @p1, @p2); SELECT SCOPE_IDENTITY()",
					experienceSid, s.PositionNameSid, s.isNoneOfTheAbove));
		}
		#endregion

		#region Publishing
		/// <summary>
		/// The employers the candidate hides the resume from: read (the list, in order), deleteAll (clears
		/// them) or insert (adds companyName); returns the list after the operation.
		/// </summary>
		public static ArrayList HideCompany(int sid, string companyName, int candidateSid, bool read, bool deleteAll, bool insert)
		{
			// The steps run in order: deleteAll, then insert, then the list is read whatever the
			// flags are. Setting both flags replaces the list with companyName alone.
			if (deleteAll) DbAccess.Execute("DELETE FROM CandidateHiddenCompany WHERE candidateSid = @p0", candidateSid);
			if (insert) DbAccess.Execute("INSERT INTO CandidateHiddenCompany (candidateSid, companyName) VALUES (@p0, @p1)", candidateSid, companyName);
			return DbAccess.List<HideCompanyEntity>("SELECT candidateHiddenCompanySid AS Sid, companyName FROM CandidateHiddenCompany WHERE candidateSid = @p0 ORDER BY candidateHiddenCompanySid", candidateSid);
		}

		/// <summary>Deletes the jobs (with their items) read from the candidate's uploaded resume.</summary>
		public static void DeletedConvertedItems(int candidateSid)
		{
			// Removes every job of the candidate together with its child rows. The list is read in
			// full before the first delete, so the deletes do not disturb the loop.
			foreach (CandidateProExperience e in RetrieveCandidateProExperience(candidateSid, null))
				DeleteCandidateProExperience(e.Sid);
		}
		#endregion

		#region Rewards of builder steps
		/// <summary>The points of the resume-builder step under the reward program (none stored: empty).</summary>
		public static ArrayList GetAdvancedResumeStep_SingleReward(int candidateSid, string step, string rtpKeyword)
		{
			// Returns one row per matching ResumeStepReward. AdvancedResumeStepRewards holds this
			// step's points, and CandidateRewards sums the keyword's points over the candidate's
			// AdvancedResumeStep rows, or 0. For example, a step worth 10 with completed steps
			// worth 5 and 20 gives {10, 25}; an unknown step gives an empty list.
			return DbAccess.List<ResumeRewards>("SELECT points AS AdvancedResumeStepRewards, ISNULL((SELECT SUM(r.points) FROM AdvancedResumeStep s JOIN ResumeStepReward r ON r.stepTitle = s.stepTitle AND r.rtpKeyword = @p2 WHERE s.candidateSid = @p0), 0) AS CandidateRewards"
				+ " FROM ResumeStepReward WHERE stepTitle = @p1 AND rtpKeyword = @p2", candidateSid, step, rtpKeyword);
		}
		#endregion
	}
}
