using System.Collections;

namespace Priremex.BrilaBex.DataAccess.MainDAL
{
	/// <summary>Site configuration as plain values (prices, trial switch).</summary>
	public class GeneralDAL
	{
		/// <summary>Each Configuration row's ConfigValue keyed by its ConfigKey.</summary>
		public Hashtable RetrieveConfiguration()
		{
			Hashtable values = new Hashtable();
			foreach (DictionaryEntry e in global::BrilaBex.DBUtils.GeneralDBUtil.RetrieveConfiguration())
				values[e.Key] = ((global::Brilabex.Admin.Biz.Entity.Configuration)e.Value).ConfigValue;
			return values;
		}
	}
}
