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

		public static Candidate RetrieveCandidateFull(int candidateSid, string lingo)
		{
			ArrayList list = DbAccess.List<Candidate>("SELECT * FROM Candidate WHERE candidateSid = @p0", candidateSid);
			if (list.Count == 0) return null;
			Candidate candidate = (Candidate)list[0];
			candidate.CoverLetter = candidate.CoverLetter ?? ""; // the cover letter page reads their lengths
			candidate.CoverLetterChinese = candidate.CoverLetterChinese ?? "";
			return candidate;
		}
	}
}
