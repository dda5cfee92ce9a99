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

		/// <summary>Sets jobMatrix.Sid to the matrix row of its four choices, adding the row when new.</summary>
		public static void GetJobMatrixSid(JobMatrix jobMatrix)
		{
			object[] v = { jobMatrix.IndustrySid, jobMatrix.BusinessFunctionSid, jobMatrix.LevelSid, jobMatrix.ManagementFunctionSid };
			object sid = DbAccess.Scalar("SELECT jobMatrixSid FROM JobMatrix WHERE IndustrySid = @p0 AND BusinessFunctionSid = @p1 AND LevelSid = @p2 AND ManagementFunctionSid = @p3", v);
			jobMatrix.Sid = sid != null && sid != DBNull.Value ? Convert.ToInt32(sid)
				: Convert.ToInt32(DbAccess.Scalar("INSERT INTO JobMatrix (IndustrySid, BusinessFunctionSid, LevelSid, ManagementFunctionSid) VALUES (@p0, @p1, @p2, @p3); SELECT SCOPE_IDENTITY()", v));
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
	}
}
