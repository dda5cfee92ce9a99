namespace BrilaBex.CommonClasses
{
	/// <summary>Keys of the candidate cache (BrilaBexSession.Get/SetCandidateItem) and common values.</summary>
	public class BrilaBexConstants
	{
		public const string CANDIDATE_SID = "CANDIDATE_SID";
		public const string CANDIDATE = "CANDIDATE";
		public const string IS_LOGGEDIN = "IS_LOGGEDIN";
		public const string PERSONAL_INFO_CANDIDATE_DIALECT = "PERSONAL_INFO_CANDIDATE_DIALECT";
		public const string ASPIRATION_GEOG_MARKETS = "ASPIRATION_GEOG_MARKETS";
		public const int MINUS_ONE = -1;
	}
}

namespace BrilaBex.DBUtils
{
	/// <summary>Candidate.status: INACTIVE until registration page 2 (or publishing) sets ACTIVE.</summary>
	public enum enumCandidateStatus { INACTIVE = 0, ACTIVE = 1 }
}

namespace BrilaBex.CommonClasses
{
	/// <summary>Site-wide settings.</summary>
	public class Globals
	{
		/// <summary>The connection string of the site's database (appSettings ConnectionString).</summary>
		public static string CONST_CONNSTRING_PROXY { get { return System.Configuration.ConfigurationManager.AppSettings["ConnectionString"]; } }
	}
}
