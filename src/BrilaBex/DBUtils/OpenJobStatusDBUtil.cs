using System;
using System.Collections;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>Rewards candidates earned on jobs (OpenJobStatus); redeemed ones no longer count.</summary>
	public partial class OpenJobStatusDBUtil
	{
		/// <summary>The candidate's unredeemed total as one RewardBalance; empty when there is none (redeemed = true gives the redeemed total).</summary>
		public static ArrayList GetCandidateReward(int candidateSid, bool redeemed)
		{
			ArrayList list = DbAccess.List<RewardBalance>("SELECT COUNT(*) AS Sid, CAST(SUM(Reward) AS nvarchar(20)) AS Balance FROM OpenJobStatus WHERE CandidateSid = @p0 AND IsRedeemed = @p1", candidateSid, redeemed);
			return ((RewardBalance)list[0]).Sid > 0 ? list : new ArrayList();
		}

		/// <summary>The jobs behind the balance: position, company and reward.</summary>
		public static ArrayList GetRewardBalanceDetail(int candidateSid, bool redeemed)
		{
			return DbAccess.List<RewardBalance>(@"SELECT o.openJobStatusSid AS Sid, p.positionName AS PositionName, c.Name AS CompanyName, CAST(o.Reward AS nvarchar(20)) AS Balance
				FROM OpenJobStatus o JOIN Position p ON p.positionSid = o.JobPositionSid LEFT JOIN Company c ON c.companySid = p.CompanySid
				WHERE o.CandidateSid = @p0 AND o.IsRedeemed = @p1 ORDER BY o.openJobStatusSid", candidateSid, redeemed);
		}

		/// <summary>Redeems the candidate's rewards (redeemed = false: the unredeemed ones).</summary>
		public static void OpenJobStatus_Update(int candidateSid, bool redeemed)
		{
			DbAccess.Execute("UPDATE OpenJobStatus SET IsRedeemed = 1, RedeemDate = GETDATE() WHERE CandidateSid = @p0 AND IsRedeemed = @p1", candidateSid, redeemed);
		}
	}

	/// <summary>Reward-partner membership credentials of candidates.</summary>
	public partial class MembershipCredentialsDBUtil
	{
		/// <summary>The positions the candidate applied to (positionName, CompanySid), latest first.</summary>
		public static ArrayList GetCompanyInfo(int candidateSid)
		{
			return DbAccess.List<Position>("SELECT p.positionSid AS Sid, p.positionName, p.CompanySid FROM Applicants a JOIN Position p ON p.positionSid = a.JobPositionSid WHERE a.CandidateSid = @p0 ORDER BY a.applicantSid DESC", candidateSid);
		}

		/// <summary>The candidate's Octopus credentials (empty when none were saved).</summary>
		public static OctopusMembershipCredentials GetOctopusMembershipCredentialsInfo(int candidateSid)
		{
			ArrayList list = DbAccess.List<OctopusMembershipCredentials>("SELECT membershipCredentialsSid AS Sid, CandidateSid, CardNumber, MembershipNumber, IdentityNumber, PassportNumber FROM MembershipCredentials WHERE CandidateSid = @p0 AND RtpName = 'Octopus'", candidateSid);
			return list.Count > 0 ? (OctopusMembershipCredentials)list[0] : new OctopusMembershipCredentials { CandidateSid = candidateSid };
		}

		/// <summary>Saves the candidate's Octopus credentials (replacing earlier ones).</summary>
		public static void InsertMembershipCredentialsInfo(OctopusMembershipCredentials c)
		{
			DbAccess.Execute(@"DELETE FROM MembershipCredentials WHERE CandidateSid = @p0 AND RtpName = 'Octopus';
				INSERT INTO MembershipCredentials (CandidateSid, RtpName, CardNumber, MembershipNumber, IdentityNumber, PassportNumber) VALUES (@p0, 'Octopus', @p1, @p2, @p3, @p4)",
				c.CandidateSid, c.CardNumber, c.MembershipNumber, c.IdentityNumber, c.PassportNumber);
		}

		/// <summary>How many credential records the candidate has with the partner (0 = none).</summary>
		public static int CheckMembershipCredentials(int candidateSid, string rtpName)
		{
			return Convert.ToInt32(DbAccess.Scalar("SELECT COUNT(*) FROM MembershipCredentials WHERE CandidateSid = @p0 AND RtpName = @p1", candidateSid, rtpName ?? ""));
		}
	}

	/// <summary>Reward partners a candidate can collect points with.</summary>
	public partial class RewardPartnerDBUtil
	{
		/// <summary>The partners to choose from: every partner (the current and assigned ones among them).</summary>
		public static ArrayList RetrieveDefaultRTPProgramInfo(int currentRTPSid, int assignedRTPSid)
		{
			return DbAccess.List<RewardPartner>("SELECT rewardPartnerSid AS Sid, ProviderName, PointSymbol, PrimaryColor FROM RewardPartner ORDER BY rewardPartnerSid");
		}

		/// <summary>Records the candidate's chosen partner.</summary>
		public static void UpdateCandidateRTPSidInfo(int candidateSid, int rtpSid, string rtpKeyWord)
		{
			DbAccess.Execute("UPDATE Candidate SET RTPSid = @p1 WHERE candidateSid = @p0", candidateSid, rtpSid);
		}
	}
}
