/*
 * Marks a user's status as clicked: on a first request that carries a "sid" query value, it runs
 * the stored procedure SetStatusClicked with that value as @userid.
 */
using System;
using System.Data.SqlClient;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Framework;
using Microsoft.ApplicationBlocks.Data;
using System.Data;

/// <summary>
///		Summary description for Default3.
/// </summary>
public partial class Default3 : System.Web.UI.Page
{

	#region Page_Load

	/// <summary>
	/// OnLoad Event handler.
	/// </summary>
	/// <param name="sender">The Source.</param>
	/// <param name="e">EventArgs.</param>
	protected void Page_Load(object sender, System.EventArgs e)
	{
		if ( !IsPostBack && Request.QueryString["sid"] != null )
		{
            // The adapter only carries the command; ExecuteNonQuery runs it directly, so nothing
            // is filled.
            SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC);
			conn.Open();
			SqlDataAdapter cmd = new SqlDataAdapter();
			cmd.SelectCommand = new SqlCommand();
			cmd.SelectCommand.Connection = conn;
			cmd.SelectCommand.CommandType = CommandType.StoredProcedure;
			cmd.SelectCommand.CommandText = "SetStatusClicked";
			// Set input params
			cmd.SelectCommand.Parameters.Add("@userid", System.Data.SqlDbType.NVarChar,8).Value = Request.QueryString["sid"];
			cmd.SelectCommand.ExecuteNonQuery();
			conn.Close();
		}
	}
	#endregion
}
