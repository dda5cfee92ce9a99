/*
 * Creates a new position by copying chosen sections of an earlier one. CopyJobSpecProperties first
 * inserts the Position row to get the new sid, then calls CopyRows once per child table, each an
 * INSERT…SELECT from the source position's rows. Child tables keyed through PositionCompany or
 * PositionFilters are copied afterwards by joining the old and new parent rows. That is why each
 * parent copy must run before its children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>Copies an earlier job specification, by wizard section, into a new position.</summary>
	public partial class JobSpecHistoryDBUtils
	{
		/// <summary>
		/// Column list for copying PositionFilters, taken by reflection from the entity's
		/// properties minus the two keys. It works only while every other property name matches a
		/// column of the table.
		/// </summary>
		static readonly string[] FilterColumns = typeof(PositionFilters).GetProperties().Select(p => p.Name).Where(n => n != "Sid" && n != "JobPositionSid").ToArray();

		/// <summary>
		/// Copies rows of table from position @p0 to position @p1: columns get the values of select
		/// (same columns when null), which may use @p2 (company) and @p3 (copy note).
		/// </summary>
		static void CopyRows(string table, string key, string columns, string select, string where, int from, int to, int companySid, bool copyNote)
		{
			// where is appended as is, so it must be empty or begin with " AND". The four values
			// bind in order to @p0 (source), @p1 (target), @p2 (company) and @p3 (copyNote).
			DbAccess.Execute("INSERT INTO " + table + " (" + key + ", " + columns + ") SELECT @p1, " + (select ?? columns) + " FROM " + table + " WHERE " + key + " = @p0" + where,
				from, to, companySid, copyNote);
		}

		/// <summary>
		/// Creates a position of the company (status, created by createdBySid, now) holding the chosen sections of
		/// positionSid, one per wizard step: jobTitle (title, job matrix, points, industry and location),
		/// organizationalAttributes, reportingStructure (reports and key relationships), progressionProspect
		/// (next position), jobGoals (goals), jobResponsibilities (responsibilities, functional specialities),
		/// personalCharacter, winningAttributes (with the professional experience: years, key responsibilities),
		/// formatQualifications (with languages), compensation (notes only with copyNote), buildAdCopy (ad text,
		/// blind name), keyCriteria (filters) and candidates (the long list, as new).
		/// </summary>
		public static void CopyJobSpecProperties(int positionSid, string status, bool jobTitle, bool organizationalAttributes, bool reportingStructure,
			bool progressionProspect, bool jobGoals, bool jobResponsibilities, bool personalCharacter, bool winningAttributes, bool formatQualifications,
			bool compensation, bool buildAdCopy, bool keyCriteria, bool candidates, bool copyNote, int companySid, int createdBySid, out int newPositionSid)
		{
			List<string> columns = new List<string>();
			// Names in columns are copied unchanged from the source Position row; sections without
			// a flag stay at their defaults.
			if (jobTitle) columns.AddRange(new[] { "JobMatrixSID", "CurPositionNameSid", "positionName", "SummaryPositionTitle", "PositionType", "Reward" });
			// Reporting structure adds 13 columns: three named ones plus FirstLineReports1 through
			// FirstLineReports10.
			if (reportingStructure) columns.AddRange(new[] { "DirectSupervisor", "OtherDirectSupervisor", "NumTotalReports" }.Concat(Enumerable.Range(1, 10).Select(i => "FirstLineReports" + i)));
			if (progressionProspect) columns.Add("NextPositionName");
			if (winningAttributes) columns.Add("YearsFrom");
			if (buildAdCopy) columns.Add("isBlindAdName");
			// The same text serves as the insert list and the select list, so the columns line up.
			// For example, progressionProspect alone gives ", NextPositionName"; with no flags it
			// is empty and only company, creator, date and status are set.
			string copied = string.Concat(columns.Select(c => ", " + c));
			newPositionSid = Convert.ToInt32(DbAccess.Scalar("INSERT INTO Position (CompanySid, CreatedBy, CreationDate, Status" + copied + ") SELECT @p1, @p2, GETDATE(), @p3" + copied
				+ " FROM Position WHERE positionSid = @p0; SELECT SCOPE_IDENTITY()", positionSid, companySid, createdBySid, status));
			// An out parameter cannot be used inside a lambda, so the new sid is held in a local
			// for the closure.
			int to = newPositionSid;
			Action<string, string, string, string> copy = (table, cols, select, where) => CopyRows(table, "JobPositionSid", cols, select, where, positionSid, to, companySid, copyNote);

			if (jobTitle || organizationalAttributes)
			{
				// With jobTitle alone the eight attributes are copied as NULL. The row still
				// exists so that industries and geographies have a parent to attach to.
				copy("PositionCompany", "Coverage, Environment, NumOfEmployees, Size, Stage, Style, TypeOfIndustry, MarketSector",
					organizationalAttributes ? null : "NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL", "");
				// These inserts find the new PositionCompany row by JobPositionSid = @p1, so they
				// need the copy above to have run first.
				if (jobTitle)
					foreach (string[] t in new[] { new[] { "PositionCompanyIndustry", "IndustrySid, IndustryName" }, new[] { "PositionCompanyGeographies", "GeogCoverageSid, Province" } })
						DbAccess.Execute("INSERT INTO " + t[0] + " (PositionCompanySid, " + t[1] + ") SELECT n.positionCompanySid, " + string.Join(", ", t[1].Split(',').Select(c => "x." + c.Trim()))
							+ " FROM " + t[0] + " x JOIN PositionCompany o ON o.positionCompanySid = x.PositionCompanySid JOIN PositionCompany n ON n.JobPositionSid = @p1 WHERE o.JobPositionSid = @p0", positionSid, to);
			}
			if (reportingStructure) copy("PositionOtherKeyRelationships", "KeyRelationships", null, "");
			const string responsibilityColumns = "ResponsibilitySid, ResponsibilitySidDescription, PlaceInList, Type, Percentage";
			// Goals and responsibilities share one table: goals are the rows of Type 'G'.
			if (jobGoals) copy("PositionResponsibilities", responsibilityColumns, null, " AND Type = 'G'");
			if (jobResponsibilities)
			{
				// Every row that is not a goal, including those with a NULL Type, counts as a
				// responsibility, so the two filters split the table without overlap.
				copy("PositionResponsibilities", responsibilityColumns, null, " AND ISNULL(Type, 'R') <> 'G'");
				copy("PositionFuncSpeciality", "Speciality", null, "");
			}
			if (personalCharacter) copy("PositionCharacter", "strengthSid, strength, placeInList, Percentage", null, "");
			if (winningAttributes)
			{
				copy("PositionWinningAttributes", "WinningAttributesSid, WinningAttributesSidDescription, OrderInList, TypeRatingSid, Percentage", null, "");
				copy("PositionResponsibilitySummary", "ResponsibilitySid, Responsibility", null, "");
			}
			if (formatQualifications)
			{
				copy("PositionQualifications", "DegreeSid, DegreeName, PrefMajor, ProfessionalCertificate, ProfCertSid, Other", null, "");
				// The candidate and slot are kept, but CompanySid becomes @p2, the company of the
				// new position.
				copy("LanguageProficiency", "CandidateSid, CompanySid, PlaceInList, LanguageDialectSid, WrittenCompetencySid, SpokenCompetencySid",
					"CandidateSid, @p2, PlaceInList, LanguageDialectSid, WrittenCompetencySid, SpokenCompetencySid", "");
			}
			if (compensation)
			{
				string[] benefits = { "AnnualBaseSalary", "AnnualBaseSalaryTo", "CurrencyName", "CurrencyNameSid", "FixedBonus", "FixedCashAllowance", "Housing", "HousingAllowance",
					"IsDentalInsurance", "IsDisabilityInsurance", "IsLifeInsurance", "IsMedInsurance", "isSalaryforAdCopy", "Notes", "OptionsSid", "OptionStockPlan", "OverMonths",
					"usEquivalent", "VariableBonusBasisName", "VariableBonusBasisSid", "VariableBonusRate", "VariableCashAllowance" };
				// Notes is taken only when copyNote is true. The CASE has no ELSE, so otherwise it
				// is stored as NULL.
				copy("PositionBenefits", string.Join(", ", benefits), string.Join(", ", benefits.Select(c => c == "Notes" ? "CASE WHEN @p3 = 1 THEN Notes END" : c)), "");
			}
			// This table keys positions by PositionId and companies by CompanyId, so it calls
			// CopyRows directly with @p2 as the company.
			if (buildAdCopy)
				CopyRows("ShortJobSummary", "PositionId", "CompanyId, CompDescription, GoalsAndRequirements, QualificationAndRequirement, OtherInfo",
					"@p2, CompDescription, GoalsAndRequirements, QualificationAndRequirement, OtherInfo", "", positionSid, to, companySid, copyNote);
			if (keyCriteria)
			{
				// The filters row must exist before the qualification filters below, which reach
				// it through the new PositionFilters row of @p1.
				copy("PositionFilters", string.Join(", ", FilterColumns), null, "");
				DbAccess.Execute("INSERT INTO PositionQualificationFilters (PositionFiltersSid, DegreeSid, IsDegree, IsPrefMajor, IsProfCert, PrefMajor, ProfCertId) SELECT n.positionFiltersSid, "
					+ "q.DegreeSid, q.IsDegree, q.IsPrefMajor, q.IsProfCert, q.PrefMajor, q.ProfCertId FROM PositionQualificationFilters q JOIN PositionFilters o ON o.positionFiltersSid = q.PositionFiltersSid "
					+ "JOIN PositionFilters n ON n.JobPositionSid = @p1 WHERE o.JobPositionSid = @p0", positionSid, to);
				copy("PositionWinningAttributesFilters", "WinningAttributesSid, YearsOfExperience", null, "");
			}
			// Long-list entries keep their IsApplicant flag and Weighting from the source
			// position.
			if (candidates) copy("OpenJobDetails", "CandidateSid, IsApplicant, Weighting", null, "");
		}

		/// <summary>Copies every section of positionSid (notes included) into a new position; see CopyJobSpecProperties.</summary>
		public static void CopyAllJobSpecProperties(int positionSid, string status, int companySid, int createdBySid, out int newPositionSid)
		{
			// The fifteen true values switch on all fourteen sections and copyNote.
			CopyJobSpecProperties(positionSid, status, true, true, true, true, true, true, true, true, true, true, true, true, true, true, companySid, createdBySid, out newPositionSid);
		}
	}
}
