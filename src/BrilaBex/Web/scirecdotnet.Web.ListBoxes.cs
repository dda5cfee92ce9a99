/*
 * Declares list-box counterparts of the master-table lists; each one returns its own readonly
 * MasterList through the Master override of MasterListBox.
 */
using scirecdotnet.Web;

namespace scirecdotnet.Web.ListBoxes
{
	/// <summary>Countries (CountryMaster).</summary>
	public class WebListBox_CountryMaster : MasterListBox
	{
		readonly MasterList master = new MasterList("CountryMaster", "countrySid", "countryName", "countryNameZhCn");
		internal override MasterList Master { get { return master; } }
	}

	/// <summary>Provinces (ProvinceMaster).</summary>
	public class WebListBox_ProvinceMaster : MasterListBox
	{
		/// <summary>
		/// It passes no country column, unlike the province drop-down, and it has no Initialize.
		/// </summary>
		readonly MasterList master = new MasterList("ProvinceMaster", "provinceSid", "provinceName", "provinceNameZhCn");
		internal override MasterList Master { get { return master; } }
	}

	/// <summary>Active, displayed personality strengths (PersonalityStrengthsMaster).</summary>
	public class WebListBox_PersonalityStrengthsMaster : MasterListBox
	{
		/// <summary>
		/// Passes null where the province drop-down passes a column name, and adds the row
		/// condition isActive = 1 AND isDisplayed = 1.
		/// </summary>
		readonly MasterList master = new MasterList("PersonalityStrengthsMaster", "personalityStrengthSid", "Strength", "StrengthZhCn", null, "isActive = 1 AND isDisplayed = 1");
		internal override MasterList Master { get { return master; } }
	}
}
