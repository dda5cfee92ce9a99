/*
 * Stores and reads three sections of a candidate's resume: qualifications, compensation and
 * references. Inserts and updates go through InsertRow and UpdateRow, which build parameterized
 * SQL from a section's column list and read each value from the entity by reflection. Reads join
 * the master tables so that each sid comes with its name, chosen through Name for the page's
 * language. Each section keeps one column list, so inserts and updates write the same fields.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>The candidate's resume: qualifications, compensation, references, personal details.</summary>
	public partial class CandidateDBUtil
	{
		/// <summary>
		/// Any lingo starting with "zh" in any case counts as Chinese, for example "zh-cn" or
		/// "ZH-TW"; a null lingo does not.
		/// </summary>
		internal static bool Zh(string lingo) { return (lingo ?? "").StartsWith("zh", StringComparison.OrdinalIgnoreCase); }

		/// <summary>The master name column of the language: "ISNULL(a.xZhCn, a.x)" for Chinese.</summary>
		internal static string Name(string lingo, string column) { return Zh(lingo) ? "ISNULL(" + column + "ZhCn, " + column + ")" : column; }

		/// <summary>Inserts the named properties of e into table; sets and returns the new Sid.</summary>
		internal static int InsertRow(string table, BaseBusinessObject e, params string[] columns)
		{
			// For columns {"a","b"} this gives "INSERT INTO T (a, b) VALUES (@p0, @p1); SELECT
			// SCOPE_IDENTITY()". The values are passed in column order, so @pi matches columns[i].
			string sql = "INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES ("
				+ string.Join(", ", columns.Select((c, i) => "@p" + i)) + "); SELECT SCOPE_IDENTITY()";
			// SCOPE_IDENTITY returns the identity of this insert, and it is written back to e.Sid
			// so the caller's object carries its new key.
			e.Sid = Convert.ToInt32(DbAccess.Scalar(sql, columns.Select(c => Value(e, c)).ToArray()));
			return e.Sid;
		}

		/// <summary>Updates the named properties of e in table's row whose key is e.Sid.</summary>
		internal static void UpdateRow(string table, string key, BaseBusinessObject e, params string[] columns)
		{
			// The key parameter is numbered after the columns. With three columns the WHERE uses
			// @p3, which is why e.Sid is appended last.
			string sql = "UPDATE " + table + " SET " + string.Join(", ", columns.Select((c, i) => c + " = @p" + i))
				+ " WHERE " + key + " = @p" + columns.Length;
			DbAccess.Execute(sql, columns.Select(c => Value(e, c)).Concat(new object[] { e.Sid }).ToArray());
		}

		/// <summary>The property's value; a null string is stored as "" (the pages read stored strings without null checks).</summary>
		static object Value(object e, string property)
		{
			// Property names must match the column names exactly. An unknown name leaves p null,
			// and the next line then throws.
			System.Reflection.PropertyInfo p = e.GetType().GetProperty(property);
			// Only strings are replaced by ""; a null of any other type is passed on as null.
			return p.GetValue(e) ?? (p.PropertyType == typeof(string) ? "" : null);
		}

		#region Qualifications
		/// <summary>
		/// The Sid is not in the list, so inserts leave it to the identity column and UpdateRow
		/// uses it only as the key.
		/// </summary>
		static readonly string[] QualificationColumns = { "candidateSid", "city", "countrySid", "provinceSid", "degreeSid", "gradYear", "isAuthenticate", "major", "schoolProgName", "profCertSid" };

		static ArrayList Qualifications(string where, object key, string lingo)
		{
			// LEFT JOINs keep a qualification whose degree, place or certification has no master
			// row; that name is then null.
			return DbAccess.List<CandidateQualification>("SELECT q.*, " + Name(lingo, "d.degreeName") + " AS degreeName, " + Name(lingo, "c.countryName") + " AS countryName, "
				+ Name(lingo, "p.provinceName") + " AS provinceName, pc.certificationName AS profCertName FROM CandidateQualification q"
				+ " LEFT JOIN DegreeMaster d ON d.degreeSid = q.degreeSid LEFT JOIN CountryMaster c ON c.countrySid = q.countrySid"
				+ " LEFT JOIN ProvinceMaster p ON p.provinceSid = q.provinceSid LEFT JOIN ProfessionalCertification pc ON pc.professionalCertificationSid = q.profCertSid"
				+ " WHERE " + where + " ORDER BY q.candidateQualificationSid", key);
		}

		public static ArrayList RetrieveCandidateQualification(int candidateSid, string lingo) { return Qualifications("q.candidateSid = @p0", candidateSid, lingo); }

		public static ArrayList RetrieveCandidateQualificationFull(int candidateSid, string lingo) { return RetrieveCandidateQualification(candidateSid, lingo); }

		public static CandidateQualification RetrieveCandidateQualificationByPK(int qualificationSid, string lingo)
		{
			ArrayList list = Qualifications("q.candidateQualificationSid = @p0", qualificationSid, lingo);
			// Null when no row has that sid.
			return list.Count > 0 ? (CandidateQualification)list[0] : null;
		}

		public static CandidateQualification InsertCandidateQualification(CandidateQualification q, string lingo)
		{
			// InsertRow has set q.Sid, so the returned object carries its new key.
			InsertRow("CandidateQualification", q, QualificationColumns);
			return q;
		}

		public static void UpdateCandidateQualification(CandidateQualification q, string lingo) { UpdateRow("CandidateQualification", "candidateQualificationSid", q, QualificationColumns); }

		public static void DeleteCandidateQualification(int qualificationSid) { DbAccess.Execute("DELETE FROM CandidateQualification WHERE candidateQualificationSid = @p0", qualificationSid); }

		/// <summary>The sid of the professional certification of that name; 0 when there is none.</summary>
		public static int getProfessionalCertificationID(string name)
		{
			// A null name is looked up as "".
			object sid = DbAccess.Scalar("SELECT professionalCertificationSid FROM ProfessionalCertification WHERE certificationName = @p0", name ?? "");
			// Both "no row" and a NULL sid give 0.
			return sid == null || sid is DBNull ? 0 : Convert.ToInt32(sid);
		}
		#endregion

		#region Compensation
		static readonly string[] CompensationColumns = { "candidateSid", "currencySid", "annualBaseSalary", "overMonths", "fixedBonus", "variableBonus", "bonusBasisSid", "fixedCashAllowance", "variableCashAllowance",
			"housing", "housingAllowance", "optionsSid", "isMedicalInsurance", "isDentalInsurance", "isLifeInsurance", "isDisabilityInsurance", "otherBenefits", "expectSalary" };

		/// <summary>The candidate's compensation with the names of its currency, bonus basis and stock plan; null when none is stored.</summary>
		public static CandidateCompensation RetrieveCandidateCompensation(int candidateSid, string lingo)
		{
			// The aliases carry the joined names into properties of the entity.
			ArrayList list = DbAccess.List<CandidateCompensation>("SELECT k.*, " + Name(lingo, "c.currencyName") + " AS currencyName, " + Name(lingo, "s.description") + " AS stockPlanName, "
				+ Name(lingo, "b.description") + " AS variableBasisname FROM CandidateCompensation k LEFT JOIN CurrencyMaster c ON c.currencySid = k.currencySid"
				+ " LEFT JOIN StockPlanMaster s ON s.stockPlanSid = k.optionsSid LEFT JOIN BonusBasisMaster b ON b.bonusBasisSid = k.bonusBasisSid WHERE k.candidateSid = @p0", candidateSid);
			// Only the first row is returned.
			return list.Count > 0 ? (CandidateCompensation)list[0] : null;
		}

		public static CandidateCompensation RetrieveCandidateCompensationFull(int candidateSid, string lingo) { return RetrieveCandidateCompensation(candidateSid, lingo); }

		public static CandidateCompensation InsertCandidateCompensation(CandidateCompensation c)
		{
			InsertRow("CandidateCompensation", c, CompensationColumns);
			return c;
		}

		public static void UpdateCandidateCompensation(CandidateCompensation c) { UpdateRow("CandidateCompensation", "candidateCompensationSid", c, CompensationColumns); }
		#endregion

		#region References
		static readonly string[] ReferenceColumns = { "candidateSid", "referenceName", "relationship", "company", "position", "addressLine1", "addressLine2", "city", "zipcode", "referenceCountrySid", "referenceProvinceSid", "phone", "email" };

		public static ArrayList RetrieveCandidateReferences(int candidateSid, string lingo)
		{
			// Ordering by sid lists the references in insertion order.
			return DbAccess.List<CandidateReference>("SELECT * FROM CandidateReference WHERE candidateSid = @p0 ORDER BY candidateReferenceSid", candidateSid);
		}

		public static CandidateReference RetrieveCandidateReferenceByPK(int referenceSid, string lingo)
		{
			ArrayList list = DbAccess.List<CandidateReference>("SELECT * FROM CandidateReference WHERE candidateReferenceSid = @p0", referenceSid);
			return list.Count > 0 ? (CandidateReference)list[0] : null;
		}

		public static CandidateReference InsertCandidateReference(CandidateReference r)
		{
			// InsertRow has set r.Sid before r is returned.
			InsertRow("CandidateReference", r, ReferenceColumns);
			return r;
		}

		/// <summary>
		/// Writes the fields in ReferenceColumns to the row whose candidateReferenceSid equals
		/// r.Sid.
		/// </summary>
		public static void UpdateCandidateReference(CandidateReference r) { UpdateRow("CandidateReference", "candidateReferenceSid", r, ReferenceColumns); }

		public static void DeleteCandidateReference(int referenceSid) { DbAccess.Execute("DELETE FROM CandidateReference WHERE candidateReferenceSid = @p0", referenceSid); }
		#endregion
	}
}
