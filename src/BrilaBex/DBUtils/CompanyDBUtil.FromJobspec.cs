using System;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	// Same members as the jobspec area's CompanyDBUtil.Jobspec.cs (not merged yet): drop this file when that lands.
	public partial class CompanyDBUtil
	{
		/// <summary>How many goals and responsibilities the position has.</summary>
		public static int GetGAndRInfo(int positionSid)
		{
			return Convert.ToInt32(DbAccess.Scalar("SELECT COUNT(*) FROM PositionResponsibilities WHERE JobPositionSid = @p0", positionSid));
		}

		/// <summary>Records a purchase (kind 1) or a posted job (kind 0).</summary>
		public static void insertPostingStatus(PostingStatus status, int kind)
		{
			DbAccess.Execute("INSERT INTO PostingStatus (CompanySid, JobID, PlanPurchase, UserID, UserName, JobTitle, Kind, PostingDate) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, GETDATE())",
				status.CompanySid, status.JobID, status.PlanPurchase, status.UserID, status.UserName, status.JobTitle, kind);
		}
	}
}
