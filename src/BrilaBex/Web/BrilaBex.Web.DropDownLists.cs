using System.Data.SqlTypes;
using scirecdotnet.Web;

namespace BrilaBex.Web.DropDownLists
{
	/// <summary>Countries (CountryMaster), as the company account controls use them.</summary>
	public class WebDropDownList_CountryMaster : scirecdotnet.Web.DropDownLists.WebDropDownList_CountryMaster
	{
	}

	/// <summary>Provinces of one country (ProvinceMaster).</summary>
	public class WebDropDownList_ProvinceMaster : scirecdotnet.Web.DropDownLists.WebDropDownList_ProvinceMaster
	{
	}
}
