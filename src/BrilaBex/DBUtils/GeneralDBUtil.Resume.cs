using System;
using System.Collections;
using System.Data;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>Professional certifications named on candidates' qualifications and positions' qualifications.</summary>
	public partial class GeneralDBUtil
	{
		/// <summary>Stores the year the certification was attained ("" clears it).</summary>
		public static void UpdateCertificationYear(int qualificationSid, string year)
		{
			DbAccess.Execute("UPDATE CandidateQualification SET attainedYearCert = @p0 WHERE candidateQualificationSid = @p1",
				string.IsNullOrEmpty(year) ? null : (object)Convert.ToInt16(year), qualificationSid);
		}

		public static string RetrieveCountryByPK(int countrySid) { return GetCountryName(countrySid); }

		public static string RetrieveProvinceByPK(int provinceSid, int countrySid)
		{
			return Convert.ToString(DbAccess.Scalar("SELECT provinceName FROM ProvinceMaster WHERE provinceSid = @p0 AND countrySid = @p1", provinceSid, countrySid));
		}

		public static string GetCountryName(int countrySid) { return Convert.ToString(DbAccess.Scalar("SELECT countryName FROM CountryMaster WHERE countrySid = @p0", countrySid)); }

		public static string GetProvinceName(int provinceSid) { return Convert.ToString(DbAccess.Scalar("SELECT provinceName FROM ProvinceMaster WHERE provinceSid = @p0", provinceSid)); }

		/// <summary>Stores the typed country and province of a job's hiring department and of its parent company.</summary>
		public static void UpdateCountryAndProvince(int experienceSid, string hiringCountry, string hiringProvince, string parentCountry, string parentProvince)
		{
			DbAccess.Execute("UPDATE CandidateProExperience SET hiringDeptCounrty = @p1, hiringDeptProvince = @p2, parentCompanyCountry = @p3, parentCompanyProvince = @p4 WHERE candidateProExperienceSid = @p0",
				experienceSid, hiringCountry, hiringProvince, parentCountry, parentProvince);
		}
	}
}
