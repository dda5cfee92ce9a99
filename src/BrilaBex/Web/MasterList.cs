/*
 * Fills ASP.NET list controls from one database table per list: each row's id becomes the item
 * value and its English or Chinese name the text. Each list class supplies a MasterList holding
 * the table and column names; Initialize sets its connection string and parent filter, and Fill
 * queries, rebuilds the items and restores a selection. MasterDropDownList adds a "0" placeholder
 * item; MasterListBox does not. SelectedId reads the chosen id back and returns 0 when there is
 * none.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Threading;
using System.Web.UI.WebControls;

namespace scirecdotnet.Web
{
	/// <summary>
	/// Fills the data-bound list controls (scirecdotnet.Web.DropDownLists, .ListBoxes,
	/// BrilaBex.Web.DropDownLists) from their master tables: value = the row's sid, text = the English
	/// or Chinese name by lingo (Chinese falls back to English when empty).
	/// </summary>
	internal sealed class MasterList
	{
		/// <summary>
		/// Set once by the constructor. nameZhCnColumn, parentColumn and where may be null, and
		/// then they drop out of the query.
		/// </summary>
		readonly string table, idColumn, nameColumn, nameZhCnColumn, parentColumn, where;
		/// <summary>
		/// An empty value is resolved at Fill time to appSettings ConnectionString, so Fill also
		/// works when Initialize was never called.
		/// </summary>
		string connectionString = "";
		/// <summary>
		/// Used only when parentColumn is set; Null is sent to the query as 0.
		/// </summary>
		SqlInt32 parentId = SqlInt32.Null;

		public MasterList(string table, string idColumn, string nameColumn, string nameZhCnColumn, string parentColumn = null, string where = null)
		{
			this.table = table; this.idColumn = idColumn; this.nameColumn = nameColumn;
			this.nameZhCnColumn = nameZhCnColumn; this.parentColumn = parentColumn; this.where = where;
		}

		/// <summary>"" = appSettings ConnectionString; parentId limits child lists (provinces of a country).</summary>
		public void Initialize(string connectionString, SqlInt32 parentId)
		{
			this.connectionString = connectionString;
			this.parentId = parentId;
		}

		public static bool IsChinese(string lingo)
		{
			// Any culture beginning with "zh", in any case ("zh-CN", "ZH-TW"), counts as Chinese;
			// null counts as "" and gives false.
			return (lingo ?? "").StartsWith("zh", StringComparison.OrdinalIgnoreCase);
		}

		public static string CurrentLingo
		{
			get { return Thread.CurrentThread.CurrentUICulture.Name; }
		}

		/// <summary>Refills the items; selects selectId when given, else the previous selection if still listed.</summary>
		public void Fill(ListControl list, SqlInt32 selectId, string lingo, bool placeholder)
		{
			// Read before Items.Clear erases it, so a postback can keep the user's choice.
			string previous = list.SelectedIndex >= 0 ? list.SelectedValue : null;
			string conn = string.IsNullOrEmpty(connectionString) ? ConfigurationManager.AppSettings["ConnectionString"] : connectionString;
			// The column order is fixed: row[0] is the id, row[1] the English name, row[2] the
			// Chinese name; the reads below depend on it.
			string sql = "SELECT " + idColumn + ", " + nameColumn + (nameZhCnColumn != null ? ", " + nameZhCnColumn : "") + " FROM " + table;
			// For example, where "A = 1" with a parent column P gives "WHERE A = 1 AND P =
			// @parent"; with neither, no WHERE clause is added.
			string condition = where;
			if (parentColumn != null)
				condition = (condition != null ? condition + " AND " : "") + parentColumn + " = @parent";
			if (condition != null) sql += " WHERE " + condition;
			sql += " ORDER BY " + idColumn;
			DataTable rows = new DataTable();
			using (SqlConnection connection = new SqlConnection(conn))
			using (SqlCommand command = new SqlCommand(sql, connection))
			{
				if (parentColumn != null)
					command.Parameters.AddWithValue("@parent", parentId.IsNull ? 0 : parentId.Value);
				// SqlDataAdapter.Fill opens and closes the connection itself when it is not
				// already open.
				new SqlDataAdapter(command).Fill(rows);
			}
			bool chinese = IsChinese(lingo);
			list.Items.Clear();
			if (placeholder)
				list.Items.Add(new ListItem(chinese ? "-- 请选择 --" : "-- Select --", "0"));
			foreach (DataRow row in rows.Rows)
			{
				string text = Convert.ToString(row[1]);
				// A Chinese name that is null or empty falls back to the English text.
				if (chinese && nameZhCnColumn != null && !row.IsNull(2) && Convert.ToString(row[2]).Length > 0)
					text = Convert.ToString(row[2]);
				list.Items.Add(new ListItem(text, Convert.ToString(row[0])));
			}
			// An explicit selectId wins; otherwise the earlier value is used. When the chosen
			// value is no longer listed, no item is selected.
			string select = !selectId.IsNull ? selectId.Value.ToString() : previous;
			ListItem item = select != null ? list.Items.FindByValue(select) : null;
			// Leaves at most one item selected.
			list.ClearSelection();
			if (item != null) item.Selected = true;
		}

		/// <summary>The selected row's sid; 0 when nothing (or the placeholder) is selected.</summary>
		public static SqlInt32 SelectedId(ListControl list)
		{
			int id;
			// A selection that is missing or not numeric gives SqlInt32(0), never SqlInt32.Null.
			return list.SelectedIndex >= 0 && int.TryParse(list.SelectedValue, out id) ? new SqlInt32(id) : new SqlInt32(0);
		}
	}

	/// <summary>The members shared by the data-bound drop-down lists.</summary>
	public abstract class MasterDropDownList : DropDownList
	{
		/// <summary>
		/// Each concrete list supplies its table definition here.
		/// </summary>
		internal abstract MasterList Master { get; }

		/// <summary>
		/// Resets the parent filter to Null, which the query then sends as 0.
		/// </summary>
		public void Initialize(string connectionString) { Master.Initialize(connectionString, SqlInt32.Null); }
		public void RefreshData() { RefreshData(SqlInt32.Null, MasterList.CurrentLingo); }
		public void RefreshData(string lingo) { RefreshData(SqlInt32.Null, lingo); }
		public void RefreshData(SqlInt32 selectId) { RefreshData(selectId, MasterList.CurrentLingo); }
		public void RefreshData(SqlInt32 selectId, string lingo) { Master.Fill(this, selectId, lingo, true); }
		public SqlInt32 SelectedRecordID { get { return MasterList.SelectedId(this); } }
	}

	/// <summary>The members shared by the data-bound list boxes (no placeholder item).</summary>
	public abstract class MasterListBox : ListBox
	{
		internal abstract MasterList Master { get; }

		public void Initialize(string connectionString) { Master.Initialize(connectionString, SqlInt32.Null); }
		public void RefreshData() { RefreshData(SqlInt32.Null, MasterList.CurrentLingo); }
		public void RefreshData(string lingo) { RefreshData(SqlInt32.Null, lingo); }
		/// <summary>
		/// No placeholder item, so an unselected list box reports 0 through SelectedRecordID.
		/// </summary>
		public void RefreshData(SqlInt32 selectId, string lingo) { Master.Fill(this, selectId, lingo, false); }
		public SqlInt32 SelectedRecordID { get { return MasterList.SelectedId(this); } }
	}
}
