using System;
using System.Collections;
using System.Data;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>Candidate reads that the job-spec pages need.</summary>
	public partial class CandidateDBUtil
	{
		/// <summary>The personality strengths (Sid, StrengthDesc, StrengthDescZh_Cn, subCatagorySid).</summary>
		public static DataSet ListPersonalityStrengths()
		{
			DataSet ds = new DataSet();
			ds.Tables.Add(DbAccess.Table(@"SELECT personalityStrengthSid AS Sid, Strength AS StrengthDesc, ISNULL(StrengthZhCn, Strength) AS StrengthDescZh_Cn, subCategorySid AS subCatagorySid
				FROM PersonalityStrengthsMaster WHERE isActive = 1 AND isDisplayed = 1").Copy());
			return ds;
		}
	
		public static string GetCandidateEmailAddress(int candidateSid)
		{
			return Convert.ToString(DbAccess.Scalar("SELECT emailAddress FROM Candidate WHERE candidateSid = @p0", candidateSid));
		}

		/// <summary>The reward partner of the given name (ProviderName), as a one-item list; empty when unknown.</summary>
		public static ArrayList GetCandidateRTPInfo(int candidateSid, string rtpName)
		{
			return DbAccess.List<RewardPartner>("SELECT rewardPartnerSid AS Sid, ProviderName, PointSymbol, PrimaryColor FROM RewardPartner WHERE ProviderName = @p0", rtpName ?? "");
		}

		/// <summary>The candidate, or null.</summary>
		public static Candidate RetrieveCandidate(int candidateSid, string lingo)
		{
			ArrayList list = DbAccess.List<Candidate>("SELECT * FROM Candidate WHERE candidateSid = @p0", candidateSid);
			return list.Count > 0 ? (Candidate)list[0] : null;
		}
	}
}
