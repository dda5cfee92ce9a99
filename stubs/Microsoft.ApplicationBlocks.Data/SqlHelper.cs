// Stand-in for the outside library Microsoft.ApplicationBlocks.Data (not served by NuGet): only the
// members the site calls, doing the plain ADO.NET work on the connection they are given.
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.ApplicationBlocks.Data
{
    public sealed class SqlHelper
    {
        /// <summary>The site's connection string: appSettings ConnectionString.</summary>
        public static string CONN_STRING_NON_DTC => ConfigurationManager.AppSettings["ConnectionString"];

        static SqlCommand Command(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] parameters)
        {
            if (connection.State != ConnectionState.Open) connection.Open();
            var command = new SqlCommand(commandText, connection) { CommandType = commandType };
            if (parameters != null) command.Parameters.AddRange(parameters);
            return command;
        }

        public static DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            var ds = new DataSet();
            using (var command = Command(connection, commandType, commandText, commandParameters))
            {
                new SqlDataAdapter(command).Fill(ds);
                command.Parameters.Clear();
            }
            return ds;
        }

        public static int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (var command = Command(connection, commandType, commandText, commandParameters))
            {
                int rows = command.ExecuteNonQuery();
                command.Parameters.Clear();
                return rows;
            }
        }

        public static object ExecuteScalar(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (var command = Command(connection, commandType, commandText, commandParameters))
            {
                object value = command.ExecuteScalar();
                command.Parameters.Clear();
                return value;
            }
        }
    }
}
