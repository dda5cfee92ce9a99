using System;
using System.Collections;
using System.Data;
using System.Linq;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>Candidate accounts: sign-in, password recovery, the candidate record and its applications.</summary>
	public partial class CandidateDBUtil
	{
		static string[] AccountColumns { get { return PersonalColumns.Concat(new[] { "password", "status", "HeardFrom", "HeardFromOthers", "MailLanguage",
			"isHiddenFromAllEmployers", "RTPSid", "UserAgreeYes", "CoverLetter", "CoverLetterChinese" }).ToArray(); } }

		/// <summary>Registers the candidate and sets its Sid. A taken e-mail address fails with SqlException 2601.</summary>
		public static void InsertCandidate(Candidate candidate)
		{
			InsertRow("Candidate", candidate, AccountColumns);
		}

		/// <summary>Stores the registration data of the candidate whose Sid it carries.</summary>
		public static void UpdateCandidate(Candidate candidate)
		{
			UpdateRow("Candidate", "candidateSid", candidate, AccountColumns);
		}

		/// <summary>The sid of the candidate with this e-mail and password; -1 when there is none.</summary>
		public static int RetrieveCandidateSid(string email, string password)
		{
			object sid = DbAccess.Scalar("SELECT candidateSid FROM Candidate WHERE emailAddress = @p0 AND password = @p1", email, password);
			return sid == null || sid is DBNull ? -1 : Convert.ToInt32(sid);
		}

		/// <summary>The password of the candidate with this e-mail; null when there is none.</summary>
		public static string RetrieveCandidatePassword(string email)
		{
			object password = DbAccess.Scalar("SELECT password FROM Candidate WHERE emailAddress = @p0", email);
			return password as string;
		}

		public static string GetCandidateEmailAddress(int candidateSid)
		{
			return Convert.ToString(DbAccess.Scalar("SELECT emailAddress FROM Candidate WHERE candidateSid = @p0", candidateSid));
		}

		/// <summary>Sets the candidate's invitation status on the application to the position.</summary>
		public static void updateInvitationStatus(int candidateSid, int positionSid, string status)
		{
			DbAccess.Execute("UPDATE Applicants SET InvitationStatus = @p2 WHERE CandidateSid = @p0 AND JobPositionSid = @p1", candidateSid, positionSid, status);
		}

		/// <summary>Whether the candidate has the CV-writer service (bought or on trial).</summary>
		public static bool CVWriteEnabled(int candidateSid)
		{
			return Convert.ToInt32(DbAccess.Scalar("SELECT COUNT(*) FROM Candidate WHERE candidateSid = @p0 AND CVWriteStatus > 0", candidateSid)) > 0;
		}

		/// <summary>The candidate with the names of its home country, province and phone types in the
		/// lingo; text left empty is "" (the pages read lengths and compare with String.Empty).</summary>
		public static Candidate RetrieveCandidateFull(int candidateSid, string lingo)
		{
			// the names come first: the table's own (empty) columns of the same names follow as "...1"
			ArrayList list = DbAccess.List<Candidate>("SELECT " + Name(lingo, "k.countryName") + " AS homeCountryName, " + Name(lingo, "p.provinceName") + " AS homeProvinceName, "
				+ string.Join(", ", Enumerable.Range(1, 4).Select(i => Name(lingo, "t" + i + ".description") + " AS phoneType" + i + "description")) + ", c.* FROM Candidate c"
				+ " LEFT JOIN CountryMaster k ON k.countrySid = c.homeCountrySid LEFT JOIN ProvinceMaster p ON p.provinceSid = c.homeProvinceSid"
				+ string.Concat(Enumerable.Range(1, 4).Select(i => " LEFT JOIN PhoneTypeMaster t" + i + " ON t" + i + ".phoneTypeSid = c.phone" + i + "TypeId"))
				+ " WHERE c.candidateSid = @p0", candidateSid);
			if (list.Count == 0) return null;
			Candidate candidate = (Candidate)list[0];
			foreach (System.Reflection.PropertyInfo property in typeof(Candidate).GetProperties())
				if (property.PropertyType == typeof(string) && property.GetValue(candidate) == null) property.SetValue(candidate, "");
			return candidate;
		}
	}
}
