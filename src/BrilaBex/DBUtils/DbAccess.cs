using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace BrilaBex.DBUtils
{
	/// <summary>
	/// Runs SQL on the site's database (SqlHelper.CONN_STRING_NON_DTC); the values are bound in order
	/// to @p0, @p1, ... (null as DBNull).
	/// </summary>
	internal static class DbAccess
	{
		static SqlParameter[] Parameters(object[] values)
		{
			SqlParameter[] result = new SqlParameter[values.Length];
			for (int i = 0; i < values.Length; i++)
				result[i] = new SqlParameter("@p" + i, values[i] ?? DBNull.Value);
			return result;
		}

		public static DataTable Table(string sql, params object[] values)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
				return SqlHelper.ExecuteDataset(conn, CommandType.Text, sql, Parameters(values)).Tables[0];
		}

		/// <summary>
		/// The rows as entities of type T: each column sets the property of the same name (any case);
		/// the column "(type name)Sid" sets Sid. Null values leave the property as it is.
		/// </summary>
		public static ArrayList List<T>(string sql, params object[] values) where T : new()
		{
			ArrayList list = new ArrayList();
			DataTable table = Table(sql, values);
			foreach (DataRow row in table.Rows)
			{
				T item = new T();
				foreach (DataColumn column in table.Columns)
				{
					PropertyInfo property = typeof(T).GetProperty(column.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
					if (property == null && string.Equals(column.ColumnName, typeof(T).Name + "Sid", StringComparison.OrdinalIgnoreCase))
						property = typeof(T).GetProperty("Sid");
					if (property == null || !property.CanWrite || row.IsNull(column)) continue;
					Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
					property.SetValue(item, type.IsEnum ? Enum.ToObject(type, row[column]) : Convert.ChangeType(row[column], type));
				}
				list.Add(item);
			}
			return list;
		}

		public static int Execute(string sql, params object[] values)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
				return SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql, Parameters(values));
		}

		public static object Scalar(string sql, params object[] values)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
				return SqlHelper.ExecuteScalar(conn, CommandType.Text, sql, Parameters(values));
		}
	}
}
