using System;

namespace BrilaBex.DBUtils
{
	// Same member as the jobspec area's CompanyDBUtil.Jobspec.cs (not merged yet): drop this file when that lands.
	public partial class CompanyDBUtil
	{
		/// <summary>How many goals and responsibilities the position has.</summary>
		public static int GetGAndRInfo(int positionSid)
		{
			return Convert.ToInt32(DbAccess.Scalar("SELECT COUNT(*) FROM PositionResponsibilities WHERE JobPositionSid = @p0", positionSid));
		}
	}
}
