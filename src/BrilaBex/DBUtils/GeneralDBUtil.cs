using System;
using System.Collections;
using System.Data;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>
	/// Reads and writes the site-wide data: configuration, help texts, currencies, click tracking.
	/// Other parts of this class stand in the files GeneralDBUtil.*.cs.
	/// </summary>
	public partial class GeneralDBUtil
	{
		/// <summary>Help texts of one language, keyed "PageName-ComponentName".</summary>
		public static Hashtable RetrieveHelpDetails(string lingo)
		{
			Hashtable help = new Hashtable();
			foreach (DataRow row in DbAccess.Table("SELECT PageName, ComponentName, HelpText FROM Help WHERE Lingo = @p0", lingo).Rows)
				help[row["PageName"] + "-" + row["ComponentName"]] = row["HelpText"];
			return help;
		}

		/// <summary>The help entries (components) of one page.</summary>
		public static ArrayList Retrievehelp(string pageName)
		{
			ArrayList list = new ArrayList();
			foreach (DataRow row in DbAccess.Table("SELECT DISTINCT ComponentName FROM Help WHERE PageName = @p0", pageName).Rows)
				list.Add(new help { ComponentName = (string)row["ComponentName"] });
			return list;
		}

		/// <summary>Configuration rows keyed by their name.</summary>
		public static Hashtable RetrieveConfiguration()
		{
			Hashtable configuration = new Hashtable();
			foreach (DataRow row in DbAccess.Table("SELECT configurationSid, ConfigKey, ConfigValue FROM Configuration").Rows)
				configuration[row["ConfigKey"]] = new Configuration { Sid = (int)row["configurationSid"], ConfigValue = Convert.ToString(row["ConfigValue"]) };
			return configuration;
		}

		/// <summary>Currency names keyed by currencySid.</summary>
		public static Hashtable GetCurrencyMaster()
		{
			Hashtable currencies = new Hashtable();
			foreach (DataRow row in DbAccess.Table("SELECT currencySid, currencyName FROM CurrencyMaster").Rows)
				currencies[row["currencySid"]] = row["currencyName"];
			return currencies;
		}

		/// <summary>Records a click on a tracked link: the page code and the sender's sid.</summary>
		public static void AddTrack(string page, string sid)
		{
			DbAccess.Execute("INSERT INTO Track (page, sid, trackDate) VALUES (@p0, @p1, GETDATE())", page, Convert.ToInt32(sid));
		}
	}
}
