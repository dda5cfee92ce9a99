using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Brilabex.Admin.Biz.Entity.Common;
using Microsoft.ApplicationBlocks.Data;

namespace BrilaBex.DBUtils
{
	/// <summary>Phrase searches of the suggestion pop-ups and the job-matrix suggestions.</summary>
	public partial class GeneralDBUtil
	{
		/// <summary>Active, displayed responsibilities whose text has a word of the query (FREETEXT): positionNameSid, Sid, text.</summary>
		public static DataSet ExecuteFreeFormSearchResponsiblity(string text, string lingo)
		{
			return FreeFormSearch("PositionResponsibilitiesMaster", "positionNameSid, positionResponsibilitySid AS Sid", "Description", text, lingo);
		}

		/// <summary>Active, displayed achievements matching the query: positionNameSid, Sid, text.</summary>
		public static DataSet ExecuteFreeFormSearchAchievements(string text, string lingo)
		{
			return FreeFormSearch("PositionAchievementsMaster", "positionNameSid, positionAchievementSid AS Sid", "Achievement", text, lingo);
		}

		/// <summary>Active, displayed winning attributes matching the query: positionNameSid, Sid, text.</summary>
		public static DataSet ExecuteFreeFormSearchWinningAttributes(string text, string lingo)
		{
			return FreeFormSearch("WinningAttributesMaster", "positionNameSid, winningAttributeSid AS Sid", "Description", text, lingo);
		}

		/// <summary>Active, displayed personality strengths matching the query in either language: subCategorySid, Sid, text.</summary>
		public static DataSet ExecuteCharacterAttributes(string text)
		{
			return Query("SELECT subCategorySid, personalityStrengthSid AS Sid, Strength FROM PersonalityStrengthsMaster " +
				"WHERE isActive = 1 AND isDisplayed = 1 AND (FREETEXT(Strength, @p0) OR FREETEXT(StrengthZhCn, @p0)) ORDER BY personalityStrengthSid",
				QueryWords(text));
		}

		/// <summary>
		/// Stored job-matrix combinations whose job (management or business) function and industry contain the
		/// given texts, with their names in the language (lingo "zh-cn" = Chinese).
		/// </summary>
		public static ArrayList GetSuggestedJobMatrixList(string jobFunction, string industry, string lingo)
		{
			string zh = IsChineseLingo(lingo) ? "ZhCn" : "";
			string sql = "SELECT j.jobMatrixSid AS Sid, j.managementFunctionSid, j.levelSid, j.businessFunctionSid, j.industrySid, " +
				"ISNULL(m.description" + zh + ", m.description) AS ManagementFunction, ISNULL(l.description" + zh + ", l.description) AS Level, " +
				"ISNULL(b.description" + zh + ", b.description) AS BusinessFunction, ISNULL(i.description" + zh + ", i.description) AS Industry " +
				"FROM JobMatrix j JOIN ManagementFunctionMaster m ON m.managementFunctionSid = j.managementFunctionSid " +
				"JOIN LevelMaster l ON l.levelSid = j.levelSid JOIN BusinessFunctionMaster b ON b.businessFunctionSid = j.businessFunctionSid " +
				"JOIN IndustryMaster i ON i.industrySid = j.industrySid " +
				"WHERE (m.description" + zh + " LIKE @p0 OR b.description" + zh + " LIKE @p0) AND i.description" + zh + " LIKE @p1 " +
				"ORDER BY j.managementFunctionSid, j.levelSid, j.jobMatrixSid";
			return DbAccess.List<JobMatrixSuggestion>(sql, "%" + jobFunction + "%", "%" + industry + "%");
		}

		static bool IsChineseLingo(string lingo)
		{
			return (lingo ?? "").StartsWith("zh", StringComparison.OrdinalIgnoreCase);
		}

		static DataSet FreeFormSearch(string table, string keys, string textColumn, string text, string lingo)
		{
			string column = IsChineseLingo(lingo) ? textColumn + "ZhCn" : textColumn;
			return Query("SELECT " + keys + ", " + column + " AS " + textColumn + " FROM " + table +
				" WHERE isActive = 1 AND isDisplayed = 1 AND FREETEXT(" + column + ", @p0) ORDER BY 2", QueryWords(text));
		}

		/// <summary>The words of a pop-up query: the text before its first "0000" or "-##-" marker.</summary>
		static string QueryWords(string text)
		{
			text = text ?? "";
			foreach (string marker in new[] { "0000", "-##-" })
				if (text.IndexOf(marker) >= 0) text = text.Substring(0, text.IndexOf(marker));
			return text;
		}

		static DataSet Query(string sql, string value)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
				return SqlHelper.ExecuteDataset(conn, CommandType.Text, sql, new SqlParameter("@p0", value));
		}
	}
}
