using System;
using System.Collections;
using System.Data;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>Professional certifications named on the candidate's qualifications.</summary>
	public partial class GeneralDBUtil
	{
		/// <summary>
		/// Links the qualification to the certification of that name, adding the name when it is new
		/// (entered by the candidate, approved as given); returns the certification's sid.
		/// </summary>
		public static int UpdateProfessionalCertification(int qualificationSid, int candidateSid, string name, bool isCandidateEntered, bool isApproved)
		{
			int sid = CandidateDBUtil.getProfessionalCertificationID(name.Trim());
			if (sid == 0)
				sid = Convert.ToInt32(DbAccess.Scalar("INSERT INTO ProfessionalCertification (certificationName, candidateSid, isCandidateEntered, isApproved) VALUES (@p0, @p1, @p2, @p3); SELECT SCOPE_IDENTITY()",
					name.Trim(), candidateSid, isCandidateEntered, isApproved));
			DbAccess.Execute("UPDATE CandidateQualification SET profCertSid = @p0 WHERE candidateQualificationSid = @p1", sid, qualificationSid);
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
	}
}
