using System;
using System.Collections;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>The resume and cover letter a candidate uploaded, per resume language ("Eng", "Chin").</summary>
	public partial class CandidateResumeUploadStatusDBUtils
	{
		/// <summary>Adds the candidate's row for the language (once).</summary>
		public static void InsertCandidateResumeUploadStatus(int candidateSid, int jobFunctionSid, bool isUploaded, string language)
		{
			if (DbAccess.Execute("UPDATE CandidateResumeUploadStatus SET jobFunctionSid = @p1, isUploaded = @p2 WHERE candidateSid = @p0 AND language = @p3", candidateSid, jobFunctionSid, isUploaded, language) == 0)
				DbAccess.Execute("INSERT INTO CandidateResumeUploadStatus (candidateSid, jobFunctionSid, isUploaded, language) VALUES (@p0, @p1, @p2, @p3)", candidateSid, jobFunctionSid, isUploaded, language);
		}

		/// <summary>Records the names of the uploaded files ("" leaves that one as it is) and the upload times.</summary>
		public static void UpdateResume(int candidateSid, string resumeName, string coverLetterName, string language)
		{
			if (resumeName.Length > 0)
				DbAccess.Execute("UPDATE CandidateResumeUploadStatus SET OriginalResumeName = @p1, LatestResumeUploadTime = GETDATE() WHERE candidateSid = @p0 AND language = @p2", candidateSid, resumeName, language);
			if (coverLetterName.Length > 0)
				DbAccess.Execute("UPDATE CandidateResumeUploadStatus SET OriginalCoverletterName = @p1, LatestCoverLtUploadTime = GETDATE() WHERE candidateSid = @p0 AND language = @p2", candidateSid, coverLetterName, language);
		}

		/// <summary>The candidate's row for the language; the readers pass a lingo ("en-US", "zh-CN") for "Eng", "Chin".</summary>
		public static ArrayList GetCandidateResumeUploadStatus(int candidateSid, string language)
		{
			language = string.Equals(language, "en-US", StringComparison.OrdinalIgnoreCase) ? "Eng" : string.Equals(language, "zh-CN", StringComparison.OrdinalIgnoreCase) ? "Chin" : language;
			return DbAccess.List<CandidateResumeUploadStatusEntity>("SELECT * FROM CandidateResumeUploadStatus WHERE candidateSid = @p0 AND language = @p1", candidateSid, language);
		}
	}
}
