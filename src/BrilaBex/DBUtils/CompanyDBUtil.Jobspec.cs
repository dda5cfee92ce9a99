/*
 * Stores a position and the parts of its specification through two generic helpers, InsertEntity
 * and UpdateEntity. These build SQL from a column-name array and read each value by reflection, so
 * every name in those arrays must be both a property and a column. The list steps of the wizard
 * (goals and responsibilities, key responsibilities, characteristics, winning attributes) arrive
 * as hidden-field strings that HiddenItems splits. Each save of such a list deletes the position's
 * rows and reinserts them in the posted order. Most retrievals turn an empty result into null
 * through NullIfEmpty. The open-position and history lists find the company through the user's
 * e-mail.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Entity.Common;

namespace BrilaBex.DBUtils
{
	/// <summary>Positions (job specifications) and their position_* parts, written by the job-spec wizard.</summary>
	public partial class CompanyDBUtil
	{
		/// <summary>
		/// Used by both insertPosition and updatePosition; positionSid is not listed, because it is
		/// the identity key that InsertEntity reads back and UpdateEntity matches on.
		/// </summary>
		static readonly string[] PositionColumns = { "ActivationTime", "ClosingDate", "CompanySid", "CreatedBy", "CreationDate", "CurPositionNameSid", "DirectSupervisor",
			"FirstLineReports1", "FirstLineReports2", "FirstLineReports3", "FirstLineReports4", "FirstLineReports5", "FirstLineReports6", "FirstLineReports7",
			"FirstLineReports8", "FirstLineReports9", "FirstLineReports10", "isBlindAdName", "IsFirstBillSent", "IsReadyToPublish", "JobMatrixSID", "NextPositionName",
			"NumTotalReports", "OtherDirectSupervisor", "positionName", "PositionType", "Reward", "SearchAttempts", "Status", "SummaryPositionTitle", "YearsFrom" };
		/// <summary>
		/// JobPositionSid is included, so an update also rewrites the link to the position.
		/// </summary>
		static readonly string[] BenefitsColumns = { "JobPositionSid", "AnnualBaseSalary", "AnnualBaseSalaryTo", "CurrencyName", "CurrencyNameSid", "FixedBonus", "FixedCashAllowance",
			"Housing", "HousingAllowance", "IsDentalInsurance", "IsDisabilityInsurance", "IsLifeInsurance", "IsMedInsurance", "isSalaryforAdCopy", "Notes", "OptionsSid",
			"OptionStockPlan", "OverMonths", "usEquivalent", "VariableBonusBasisName", "VariableBonusBasisSid", "VariableBonusRate", "VariableCashAllowance" };
		static readonly string[] PositionCompanyColumns = { "JobPositionSid", "Coverage", "Environment", "NumOfEmployees", "Size", "Stage", "Style", "TypeOfIndustry", "MarketSector" };

		/// <summary>
		/// Reads a property by reflection. A null string is also written back onto o as "", so the
		/// object matches what a later read would return. DateTime.MinValue is treated as unset and
		/// sent as null. For example, a Position whose ClosingDate was never set binds null for
		/// that column.
		/// </summary>
		static object Value(object o, string column)
		{
			System.Reflection.PropertyInfo p = o.GetType().GetProperty(column);
			object v = p.GetValue(o);
			if (v == null && p.PropertyType == typeof(string)) { p.SetValue(o, ""); return ""; } // as a read-back would give it
			return v is DateTime d && d == DateTime.MinValue ? null : v;
		}

		/// <summary>Inserts the listed properties of o into table and sets o.Sid.</summary>
		internal static void InsertEntity(string table, BaseBusinessObject o, string[] columns)
		{
			// Table and column names are concatenated into the SQL, so only the constant arrays in
			// this class are passed. For columns {"JobPositionSid", "KeyRelationships"} this gives
			// "INSERT INTO … (JobPositionSid, KeyRelationships) VALUES (@p0, @p1); SELECT
			// SCOPE_IDENTITY()".
			string sql = "INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", columns.Select((c, i) => "@p" + i)) + "); SELECT SCOPE_IDENTITY()";
			// Values are produced in column order to match @p0…, and the new identity becomes
			// o.Sid.
			o.Sid = Convert.ToInt32(DbAccess.Scalar(sql, columns.Select(c => Value(o, c)).ToArray()));
		}

		/// <summary>Writes the listed properties of o to its row (key column keyColumn = o.Sid).</summary>
		internal static void UpdateEntity(string table, string keyColumn, BaseBusinessObject o, string[] columns)
		{
			// The key takes the index after the last column; for the 31 PositionColumns that is
			// "WHERE positionSid = @p31".
			string sql = "UPDATE " + table + " SET " + string.Join(", ", columns.Select((c, i) => c + " = @p" + i)) + " WHERE " + keyColumn + " = @p" + columns.Length;
			// o.Sid is appended after the column values, so it binds to that last placeholder.
			DbAccess.Execute(sql, columns.Select(c => Value(o, c)).Concat(new object[] { o.Sid }).ToArray());
		}

		/// <summary>
		/// Callers test the result for null rather than for Count, so an empty list is returned as
		/// null.
		/// </summary>
		internal static ArrayList NullIfEmpty(ArrayList list) { return list.Count > 0 ? list : null; }

		public static Position RetrievePosition(int positionSid, string unused, string lingo)
		{
			ArrayList list = retrievePosition(positionSid, lingo);
			// Takes the first row of retrievePosition's list, or null when that list is empty.
			return list.Count > 0 ? (Position)list[0] : null;
		}

		/// <summary>The position's type (e.g. "Express"); "" when unknown.</summary>
		public static string GetPositionTypeInfo(int positionSid, string lingo)
		{
			// Convert.ToString turns both a missing row (null) and a NULL column (DBNull) into "".
			return Convert.ToString(DbAccess.Scalar("SELECT PositionType FROM Position WHERE positionSid = @p0", positionSid));
		}

		/// <summary>Which wizard steps of the position hold data (all false for an unknown position).</summary>
		public static JobSpecStatus GetJobSpecStatus(int positionSid)
		{
			// Each flag is 1 when its wizard step holds data: non-empty text for the title and
			// supervisor, and any row in the step's table for the others. A NULL positionName or
			// DirectSupervisor fails "<> ''", so it counts as not done.
			ArrayList list = DbAccess.List<JobSpecStatus>("SELECT CASE WHEN positionName <> '' THEN 1 ELSE 0 END AS JobTitleStatus, CASE WHEN DirectSupervisor <> '' THEN 1 ELSE 0 END AS ReportingStructureStatus, "
				+ "CASE WHEN EXISTS (SELECT 1 FROM PositionResponsibilities WHERE JobPositionSid = @p0 AND Type = 'G') THEN 1 ELSE 0 END AS JobGoalsStatus, "
				+ "CASE WHEN EXISTS (SELECT 1 FROM PositionResponsibilities WHERE JobPositionSid = @p0 AND Type = 'R') THEN 1 ELSE 0 END AS JobResponsibilitiesStatus, "
				+ "CASE WHEN EXISTS (SELECT 1 FROM PositionCharacter WHERE JobPositionSid = @p0) THEN 1 ELSE 0 END AS CharacterAttributesStatus, "
				+ "CASE WHEN EXISTS (SELECT 1 FROM PositionWinningAttributes WHERE JobPositionSid = @p0) THEN 1 ELSE 0 END AS WinningAttributesStatus, "
				+ "CASE WHEN EXISTS (SELECT 1 FROM PositionQualifications WHERE JobPositionSid = @p0) THEN 1 ELSE 0 END AS FormalQualificationsStatus, "
				+ "CASE WHEN EXISTS (SELECT 1 FROM PositionBenefits WHERE JobPositionSid = @p0) THEN 1 ELSE 0 END AS CompensationStatus, "
				+ "CASE WHEN EXISTS (SELECT 1 FROM ShortJobSummary WHERE PositionId = @p0) THEN 1 ELSE 0 END AS BuildAdCopyStatus FROM Position WHERE positionSid = @p0", positionSid);
			// When no Position row exists, a default JobSpecStatus is returned instead of null.
			return list.Count > 0 ? (JobSpecStatus)list[0] : new JobSpecStatus();
		}

		/// <summary>Stores a new position (the wizard's first step) and sets its Sid and creation date.</summary>
		public static Position InsertPositionForCompanyPostionTitle_B(Position position) { return insertPosition(position, ""); }

		public static Position insertPosition(Position position, string lingo)
		{
			// MinValue means unset; without this line Value would send null for CreationDate.
			if (position.CreationDate == DateTime.MinValue) position.CreationDate = DateTime.Now;
			// Sets position.Sid from the new identity.
			InsertEntity("Position", position, PositionColumns);
			return position;
		}

		public static Position updatePosition(Position position, string lingo)
		{
			// Every listed column is overwritten, CreationDate and CompanySid included, so the
			// Position passed in must be fully loaded; null strings are stored as "".
			UpdateEntity("Position", "positionSid", position, PositionColumns);
			return position;
		}

		/// <summary>Removes the position and every part of its specification.</summary>
		public static void DeletePosition(int positionSid)
		{
			// Industry and geography rows hang off PositionCompany, so they are removed first,
			// while the subquery can still find their parent rows.
			DbAccess.Execute("DELETE FROM PositionCompanyIndustry WHERE PositionCompanySid IN (SELECT positionCompanySid FROM PositionCompany WHERE JobPositionSid = @p0)", positionSid);
			DbAccess.Execute("DELETE FROM PositionCompanyGeographies WHERE PositionCompanySid IN (SELECT positionCompanySid FROM PositionCompany WHERE JobPositionSid = @p0)", positionSid);
			foreach (string table in new[] { "PositionCompany", "PositionOtherKeyRelationships", "PositionBenefits", "PositionResponsibilities", "PositionResponsibilitySummary", "PositionCharacter", "PositionQualifications", "PositionWinningAttributes", "PositionFilters", "LanguageProficiency" })
				DbAccess.Execute("DELETE FROM " + table + " WHERE JobPositionSid = @p0", positionSid);
			// The Position row itself is removed last, after all rows keyed by its Sid.
			DbAccess.Execute("DELETE FROM Position WHERE positionSid = @p0", positionSid);
		}

		public static ArrayList retrievePositionCompany(int positionSid, string lingo)
		{
			ArrayList list = DbAccess.List<PositionCompany>("SELECT * FROM PositionCompany WHERE JobPositionSid = @p0", positionSid);
			foreach (PositionCompany pc in list)
			{
				// One query per PositionCompany row for each child list.
				pc.IndustryList = DbAccess.List<PositionCompanyIndustry>("SELECT * FROM PositionCompanyIndustry WHERE PositionCompanySid = @p0", pc.Sid);
				pc.ProvinceList = DbAccess.List<PositionCompanyGeographies>("SELECT * FROM PositionCompanyGeographies WHERE PositionCompanySid = @p0", pc.Sid);
			}
			return NullIfEmpty(list);
		}

		public static PositionCompany insertPositionCompany(PositionCompany pc) { InsertEntity("PositionCompany", pc, PositionCompanyColumns); return pc; }
		public static PositionCompany updatePositionCompany(PositionCompany pc) { UpdateEntity("PositionCompany", "positionCompanySid", pc, PositionCompanyColumns); return pc; }

		/// <summary>Sets the industry of the position's company attributes ("sid#name"); returns the industries.</summary>
		public static ArrayList InsertPositionCompanyIndustry(string industry, int positionCompanySid, string lingo)
		{
			// A count of 2 keeps any later '#' in the name: "12#Banking#Retail" gives sid 12 and
			// name "Banking#Retail", while "12" alone gives the name "".
			string[] parts = industry.Split(new[] { '#' }, 2);
			// Delete-then-insert leaves exactly one industry per PositionCompany row.
			DbAccess.Execute("DELETE FROM PositionCompanyIndustry WHERE PositionCompanySid = @p0", positionCompanySid);
			DbAccess.Execute("INSERT INTO PositionCompanyIndustry (PositionCompanySid, IndustrySid, IndustryName) VALUES (@p0, @p1, @p2)", positionCompanySid, Convert.ToInt32(parts[0]), parts.Length > 1 ? parts[1] : "");
			return DbAccess.List<PositionCompanyIndustry>("SELECT * FROM PositionCompanyIndustry WHERE PositionCompanySid = @p0", positionCompanySid);
		}

		/// <summary>Sets the location (city, "citySid#name") of the position; returns the locations.</summary>
		public static ArrayList InsertPositionCompanyGeographies(string city, int positionCompanySid, string lingo)
		{
			// Same format as the industry: the city sid goes to GeogCoverageSid and the name to
			// the Province column.
			string[] parts = city.Split(new[] { '#' }, 2);
			// Delete-then-insert leaves exactly one location per PositionCompany row.
			DbAccess.Execute("DELETE FROM PositionCompanyGeographies WHERE PositionCompanySid = @p0", positionCompanySid);
			DbAccess.Execute("INSERT INTO PositionCompanyGeographies (PositionCompanySid, GeogCoverageSid, Province) VALUES (@p0, @p1, @p2)", positionCompanySid, Convert.ToInt32(parts[0]), parts.Length > 1 ? parts[1] : "");
			return DbAccess.List<PositionCompanyGeographies>("SELECT * FROM PositionCompanyGeographies WHERE PositionCompanySid = @p0", positionCompanySid);
		}

		/// <summary>The city and country of the position, or null.</summary>
		public static LocationEntity RetrievePositionLocation(int positionSid, string lingo)
		{
			// Reaches the position through PositionCompany. The LEFT JOINs keep a city that is
			// missing from CityMaster, whose country fields then come back NULL.
			DataTable t = DbAccess.Table(@"SELECT g.GeogCoverageSid, g.Province, c.countrySid, k.countryName FROM PositionCompanyGeographies g
				JOIN PositionCompany pc ON pc.positionCompanySid = g.PositionCompanySid LEFT JOIN CityMaster c ON c.citySid = g.GeogCoverageSid
				LEFT JOIN CountryMaster k ON k.countrySid = c.countrySid WHERE pc.JobPositionSid = @p0", positionSid);
			// No location row gives null.
			if (t.Rows.Count == 0) return null;
			DataRow r = t.Rows[0];
			// Only the first row is used; a NULL countrySid becomes 0. Convert.ToInt16 throws
			// OverflowException for sids above 32767.
			return new LocationEntity { CitySid = Convert.ToInt16(r["GeogCoverageSid"]), CityName = Convert.ToString(r["Province"]),
				CountrySid = r.IsNull("countrySid") ? (short)0 : Convert.ToInt16(r["countrySid"]), CountryName = Convert.ToString(r["countryName"]) };
		}

		/// <summary>The other key relationships of the position (empty when none).</summary>
		public static ArrayList RetrievePositionOtherKeyRelationships(int positionSid)
		{
			// Ordering by the identity column returns rows in insertion order.
			return DbAccess.List<PositionOtherKeyRelationships>("SELECT * FROM PositionOtherKeyRelationships WHERE JobPositionSid = @p0 ORDER BY positionOtherKeyRelationshipsSid", positionSid);
		}

		/// <summary>Adds a key relationship; an empty one clears those of the position.</summary>
		public static void UpdatePositionOtherKeyRelations(PositionOtherKeyRelationships entity)
		{
			// A non-empty relationship adds one row per call, so repeated calls accumulate rows;
			// an empty one removes every row of the position.
			if (string.IsNullOrEmpty(entity.KeyRelationships))
				DbAccess.Execute("DELETE FROM PositionOtherKeyRelationships WHERE JobPositionSid = @p0", entity.JobPositionSid);
			else
				InsertEntity("PositionOtherKeyRelationships", entity, new[] { "JobPositionSid", "KeyRelationships" });
		}

		public static ArrayList retrievePositionBenefits(int positionSid, string lingo)
		{
			return NullIfEmpty(DbAccess.List<PositionBenefits>("SELECT * FROM PositionBenefits WHERE JobPositionSid = @p0", positionSid));
		}
		public static PositionBenefits insertPositionBenefits(PositionBenefits b) { InsertEntity("PositionBenefits", b, BenefitsColumns); return b; }
		/// <summary>
		/// Matched on positionBenefitsSid through b.Sid.
		/// </summary>
		public static PositionBenefits updatePositionBenefits(PositionBenefits b) { UpdateEntity("PositionBenefits", "positionBenefitsSid", b, BenefitsColumns); return b; }

		/// <summary>How many goals and responsibilities the position has.</summary>
		public static int GetGAndRInfo(int positionSid)
		{
			// Counts rows of both types, goals (G) and responsibilities (R).
			return Convert.ToInt32(DbAccess.Scalar("SELECT COUNT(*) FROM PositionResponsibilities WHERE JobPositionSid = @p0", positionSid));
		}

		/// <summary>Gives the position's responsibilities the default search weights (equal shares) where none are set.</summary>
		public static void SetDefaultGRWCWeight(int positionSid)
		{
			// The count is taken before the deletes, which touch only the search tables, not
			// PositionResponsibilities.
			int count = GetGAndRInfo(positionSid);
			// Clears the position's search ratings and search types, so later reads fall back to
			// the weights stored on the rows themselves.
			DbAccess.Execute("DELETE FROM PositionSearchRating WHERE JobPositionSid = @p0", positionSid); DbAccess.Execute("DELETE FROM PositionSearchType WHERE JobPositionSid = @p0", positionSid);
			// With 4 rows, each unweighted row gets 25.0; with 3 rows, 33.33…. Rows that already
			// carry a weight keep it, and no rows means no division.
			if (count > 0)
				DbAccess.Execute("UPDATE PositionResponsibilities SET Percentage = @p1 WHERE JobPositionSid = @p0 AND (Percentage IS NULL OR Percentage = 0)", positionSid, 100.0 / count);
		}

		/// <summary>Posting credits left: purchased (kind 1 rows' PlanPurchase) less jobs posted (kind 0 rows).</summary>
		public static int RetrieveJobPostingBalance(int companySid)
		{
			// Kind 1 rows add PlanPurchase and every other row subtracts 1. For example, purchases
			// of 10 and 5 with three jobs posted give 12. No rows gives 0 through ISNULL.
			return Convert.ToInt32(DbAccess.Scalar("SELECT ISNULL(SUM(CASE WHEN Kind = 1 THEN PlanPurchase ELSE -1 END), 0) FROM PostingStatus WHERE CompanySid = @p0", companySid));
		}

		/// <summary>Records a purchase (kind 1) or a posted job (kind 0).</summary>
		public static void insertPostingStatus(PostingStatus status, int kind)
		{
			// PostingDate comes from the server's GETDATE(), not from the status object.
			DbAccess.Execute("INSERT INTO PostingStatus (CompanySid, JobID, PlanPurchase, UserID, UserName, JobTitle, Kind, PostingDate) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, GETDATE())",
				status.CompanySid, status.JobID, status.PlanPurchase, status.UserID, status.UserName, status.JobTitle, kind);
		}

		/// <summary>The position's status and whether it has applicants, a long list, a short list.</summary>
		public static CompanyOpenPositions GetCompanyOpenPositions(int positionSid)
		{
			// Counts come from correlated subqueries. The creator is LEFT JOINed, so a missing
			// user leaves the name columns NULL.
			DataRow r = DbAccess.Table(@"SELECT p.Status, p.positionName, p.CreationDate, u.FirstName, u.LastName,
				(SELECT COUNT(*) FROM Applicants a WHERE a.JobPositionSid = p.positionSid) AS nApp,
				(SELECT COUNT(*) FROM OpenJobDetails o WHERE o.JobPositionSid = p.positionSid) AS nLong,
				(SELECT COUNT(*) FROM OpenJobDetails o WHERE o.JobPositionSid = p.positionSid AND o.IsShortListed = 1) AS nShort
				FROM Position p LEFT JOIN CompanyUsers u ON u.companyUserSid = p.CreatedBy WHERE p.positionSid = @p0", positionSid).Rows[0];
			// DBNull concatenates as "", so a missing creator gives a Submitter of " "; unlike
			// GetAllAdminUsers, the result is not trimmed.
			return new CompanyOpenPositions
			{
				Sid = positionSid, Status = Convert.ToString(r["Status"]), Title = Convert.ToString(r["positionName"]),
				CreationDate = r.IsNull("CreationDate") ? DateTime.MinValue : Convert.ToDateTime(r["CreationDate"]), Submitter = r["FirstName"] + " " + r["LastName"],
				IsApplicantsExists = Convert.ToInt32(r["nApp"]) > 0, IsLongListExists = Convert.ToInt32(r["nLong"]) > 0, IsShortListExists = Convert.ToInt32(r["nShort"]) > 0,
			};
		}
		// ---- goals and responsibilities, summary, characteristics, qualifications, short summary ----

		/// <summary>Items of a wizard list as posted in its hidden field: "value#text***value#text***".</summary>
		internal static string[][] HiddenItems(string hidden)
		{
			// "12G#Grow sales***7#Keep books***" gives [["12G","Grow sales"],["7","Keep books"]].
			// Empty segments and items with a blank value are dropped, and null input gives no
			// items.
			return (hidden ?? "").Split(new[] { "***" }, StringSplitOptions.RemoveEmptyEntries)
				.Select(i => i.Split(new[] { '#' }, 2)).Where(p => p[0].Trim().Length > 0).ToArray();
		}

		/// <summary>The position's chosen goals (Type G) and responsibilities (Type R) in their order; null when none.</summary>
		public static ArrayList retrievePositionResponsibilities_New(int positionSid, string lingo)
		{
			// PlaceInList keeps the order the items were posted in.
			return NullIfEmpty(DbAccess.List<PositionResponsibilities>("SELECT * FROM PositionResponsibilities WHERE JobPositionSid = @p0 ORDER BY PlaceInList", positionSid));
		}

		public static ArrayList retrievePositionResponsibilities(int positionSid, string lingo) { return retrievePositionResponsibilities_New(positionSid, lingo); }

		/// <summary>Replaces the position's goals and responsibilities by the posted items ("sidType#text***", Type G or R).</summary>
		public static void InsertPositionResponsibilities_New(string hidden, int positionSid, string lingo)
		{
			// The whole list is replaced, so items missing from the post are removed.
			DbAccess.Execute("DELETE FROM PositionResponsibilities WHERE JobPositionSid = @p0", positionSid);
			int place = 0;
			foreach (string[] item in HiddenItems(hidden))
			{
				string value = item[0].Trim();
				// A trailing letter on the value is the type, and a value with no letter is an R.
				string type = char.IsLetter(value[value.Length - 1]) ? value.Substring(value.Length - 1) : "R";
				// "12G" gives type G and sid 12, "7" gives R and 7, and "9R" gives R and 9. A
				// value that does not parse leaves sid 0.
				int sid; int.TryParse(type == "R" && !char.IsLetter(value[value.Length - 1]) ? value : value.Substring(0, value.Length - 1), out sid);
				// PlaceInList counts from 0 in posted order.
				DbAccess.Execute("INSERT INTO PositionResponsibilities (JobPositionSid, ResponsibilitySid, ResponsibilitySidDescription, PlaceInList, Type) VALUES (@p0, @p1, @p2, @p3, @p4)",
					positionSid, sid, item.Length > 1 ? item[1] : "", place++, type);
			}
		}

		/// <summary>The key responsibilities chosen for the professional experience (Responsibility, PosResponsibilitySid); null when none.</summary>
		public static ArrayList retrievePositionResponsibilitySummary(int positionSid, string lingo)
		{
			// Reads through a DataTable, so the items are DataRowView objects rather than
			// entities; the aliases give them the PosResponsibilitySid and Responsibility names.
			return NullIfEmpty(new ArrayList(DbAccess.Table("SELECT positionResponsibilitySummarySid AS PosResponsibilitySid, ResponsibilitySid, Responsibility FROM PositionResponsibilitySummary WHERE JobPositionSid = @p0 ORDER BY positionResponsibilitySummarySid", positionSid).DefaultView));
		}

		/// <summary>Replaces the key responsibilities by the posted items ("value#text***"); returns them.</summary>
		public static ArrayList insertPositionResponsibilitySummary(string hidden, int positionSid, string lingo)
		{
			DbAccess.Execute("DELETE FROM PositionResponsibilitySummary WHERE JobPositionSid = @p0", positionSid);
			foreach (string[] item in HiddenItems(hidden))
				DbAccess.Execute("INSERT INTO PositionResponsibilitySummary (JobPositionSid, ResponsibilitySid, Responsibility) VALUES (@p0, @p1, @p2)", positionSid, new string(item[0].Where(char.IsDigit).ToArray()), item.Length > 1 ? item[1] : item[0]);
			// Returns the list as re-read from the table rather than the parsed items.
			return retrievePositionResponsibilitySummary(positionSid, lingo);
		}

		/// <summary>The goals (Type G) each with the responsibilities (ObjectiveResp) that follow it; null when none.</summary>
		public static ArrayList retrieveObjectivesAndResponsibilities(int positionSid, string lingo)
		{
			ArrayList result = new ArrayList();
			PositionObjectives current = null;
			// Walks the rows in PlaceInList order; a null result from the retrieval is treated as
			// an empty list.
			foreach (PositionResponsibilities r in retrievePositionResponsibilities_New(positionSid, lingo) ?? new ArrayList())
			{
				// Each G starts a new objective. An R seen before any G opens an objective with
				// empty text, which takes that R's Sid and Percentage.
				if (r.Type == "G" || current == null)
				{
					current = new PositionObjectives { Sid = r.Sid, ObjectiveSidAchievement = r.Type == "G" ? r.ResponsibilitySidDescription : "", ObjectiveResp = new ArrayList(), Percentage = r.Percentage };
					result.Add(current);
					// The goal row itself is not added to its own ObjectiveResp.
					if (r.Type == "G") continue;
				}
				// For the order R1, G2, R3, R4 the result is [("", R1), (G2: R3, R4)].
				current.ObjectiveResp.Add(r);
			}
			return NullIfEmpty(result);
		}

		public static ArrayList retrievePositionObjectives(int positionSid, string lingo)
		{
			// Only rows with Type 'G', in their posted order.
			return NullIfEmpty(DbAccess.List<PositionResponsibilities>("SELECT * FROM PositionResponsibilities WHERE JobPositionSid = @p0 AND Type = 'G' ORDER BY PlaceInList", positionSid));
		}

		/// <summary>Stores the functional specialities of the position; returns them.</summary>
		public static ArrayList InsertCompanyFuncSpeciality(ArrayList specialities, int positionSid)
		{
			DbAccess.Execute("DELETE FROM PositionFuncSpeciality WHERE JobPositionSid = @p0", positionSid);
			foreach (object o in specialities)
				DbAccess.Execute("INSERT INTO PositionFuncSpeciality (JobPositionSid, Speciality) VALUES (@p0, @p1)", positionSid, Convert.ToString(o));
			return specialities;
		}

		/// <summary>The ranked personal characteristics of the position (strengthSid, strength, placeInList; Percentage and TypeRatingSid from its search rating once there is one); null when none.</summary>
		public static ArrayList RetrievePositionCharacter(int positionSid, string lingo)
		{
			// A PositionSearchRating row for the same position, with TypeDescription equal to
			// CHARS and a matching order, supplies the weight instead of the row's own Percentage.
			return NullIfEmpty(DbAccess.List<PositionCharacter>(@"SELECT c.positionCharacterSid, c.strengthSid, c.strength, c.placeInList, ISNULL(r.RespWeightage, c.Percentage) AS Percentage, r.positionSearchRatingSid AS TypeRatingSid
				FROM PositionCharacter c LEFT JOIN PositionSearchRating r ON r.JobPositionSid = c.JobPositionSid AND r.TypeDescription = @p1 AND r.OrderInList = c.placeInList WHERE c.JobPositionSid = @p0 ORDER BY c.placeInList", positionSid, CHARS));
		}

		/// <summary>Whether the characteristics already carry search weights; count is how many do.</summary>
		public static bool PositionCharacterSearchRatingExists(int positionSid, ref int count)
		{
			// Only characteristics with a positive Percentage count.
			count = Convert.ToInt32(DbAccess.Scalar("SELECT COUNT(*) FROM PositionCharacter WHERE JobPositionSid = @p0 AND Percentage > 0", positionSid));
			return count > 0;
		}

		/// <summary>Replaces the ranking ("strengthSid#text***" in rank order); weights are shared equally. Returns the ranking.</summary>
		public static ArrayList InsertPositionCharacter(string hdRank, int positionSid, bool exists, int count, string lingo)
		{
			string[][] items = HiddenItems(hdRank);
			DbAccess.Execute("DELETE FROM PositionCharacter WHERE JobPositionSid = @p0", positionSid);
			// Rank is 1-based, and each item gets an equal decimal share: 4 items give 25 each and
			// 3 give 33.33… each. An empty list only deletes, so nothing is divided.
			for (int i = 0; i < items.Length; i++)
				DbAccess.Execute("INSERT INTO PositionCharacter (JobPositionSid, strengthSid, strength, placeInList, Percentage) VALUES (@p0, @p1, @p2, @p3, @p4)",
					positionSid, Convert.ToInt32(items[i][0]), items[i].Length > 1 ? items[i][1] : "", i + 1, 100.0m / items.Length);
			return RetrievePositionCharacter(positionSid, lingo);
		}

		static readonly string[] QualificationColumns = { "JobPositionSid", "DegreeSid", "DegreeName", "PrefMajor", "ProfessionalCertificate", "ProfCertSid", "Other" };
		public static ArrayList retrievePositionQualifications(int positionSid, string lingo)
		{
			return NullIfEmpty(DbAccess.List<PositionQualifications>("SELECT * FROM PositionQualifications WHERE JobPositionSid = @p0", positionSid));
		}
		public static PositionQualifications insertPositionQualifications(PositionQualifications q) { InsertEntity("PositionQualifications", q, QualificationColumns); return q; }
		/// <summary>
		/// Matched on positionQualificationsSid through q.Sid.
		/// </summary>
		public static PositionQualifications updatePositionQualifications(PositionQualifications q) { UpdateEntity("PositionQualifications", "positionQualificationsSid", q, QualificationColumns); return q; }

		/// <summary>
		/// This table links to the position by PositionId, not JobPositionSid.
		/// </summary>
		static readonly string[] ShortJobSummaryColumns = { "PositionId", "CompanyId", "CompDescription", "GoalsAndRequirements", "QualificationAndRequirement", "OtherInfo" };
		public static ArrayList retrieveShortJobSummary(int positionSid, string lingo)
		{
			return NullIfEmpty(DbAccess.List<ShortJobSummary>("SELECT * FROM ShortJobSummary WHERE PositionId = @p0", positionSid));
		}
		public static ShortJobSummary insertShortJobSummary(ShortJobSummary s) { InsertEntity("ShortJobSummary", s, ShortJobSummaryColumns); return s; }
		/// <summary>
		/// Matched on shortJobSummarySid through s.Sid.
		/// </summary>
		public static ShortJobSummary updateShortJobSummary(ShortJobSummary s) { UpdateEntity("ShortJobSummary", "shortJobSummarySid", s, ShortJobSummaryColumns); return s; }

		/// <summary>The position's winning attributes in their order (Percentage and TypeRatingSid from its search rating once there is one); null when none.</summary>
		public static ArrayList RetrievePositionWinningAttributes(int positionSid, string lingo)
		{
			// Rating weight and rating sid come from the matching search rating row, with
			// TypeDescription equal to WINS, when one exists; otherwise the stored values are
			// used.
			return NullIfEmpty(DbAccess.List<PositionWinningAttributes>(@"SELECT w.positionWinningAttributesSid, w.WinningAttributesSid, w.WinningAttributesSidDescription, w.OrderInList, ISNULL(r.positionSearchRatingSid, w.TypeRatingSid) AS TypeRatingSid,
				ISNULL(r.RespWeightage, w.Percentage) AS Percentage FROM PositionWinningAttributes w LEFT JOIN PositionSearchRating r ON r.JobPositionSid = w.JobPositionSid AND r.TypeDescription = @p1 AND r.OrderInList = w.OrderInList
				WHERE w.JobPositionSid = @p0 ORDER BY w.OrderInList", positionSid, WINS));
		}

		/// <summary>Replaces the position's winning attributes ("sid#text***" in their order); weights are shared equally. Returns them.</summary>
		public static ArrayList InsertPositionWinningAttributes(string hidden, int positionSid, string lingo)
		{
			string[][] items = HiddenItems(hidden);
			DbAccess.Execute("DELETE FROM PositionWinningAttributes WHERE JobPositionSid = @p0", positionSid);
			// OrderInList is 1-based and the shares are equal, as for the characteristics.
			for (int i = 0; i < items.Length; i++)
				DbAccess.Execute("INSERT INTO PositionWinningAttributes (JobPositionSid, WinningAttributesSid, WinningAttributesSidDescription, OrderInList, Percentage) VALUES (@p0, @p1, @p2, @p3, @p4)",
					positionSid, Convert.ToInt32(items[i][0]), items[i].Length > 1 ? items[i][1] : "", i + 1, 100.0m / items.Length);
			return RetrievePositionWinningAttributes(positionSid, lingo);
		}

		/// <summary>Whether the job ad shows the company's blind name instead of its name.</summary>
		public static bool UpdatePosition_isBlindAdName(int positionSid, bool isBlindAdName)
		{
			// False when no position has this Sid.
			return DbAccess.Execute("UPDATE Position SET isBlindAdName = @p1 WHERE positionSid = @p0", positionSid, isBlindAdName) > 0;
		}
	}

	public partial class CompanyDBUtil
	{
		/// <summary>The positions of the user's company that are not closed, newest first.</summary>
		public static ArrayList ListCompanyOpenPositions(string email)
		{
			ArrayList list = new ArrayList();
			// The company comes from the user's e-mail, and a NULL Status counts as not closed.
			foreach (DataRow r in DbAccess.Table(@"SELECT p.positionSid FROM Position p WHERE p.CompanySid = (SELECT CompanySid FROM CompanyUsers WHERE EmailAddress = @p0)
				AND ISNULL(p.Status, '') <> 'Closed' ORDER BY p.positionSid DESC", email).Rows)
				list.Add(GetCompanyOpenPositions(Convert.ToInt32(r[0])));
			return list;
		}
	}

	/// <summary>Earlier job specifications of a company.</summary>
	public partial class JobSpecHistoryDBUtils
	{
		/// <summary>The positions of the user's company (all when positionSid is -1), newest first.</summary>
		public static ArrayList GetJobSpecHistory(string email, int positionSid)
		{
			ArrayList list = new ArrayList();
			// A positionSid of -1 matches every position of the company; any other value matches
			// at most that one.
			foreach (DataRow r in DbAccess.Table(@"SELECT p.positionSid, p.positionName, p.Status, p.PositionType, p.ActivationTime, u.FirstName, u.LastName,
				(SELECT COUNT(*) FROM Applicants a WHERE a.JobPositionSid = p.positionSid) AS applicants,
				(SELECT COUNT(*) FROM OpenJobDetails o WHERE o.JobPositionSid = p.positionSid) AS nLong, (SELECT COUNT(*) FROM OpenJobDetails o WHERE o.JobPositionSid = p.positionSid AND o.IsShortListed = 1) AS nShort,
				(SELECT COUNT(*) FROM OpenJobDetails o WHERE o.JobPositionSid = p.positionSid AND o.IsHired = 1) AS nHired FROM Position p
				LEFT JOIN CompanyUsers u ON u.companyUserSid = p.CreatedBy
				WHERE p.CompanySid = (SELECT CompanySid FROM CompanyUsers WHERE EmailAddress = @p0) AND (@p1 = -1 OR p.positionSid = @p1)
				ORDER BY p.positionSid DESC", email, positionSid).Rows)
				list.Add(new JobSpecHistoryEntity
				{
					Sid = (int)r["positionSid"], PostionSid = (int)r["positionSid"], PostionTitle = Convert.ToString(r["positionName"]), Status = Convert.ToString(r["Status"]),
					PositionType = Convert.ToString(r["PositionType"]), PostingDate = r.IsNull("ActivationTime") ? DateTime.MinValue : (DateTime)r["ActivationTime"],
					Submitter = r["FirstName"] + " " + r["LastName"], HasApplicant = Convert.ToInt32(r["applicants"]) > 0,
					HasCandidateLongList = Convert.ToInt32(r["nLong"]) > 0, HasCandidateShortList = Convert.ToInt32(r["nShort"]) > 0, HasHiredCandidate = Convert.ToInt32(r["nHired"]) > 0
				});
			return list;
		}
	}
}
