using System;
using System.Collections;
using System.Data;
using Brilabex.Admin.Biz.Entity.Common;

namespace BrilaBex.DBUtils
{
	/// <summary>The job matrix lists (industry, business function, level, management function) and locations.</summary>
	public partial class GeneralDBUtil
	{
		static string Text(string lingo) { return lingo != null && lingo.ToLower() == "zh-cn" ? "ISNULL(descriptionZhCn, description)" : "description"; }
		static ArrayList Rows(string sql, params object[] values) { return new ArrayList(DbAccess.Table(sql, values).DefaultView); }

		/// <summary>Industries (industrySid, description) by the page's language.</summary>
		public static ArrayList RetrieveIndustryList(string lingo) { return Rows("SELECT industrySid, industrySid AS Sid, " + Text(lingo) + " AS description FROM IndustryMaster ORDER BY industrySid"); }
		public static ArrayList RetrieveBusinessFunctionList(string lingo) { return Rows("SELECT businessFunctionSid AS Sid, " + Text(lingo) + " AS description FROM BusinessFunctionMaster ORDER BY businessFunctionSid"); }
		public static ArrayList RetrieveLevelList(string lingo) { return Rows("SELECT levelSid AS Sid, " + Text(lingo) + " AS description FROM LevelMaster ORDER BY levelSid"); }
		public static ArrayList RetrieveManagementFunctionList(string lingo) { return Rows("SELECT managementFunctionSid AS Sid, " + Text(lingo) + " AS description FROM ManagementFunctionMaster ORDER BY managementFunctionSid"); }

		/// <summary>Countries (ID1, Display); the first row is a placeholder that the caller drops.</summary>
		public static DataSet GetCountryList(string lingo)
		{
			string name = lingo != null && lingo.ToLower() == "zh-cn" ? "ISNULL(countryNameZhCn, countryName)" : "countryName";
			DataSet ds = new DataSet();
			ds.Tables.Add(DbAccess.Table("SELECT 0 AS ID1, '' AS Display, 0 AS o UNION ALL SELECT countrySid, " + name + ", 1 FROM CountryMaster ORDER BY o, ID1").Copy());
			return ds;
		}

		/// <summary>Cities of a country (Sid, CityName).</summary>
		public static DataSet GetCityList(int countrySid, string lingo)
		{
			string name = lingo != null && lingo.ToLower() == "zh-cn" ? "ISNULL(cityNameZhCn, cityName)" : "cityName";
			DataSet ds = new DataSet();
			ds.Tables.Add(DbAccess.Table("SELECT citySid AS Sid, " + name + " AS CityName FROM CityMaster WHERE countrySid = @p0 ORDER BY citySid", countrySid).Copy());
			return ds;
		}

		/// <summary>Sets jobMatrix.Sid to the matrix row of its four choices, adding the row when new; 0 when a choice is missing.</summary>
		public static void GetJobMatrixSid(JobMatrix jobMatrix)
		{
			object[] v = { jobMatrix.IndustrySid, jobMatrix.BusinessFunctionSid, jobMatrix.LevelSid, jobMatrix.ManagementFunctionSid };
			if (jobMatrix.IndustrySid <= 0 || jobMatrix.BusinessFunctionSid <= 0 || jobMatrix.LevelSid <= 0 || jobMatrix.ManagementFunctionSid <= 0) { jobMatrix.Sid = 0; return; }
			object sid = DbAccess.Scalar("SELECT jobMatrixSid FROM JobMatrix WHERE IndustrySid = @p0 AND BusinessFunctionSid = @p1 AND LevelSid = @p2 AND ManagementFunctionSid = @p3", v);
			jobMatrix.Sid = sid != null && sid != DBNull.Value ? Convert.ToInt32(sid)
				: Convert.ToInt32(DbAccess.Scalar("INSERT INTO JobMatrix (IndustrySid, BusinessFunctionSid, LevelSid, ManagementFunctionSid) VALUES (@p0, @p1, @p2, @p3); SELECT SCOPE_IDENTITY()", v));
		}
		/// <summary>The language choices (languageDialectSid, description); the first row (0) is the empty choice.</summary>
		public static ArrayList RetrieveLanguageDialectMaster(string lingo)
		{
			return Rows("SELECT 0 AS languageDialectSid, '' AS description, 0 AS o UNION ALL SELECT languageDialectSid, " + Text(lingo) + ", 1 FROM LanguageDialectMaster ORDER BY o, languageDialectSid");
		}

		/// <summary>
		/// The languages (slots 0-2) of a candidate or of a company's position: retrieve (all slots, null when none),
		/// save (slot's language and competencies) or delete (slot). Returns the rows after the change.
		/// </summary>
		public static ArrayList Language(int slot, int candidateSid, int companySid, int positionSid, int written, int spoken, bool retrieve, bool save, bool delete, int dialectSid, string lingo)
		{
			const string owner = "CandidateSid = @p0 AND CompanySid = @p1 AND JobPositionSid = @p2";
			if (delete || save) DbAccess.Execute("DELETE FROM LanguageProficiency WHERE " + owner + " AND PlaceInList = @p3", candidateSid, companySid, positionSid, slot);
			if (save)
				DbAccess.Execute("INSERT INTO LanguageProficiency (CandidateSid, CompanySid, JobPositionSid, PlaceInList, LanguageDialectSid, WrittenCompetencySid, SpokenCompetencySid) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
					candidateSid, companySid, positionSid, slot, dialectSid, written, spoken);
			ArrayList list = new ArrayList();
			foreach (DataRow r in DbAccess.Table("SELECT l.*, " + Text(lingo).Replace("description", "d.description") + " AS Language FROM LanguageProficiency l LEFT JOIN LanguageDialectMaster d ON d.languageDialectSid = l.LanguageDialectSid WHERE "
				+ owner.Replace("CandidateSid", "l.CandidateSid").Replace("CompanySid", "l.CompanySid").Replace("JobPositionSid", "l.JobPositionSid") + " ORDER BY l.PlaceInList", candidateSid, companySid, positionSid).Rows)
				list.Add(new LanguageEntity { Sid = Convert.ToInt32(r["languageProficiencySid"]), LanguageDialectSid = Convert.ToInt32(r["LanguageDialectSid"]), Language = Convert.ToString(r["Language"]),
					WrittenCompetencySid = Convert.ToInt32(r["WrittenCompetencySid"]), SpokenCompetencySid = Convert.ToInt32(r["SpokenCompetencySid"]) });
			return list.Count > 0 ? list : null;
		}

		/// <summary>The candidate's languages as key-criteria rows (same store as Language, supervisor 0).</summary>
		public static ArrayList LanguageRelatedCriteria(int slot, int candidateSid, int companySid, int positionSid, int write, int make, int directSupervisorSid, bool retrieve, bool save, bool delete, int languageSid, string lingo)
		{
			ArrayList rows = Language(slot, candidateSid, companySid, positionSid, write, make, retrieve, save, delete, languageSid, lingo), list = new ArrayList();
			if (rows == null) return null;
			int place = 0;
			foreach (LanguageEntity l in rows)
				list.Add(new LanguageRelatedCriteriaEntity { Sid = l.Sid, PlaceInList = place++, Language = l.Language, LanguageSid = l.LanguageDialectSid, WriteReportSid = l.WrittenCompetencySid, MakePresentationSid = l.SpokenCompetencySid });
			return list;
		}

		/// <summary>The generic position names (Sid, Description).</summary>
		public static ArrayList RetrieveGenericPositionNames()
		{
			ArrayList list = new ArrayList();
			foreach (DataRow r in DbAccess.Table("SELECT positionNameSid, positionName FROM PositionNameMaster ORDER BY positionNameSid").Rows)
				list.Add(new Brilabex.Admin.Biz.Entity.CandidatePositionName { Sid = Convert.ToInt32(r[0]), Description = Convert.ToString(r[1]) });
			return list.Count > 0 ? list : null;
		}
	}

	/// <summary>The job matrix and the goals and responsibilities it suggests.</summary>
	public class JobMatrixService
	{
		public static JobMatrix GetJobMatrixDataSet(int jobMatrixSid)
		{
			ArrayList list = DbAccess.List<JobMatrix>("SELECT * FROM JobMatrix WHERE jobMatrixSid = @p0", jobMatrixSid);
			return list.Count > 0 ? (JobMatrix)list[0] : null;
		}

		/// <summary>The goals to choose from (Sid, Description): the achievements of the position-name masters.</summary>
		public static ArrayList GetGoals_All(int jobMatrixSid, string lingo)
		{
			string text = lingo != null && lingo.ToLower() == "zh-cn" ? "ISNULL(AchievementZhCn, Achievement)" : "Achievement";
			return new ArrayList(DbAccess.Table("SELECT positionAchievementSid AS Sid, " + text + " AS Description FROM PositionAchievementsMaster WHERE isActive = 1 AND isDisplayed = 1 ORDER BY positionAchievementSid").DefaultView);
		}

		/// <summary>The responsibilities to choose from (Sid, Description).</summary>
		public static ArrayList GetResponsibilities_All(int jobMatrixSid, string lingo)
		{
			string text = lingo != null && lingo.ToLower() == "zh-cn" ? "ISNULL(DescriptionZhCn, Description)" : "Description";
			return new ArrayList(DbAccess.Table("SELECT positionResponsibilitySid AS Sid, " + text + " AS Description FROM PositionResponsibilitiesMaster WHERE isActive = 1 AND isDisplayed = 1 ORDER BY positionResponsibilitySid").DefaultView);
		}
	}
}
