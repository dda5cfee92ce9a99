// Namespace BrilaBex.Constants: imported by ConfirmationEmail.cs and Compensation.aspx.cs and reached as
// Constants.X.Y from namespace BrilaBex.*.
namespace BrilaBex.Constants
{
	/// <summary>Keys of the company cache (BrilaBexSession.Get/SetCompanyItem).</summary>
	public static class CompanySessionConstants
	{
		public const string COMPANY = "COMPANY";
		public const string POSITION = "POSITION";
		public const string POSITION_SID = "POSITION_SID";
		public const string POSITION_CHARACTER = "POSITIONCHARACTER";
	}

	/// <summary>Page names of the help texts (Help.PageName).</summary>
	public static class Preferences
	{
		public const string COMPANY_PROGRESSION_PROSPECTS = "COMPANY_PROGRESSION_PROSPECTS";
		public const string PUBLISH_POSITION = "PUBLISH_POSITION";
	}

	public enum TrueFalse { False = 0, True = 1 }
}

namespace BrilaBex.CommonClasses
{
	/// <summary>Values of Company/PositionCompany.TypeOfIndustry.</summary>
	public enum TYPE_OF_INDUSTRY { PRODUCT = 1, SERVICE = 2, PRODUCTION_SERVICE = 3 }
}
