/*
 * Runs stored procedures through reflection. Parameter classes declare public SqlTypes fields
 * named Param_x, and ProcedureParameters.Run sends each one as @x and returns all result sets in a
 * DataSet. The StoredProcedures wrappers only call Run with their procedure's name.
 * Abstract_CompanyUsers follows the same path to load one user row into its Col_* fields.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Reflection;

namespace Brilabex.Admin.Framework.DataClasses
{
	/// <summary>
	/// Input of a generated stored-procedure wrapper: each public field Param_x is the procedure's
	/// parameter @x (a null value is sent as NULL).
	/// </summary>
	public abstract class ProcedureParameters
	{
		/// <summary>
		/// This is created by SetUpConnection, or lazily by Run. The SqlDataAdapter opens and
		/// closes it around Fill when it is closed.
		/// </summary>
		public SqlConnection SqlConnection;

		/// <summary>Connects to the given connection string; "" means appSettings ConnectionString.</summary>
		public void SetUpConnection(string connectionString)
		{
			// A null string also falls back to appSettings. Each call replaces the previous
			// connection object.
			SqlConnection = new SqlConnection(connectionString == null || connectionString.Length == 0 ? ConfigurationManager.AppSettings["ConnectionString"] : connectionString);
		}

		/// <summary>Runs the stored procedure of this name with the Param_* fields and returns its result sets.</summary>
		internal DataSet Run(string procedure)
		{
			if (SqlConnection == null) SetUpConnection("");
			using (SqlCommand command = new SqlCommand(procedure, SqlConnection) { CommandType = CommandType.StoredProcedure })
			{
				foreach (FieldInfo field in GetType().GetFields())
				{
					// GetFields also returns SqlConnection and any other public field; only
					// Param_-prefixed fields become arguments.
					if (!field.Name.StartsWith("Param_")) continue;
					// Every Param_ field must be an SqlTypes struct, or this cast throws. An
					// unassigned field holds its type's default, which reports IsNull, so it goes
					// as NULL; for example, @companySid does when Refresh sets only
					// Param_companyUserSid.
					INullable value = (INullable)field.GetValue(this);
					// Substring(6) drops the Param_ prefix, so Param_companySid becomes
					// @companySid. A non-null value is read through the struct's Value property,
					// and AddWithValue infers the SQL type from it.
					command.Parameters.AddWithValue("@" + field.Name.Substring(6), value.IsNull ? DBNull.Value : field.FieldType.GetProperty("Value").GetValue(value));
				}
				DataSet result = new DataSet();
				// Fill puts each result set in its own table, with Tables[0] first. Callers that
				// index Tables[0] need the procedure to return at least one result set.
				new SqlDataAdapter(command).Fill(result);
				return result;
			}
		}
	}
}

namespace Brilabex.Admin.Framework.DataClasses.Parameters
{
	/// <summary>
	/// The bool constructor argument of each parameter and wrapper class here is ignored.
	/// </summary>
	public class spS_CompanyUsers : ProcedureParameters
	{
		public SqlInt32 Param_companySid, Param_companyUserSid;
		public spS_CompanyUsers(bool initialize) { }
	}

	public class spI_CompanyUsers : ProcedureParameters
	{
		public SqlInt32 Param_companySid, Param_userType;
		public SqlString Param_firstName, Param_middleName, Param_lastName, Param_emailAddress, Param_password;
		public SqlBoolean Param_isAdmin;
		public spI_CompanyUsers(bool initialize) { }
	}

	public class spU_CompanyUsers : ProcedureParameters
	{
		public SqlInt32 Param_companyUserSid, Param_userType;
		public SqlString Param_firstName, Param_middleName, Param_lastName, Param_emailAddress, Param_password;
		public SqlBoolean Param_isAdmin;
		public spU_CompanyUsers(bool initialize) { }
	}

	public class spU_Company : ProcedureParameters
	{
		public SqlInt32 Param_companySid, Param_countrySid, Param_ProvinceSid;
		public SqlString Param_Address1, Param_Address2, Param_Address3, Param_city, Param_description, Param_Division, Param_Fax1Countrycode,
			Param_Fax2Areacode, Param_Fax3Fax, Param_name, Param_Phone1Countrycode, Param_Phone2Areacode, Param_Phone3Phone, Param_PhoneExt, Param_ZipCode;
		public SqlBinary Param_logo, Param_minilogo;
		public SqlByte Param_size, Param_environment;
		public spU_Company(bool initialize) { }
	}
}

namespace Brilabex.Admin.Framework.DataClasses.StoredProcedures
{
	using P = Brilabex.Admin.Framework.DataClasses.Parameters;

	/// <summary>The company's users (or one user): companyUserSid, names, emailAddress, userType (its name), isAdmin.</summary>
	public class spS_CompanyUsers
	{
		public spS_CompanyUsers(bool initialize) { }
		/// <summary>
		/// This replaces result with the DataSet from Run; parameters is passed by ref but never
		/// reassigned.
		/// </summary>
		public void Execute(ref P.spS_CompanyUsers parameters, ref DataSet result) { result = parameters.Run("spS_CompanyUsers"); }
	}

	public class spI_CompanyUsers
	{
		public spI_CompanyUsers(bool initialize) { }
		/// <summary>
		/// Any result set the procedure returns is discarded.
		/// </summary>
		public void Execute(ref P.spI_CompanyUsers parameters) { parameters.Run("spI_CompanyUsers"); }
	}

	public class spU_CompanyUsers
	{
		public spU_CompanyUsers(bool initialize) { }
		public void Execute(ref P.spU_CompanyUsers parameters) { parameters.Run("spU_CompanyUsers"); }
	}

	public class spU_Company
	{
		public spU_Company(bool initialize) { }
		public void Execute(ref P.spU_Company parameters) { parameters.Run("spU_Company"); }
	}
}

namespace Brilabex.Admin.Framework.AbstractClasses
{
	/// <summary>One CompanyUsers row, read with spS_CompanyUsers.</summary>
	public class Abstract_CompanyUsers
	{
		readonly string connectionString;
		public SqlString Col_firstName, Col_middleName, Col_lastName, Col_emailAddress, Col_password;
		public SqlInt32 Col_userType, Col_companySid;

		public Abstract_CompanyUsers(string connectionString) { this.connectionString = connectionString; }

		public void Reset()
		{
			Col_firstName = Col_middleName = Col_lastName = Col_emailAddress = Col_password = SqlString.Null;
			Col_userType = Col_companySid = SqlInt32.Null;
		}

		public void Refresh(SqlInt32 companyUserSid)
		{
			// Clearing first means a missing row leaves every Col_ field Null instead of holding
			// values from an earlier Refresh.
			Reset();
			DataClasses.Parameters.spS_CompanyUsers parameters = new DataClasses.Parameters.spS_CompanyUsers(true);
			parameters.SetUpConnection(connectionString);
			parameters.Param_companyUserSid = companyUserSid;
			DataTable table = parameters.Run("spS_CompanyUsers").Tables[0];
			if (table.Rows.Count == 0) return;
			DataRow row = table.Rows[0];
			// This local helper turns a DBNull cell into SqlString.Null and any other value into
			// its ToString text.
			SqlString Text(string column) { return row.IsNull(column) ? SqlString.Null : new SqlString(row[column].ToString()); }
			Col_firstName = Text("firstName");
			Col_middleName = Text("middleName");
			Col_lastName = Text("lastName");
			Col_emailAddress = Text("emailAddress");
			Col_password = Text("password");
			// Convert.ToInt32 accepts any numeric column type. The result can be cast to the
			// UserType enum (members 1 to 3), but nothing here checks the range.
			Col_userType = row.IsNull("userTypeSid") ? SqlInt32.Null : new SqlInt32(Convert.ToInt32(row["userTypeSid"]));
			Col_companySid = row.IsNull("companySid") ? SqlInt32.Null : new SqlInt32(Convert.ToInt32(row["companySid"]));
		}
	}
}

namespace Brilabex.Admin.Framework.Helper
{
	/// <summary>Kinds of company user (UserType.userTypeSid).</summary>
	public enum UserType { CompanyManualInputUser = 1, CompanyUser = 2, CompanyAdminUser = 3 }
}
