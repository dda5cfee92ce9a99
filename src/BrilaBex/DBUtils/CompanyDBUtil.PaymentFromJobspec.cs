using System;

namespace BrilaBex.DBUtils
{
	// Same member as the jobspec area's CompanyDBUtil.Jobspec.cs (not merged yet): drop this file when that lands.
	public partial class CompanyDBUtil
	{
		/// <summary>Posting credits left: purchased (kind 1 rows' PlanPurchase) less jobs posted (kind 0 rows).</summary>
		public static int RetrieveJobPostingBalance(int companySid)
		{
			return Convert.ToInt32(DbAccess.Scalar("SELECT ISNULL(SUM(CASE WHEN Kind = 1 THEN PlanPurchase ELSE -1 END), 0) FROM PostingStatus WHERE CompanySid = @p0", companySid));
		}
	}
}
