using System;
using System.Collections;
using System.Data;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>Applications of candidates to positions, and the company data the candidate pages show.</summary>
	public partial class CompanyDBUtil
	{
		/// <summary>The candidate's applications to the position; null when there are none.</summary>
		public static ArrayList retrieveApplicants(int positionSid, int candidateSid, string lingo)
		{
			ArrayList list = DbAccess.List<Applicants>("SELECT * FROM Applicants WHERE JobPositionSid = @p0 AND CandidateSid = @p1", positionSid, candidateSid);
			return list.Count > 0 ? list : null;
		}

		/// <summary>Records the application and sets its Sid.</summary>
		public static Applicants insertApplicants(Applicants applicants)
		{
			applicants.Sid = Convert.ToInt32(DbAccess.Scalar("INSERT INTO Applicants (CandidateSid, JobPositionSid, DateApplied) VALUES (@p0, @p1, @p2); SELECT SCOPE_IDENTITY()",
				applicants.CandidateSid, applicants.JobPositionSid, applicants.DateApplied));
			return applicants;
		}
	
		/// <summary>The company's own confirmation mail to applicants; "" when it has none.</summary>
		public static string retrieveConfirmationEmail(int companySid)
		{
			return Convert.ToString(DbAccess.Scalar("SELECT Description FROM ConfirmationEmail WHERE CompanySid = @p0", companySid));
		}

		/// <summary>All companies, by name (a candidate picks those to hide the resume from).</summary>
		public static ArrayList RetrieveCompany(string lingo)
		{
			return DbAccess.List<Company>("SELECT * FROM Company WHERE ISNULL(IsDeleted, 0) = 0 ORDER BY Name");
		}

		/// <summary>The company; a description or blind-ad name not yet given is "" (the job pages read their length).</summary>
		public static ArrayList RetrieveCompany(int companySid, string lingo)
		{
			// the table's own Description and BlindAdName follow as "Description1", "BlindAdName1"
			return DbAccess.List<Company>("SELECT ISNULL(Description, '') AS Description, ISNULL(BlindAdName, '') AS BlindAdName, * FROM Company WHERE companySid = @p0", companySid);
		}
	}
}
