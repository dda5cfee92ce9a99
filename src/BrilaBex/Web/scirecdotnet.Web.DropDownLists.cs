/*
 * Declares one drop-down list per master table. Each class hands its own MasterList the table name
 * followed by column names, and exposes it through the Master override so that the
 * MasterDropDownList base reads its entries from that object. The MasterList is created in a
 * readonly field, once per control instance.
 */
using System.Data.SqlTypes;
using scirecdotnet.Web;

namespace scirecdotnet.Web.DropDownLists
{
	/// <summary>Countries (CountryMaster).</summary>
	public class WebDropDownList_CountryMaster : MasterDropDownList
	{
		/// <summary>
		/// Each instance holds its own MasterList, so two country lists on one page share no
		/// MasterList.
		/// </summary>
		readonly MasterList master = new MasterList("CountryMaster", "countrySid", "countryName", "countryNameZhCn");
		internal override MasterList Master { get { return master; } }
	}

	/// <summary>Provinces of one country (ProvinceMaster).</summary>
	public class WebDropDownList_ProvinceMaster : MasterDropDownList
	{
		/// <summary>
		/// Unlike the other lists here, it passes a fifth column name, countrySid, which matches
		/// the country sid that Initialize forwards.
		/// </summary>
		readonly MasterList master = new MasterList("ProvinceMaster", "provinceSid", "provinceName", "provinceNameZhCn", "countrySid");
		internal override MasterList Master { get { return master; } }
		/// <summary>
		/// Forwards both values to the same MasterList instance that Master returns; SqlInt32 also
		/// lets a caller pass SqlInt32.Null as the country.
		/// </summary>
		public void Initialize(string connectionString, SqlInt32 countrySid) { master.Initialize(connectionString, countrySid); }
	}

	/// <summary>Degrees (DegreeMaster).</summary>
	public class WebDropDownList_DegreeMaster : MasterDropDownList
	{
		readonly MasterList master = new MasterList("DegreeMaster", "degreeSid", "degreeName", "degreeNameZhCn");
		internal override MasterList Master { get { return master; } }
	}

	/// <summary>Phone types (PhoneTypeMaster).</summary>
	public class WebDropDownList_PhoneTypeMaster : MasterDropDownList
	{
		/// <summary>
		/// Phone types, ethnicities, bonus bases and stock plans name their text columns
		/// description and descriptionZhCn rather than with a table-specific name.
		/// </summary>
		readonly MasterList master = new MasterList("PhoneTypeMaster", "phoneTypeSid", "description", "descriptionZhCn");
		internal override MasterList Master { get { return master; } }
	}

	/// <summary>Ethnicities (EthnicityMaster).</summary>
	public class WebDropDownList_EthnicityMaster : MasterDropDownList
	{
		readonly MasterList master = new MasterList("EthnicityMaster", "ethnicitySid", "description", "descriptionZhCn");
		internal override MasterList Master { get { return master; } }
	}

	/// <summary>Currencies (CurrencyMaster).</summary>
	public class WebDropDownList_CurrencyMaster : MasterDropDownList
	{
		readonly MasterList master = new MasterList("CurrencyMaster", "currencySid", "currencyName", "currencyNameZhCn");
		internal override MasterList Master { get { return master; } }
	}

	/// <summary>Bases of a variable bonus (BonusBasisMaster).</summary>
	public class WebDropDownList_BonusBasisMaster : MasterDropDownList
	{
		readonly MasterList master = new MasterList("BonusBasisMaster", "bonusBasisSid", "description", "descriptionZhCn");
		internal override MasterList Master { get { return master; } }
	}

	/// <summary>Stock plans (StockPlanMaster).</summary>
	public class WebDropDownList_StockPlanMaster : MasterDropDownList
	{
		readonly MasterList master = new MasterList("StockPlanMaster", "stockPlanSid", "description", "descriptionZhCn");
		internal override MasterList Master { get { return master; } }
	}
}
