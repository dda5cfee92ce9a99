using System.Data.SqlClient;

namespace BrilaBex.Tests
{
    public static class Db
    {
        /// <summary>Runs SQL with @p0, @p1, ... bound to the values; returns the first column of the first row.</summary>
        public static object Scalar(this Site site, string sql, params object[] values)
        {
            using (var c = new SqlConnection(site.ConnectionString))
            {
                c.Open();
                var cmd = new SqlCommand(sql, c);
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }
    }
}
