using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

namespace BrilaBex.DBUtils
{
	/// <summary>Indexing helpers of the responsibility, achievement, winning-attribute and character phrases.</summary>
	public class GRWCIndexingDBUtil
	{
		/// <summary>The text with each word replaced by its root (RootWordsMaster of the language); other words stay.</summary>
		public string GetRootWords(string text, string lingo)
		{
			Hashtable roots = new Hashtable(StringComparer.OrdinalIgnoreCase);
			foreach (DataRow row in DbAccess.Table("SELECT word, rootWord FROM RootWordsMaster WHERE lingo = @p0", (lingo ?? "").ToLower()).Rows)
				roots[row["word"]] = row["rootWord"];
			return Regex.Replace(text ?? "", @"[\p{L}\p{N}]+", m => roots.ContainsKey(m.Value) ? (string)roots[m.Value] : m.Value);
		}
	}
}
