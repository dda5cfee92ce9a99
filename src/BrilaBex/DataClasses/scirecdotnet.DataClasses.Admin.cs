using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Reflection;

namespace scirecdotnet.DataClasses.Admin
{
	/// <summary>
	/// Base of the generated parameter classes: each public field Param_x is bound to the procedure's @x
	/// (a Null value as NULL); the fields named in Outputs are OUTPUT parameters read back after Execute.
	/// </summary>
	public abstract class ParametersBase
	{
		protected ParametersBase(bool useDefaultValue) { }

		/// <summary>The connection set up by SetUpConnection; Execute opens it when needed.</summary>
		public SqlConnection SqlConnection { get; set; }

		/// <summary>"" = appSettings ConnectionString.</summary>
		public void SetUpConnection(string connectionString)
		{
			SqlConnection = new SqlConnection(connectionString == "" ? ConfigurationManager.AppSettings["ConnectionString"] : connectionString);
		}

		protected virtual string[] Outputs { get { return new string[0]; } }

		internal SqlCommand Command(SqlConnection connection, string procedure)
		{
			SqlCommand command = new SqlCommand(procedure, connection) { CommandType = CommandType.StoredProcedure };
			foreach (FieldInfo field in GetType().GetFields())
			{
				if (!field.Name.StartsWith("Param_")) continue;
				string name = field.Name.Substring(6);
				INullable value = (INullable)field.GetValue(this);
				SqlParameter parameter = command.Parameters.AddWithValue("@" + name, value.IsNull ? (object)DBNull.Value : value);
				if (Array.IndexOf(Outputs, name) >= 0) parameter.Direction = ParameterDirection.InputOutput;
			}
			return command;
		}

		internal void ReadOutputs(SqlCommand command)
		{
			foreach (string name in Outputs)
			{
				FieldInfo field = GetType().GetField("Param_" + name);
				object value = command.Parameters["@" + name].Value;
				field.SetValue(this, value == null || value == DBNull.Value ? field.FieldType.GetField("Null").GetValue(null) : Activator.CreateInstance(field.FieldType, value));
			}
		}
	}

	/// <summary>
	/// Base of the generated procedure classes: runs the stored procedure named like the class. The reader
	/// forms read on a connection of their own that the reader closes, so the reader stays readable after
	/// the caller closes the parameters' SqlConnection and Connection.
	/// </summary>
	public abstract class StoredProcedureBase<P> where P : ParametersBase
	{
		readonly bool throwExceptionOnExecute;
		protected StoredProcedureBase(bool throwExceptionOnExecute) { this.throwExceptionOnExecute = throwExceptionOnExecute; }

		/// <summary>The connection the last Execute used (the parameters' SqlConnection).</summary>
		public SqlConnection Connection { get; private set; }

		SqlConnection Open(P parameters)
		{
			if (parameters.SqlConnection == null) parameters.SetUpConnection("");
			Connection = parameters.SqlConnection;
			if (Connection.State != ConnectionState.Open) Connection.Open();
			return Connection;
		}

		void Run(Action action)
		{
			try { action(); }
			catch (Exception) when (!throwExceptionOnExecute) { }
		}

		public void Execute(ref P parameters)
		{
			P p = parameters;
			Run(() =>
			{
				SqlCommand command = p.Command(Open(p), GetType().Name);
				command.ExecuteNonQuery();
				p.ReadOutputs(command);
			});
		}

		public void Execute(ref P parameters, ref DataSet dataSet)
		{
			P p = parameters; DataSet result = dataSet ?? new DataSet();
			Run(() => new SqlDataAdapter(p.Command(Open(p), GetType().Name)).Fill(result));
			dataSet = result;
		}

		public void Execute(ref P parameters, ref SqlDataReader reader, CommandBehavior behavior)
		{
			P p = parameters; SqlDataReader result = null;
			Run(() =>
			{
				if (p.SqlConnection == null) p.SetUpConnection("");
				Connection = p.SqlConnection;
				SqlConnection own = new SqlConnection(p.SqlConnection.ConnectionString);
				own.Open();
				result = p.Command(own, GetType().Name).ExecuteReader(behavior | CommandBehavior.CloseConnection);
			});
			reader = result;
		}

		public void Execute(ref P parameters, out SqlDataReader reader)
		{
			reader = null;
			Execute(ref parameters, ref reader, CommandBehavior.Default);
		}
	}
}
