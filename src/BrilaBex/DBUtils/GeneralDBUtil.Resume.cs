using System;
using System.Collections;
using System.Data;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>Professional certifications named on candidates' qualifications and positions' qualifications.</summary>
	public partial class GeneralDBUtil
	{
		/// <summary>
		/// Links a qualification to the certification of that name, adding the name when it is new;
		/// returns the certification's sid. A candidate's qualification (isCandidateEntered, owner =
		/// candidate) or a position's (isApproved, owner = position: PositionQualifications.ProfCertSid).
		/// </summary>
		public static int UpdateProfessionalCertification(int qualificationSid, int ownerSid, string name, bool isCandidateEntered, bool isApproved)
		{
			int sid = CandidateDBUtil.getProfessionalCertificationID(name.Trim());
			if (sid == 0)
				sid = Convert.ToInt32(DbAccess.Scalar("INSERT INTO ProfessionalCertification (certificationName, candidateSid, isCandidateEntered, isApproved) VALUES (@p0, @p1, @p2, @p3); SELECT SCOPE_IDENTITY()",
					name.Trim(), isCandidateEntered ? (object)ownerSid : null, isCandidateEntered, isApproved));
			if (isCandidateEntered)
				DbAccess.Execute("UPDATE CandidateQualification SET profCertSid = @p0 WHERE candidateQualificationSid = @p1", sid, qualificationSid);
			else
				DbAccess.Execute("UPDATE PositionQualifications SET ProfCertSid = @p0 WHERE positionQualificationsSid = @p1", sid, qualificationSid);
			return sid;
		}

		/// <summary>Stores the year the certification was attained ("" clears it).</summary>
		public static void UpdateCertificationYear(int qualificationSid, string year)
		{
			DbAccess.Execute("UPDATE CandidateQualification SET attainedYearCert = @p0 WHERE candidateQualificationSid = @p1",
				string.IsNullOrEmpty(year) ? null : (object)Convert.ToInt16(year), qualificationSid);
		}

		public static string RetrieveProfessionalCertificationByPK(int certificationSid)
		{
			return Convert.ToString(DbAccess.Scalar("SELECT certificationName FROM ProfessionalCertification WHERE professionalCertificationSid = @p0", certificationSid));
		}

		public static string RetrieveCountryByPK(int countrySid) { return GetCountryName(countrySid); }

		public static string RetrieveProvinceByPK(int provinceSid, int countrySid)
		{
			return Convert.ToString(DbAccess.Scalar("SELECT provinceName FROM ProvinceMaster WHERE provinceSid = @p0 AND countrySid = @p1", provinceSid, countrySid));
		}

		public static string GetCountryName(int countrySid) { return Convert.ToString(DbAccess.Scalar("SELECT countryName FROM CountryMaster WHERE countrySid = @p0", countrySid)); }

		public static string GetProvinceName(int provinceSid) { return Convert.ToString(DbAccess.Scalar("SELECT provinceName FROM ProvinceMaster WHERE provinceSid = @p0", provinceSid)); }

		/// <summary>
		/// Stores the typed country and province of a job's hiring department and of its parent company,
		/// with the sids of the master rows of those names (0 when the name is not a master row).
		/// </summary>
		public static void UpdateCountryAndProvince(int experienceSid, string hiringCountry, string hiringProvince, string parentCountry, string parentProvince)
		{
			const string country = "ISNULL((SELECT MIN(countrySid) FROM CountryMaster WHERE countryName = {0} OR countryNameZhCn = {0}), 0)";
			const string province = "ISNULL((SELECT MIN(provinceSid) FROM ProvinceMaster WHERE provinceName = {0} OR provinceNameZhCn = {0}), 0)";
			DbAccess.Execute("UPDATE CandidateProExperience SET hiringDeptCounrty = @p1, hiringDeptProvince = @p2, parentCompanyCountry = @p3, parentCompanyProvince = @p4, hiringCountrySid = "
				+ string.Format(country, "@p1") + ", hiringProvinceSid = " + string.Format(province, "@p2") + ", parentCoCountrySid = " + string.Format(country, "@p3") + ", parentCoProvinceSid = "
				+ string.Format(province, "@p4") + " WHERE candidateProExperienceSid = @p0", experienceSid, hiringCountry ?? "", hiringProvince ?? "", parentCountry ?? "", parentProvince ?? "");
		}

		/// <summary>The winning attributes (Sid, Description) of a position name.</summary>
		public static ArrayList RetrievePosWinningAttributesFromMaster(int positionSid)
		{
			return new ArrayList(DbAccess.Table("SELECT winningAttributeSid AS Sid, Description FROM WinningAttributesMaster WHERE isActive = 1 AND positionNameSid = @p0 ORDER BY winningAttributeSid", positionSid).DefaultView);
		}
	}
}
