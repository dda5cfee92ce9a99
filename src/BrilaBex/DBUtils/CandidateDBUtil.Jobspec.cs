using System;
using System.Collections;
using System.Data;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>Candidate reads that the job-spec pages need.</summary>
	public partial class CandidateDBUtil
	{
		/// <summary>The reward partner of the given name (ProviderName), as a one-item list; empty when unknown.</summary>
		public static ArrayList GetCandidateRTPInfo(long candidateSid, string rtpName)
		{
			return DbAccess.List<RewardPartner>("SELECT rewardPartnerSid AS Sid, ProviderName, PointSymbol, PrimaryColor FROM RewardPartner WHERE ProviderName = @p0", rtpName ?? "");
		}
	}
}
