using System;
using System.Collections;
using System.Data;

namespace BrilaBex.DBUtils
{
	/// <summary>The member of the jobspec area's PositionFiltersDBUtil that RetrieveCandidateInfo needs.</summary>
	public partial class PositionFiltersDBUtil
	{
		/// <summary>The candidate's own winning attributes (rows bindable by column name).</summary>
		public static ArrayList RetrieveCandidateOtherWinningAttribs(int candidateSid)
		{
			return new ArrayList(DbAccess.Table("SELECT * FROM CandidateOtherWinningAttributes WHERE candidateSid = @p0", candidateSid).DefaultView);
		}
	}
}
