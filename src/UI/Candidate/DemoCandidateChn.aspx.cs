/*
 * Records a click for a user: on a first, non-postback request carrying a "sid" query value, it
 * runs the stored procedure SetStatusClicked with that value as @userid. Any other request leaves
 * the page with nothing to do.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace UI.Candidate
{
	/// <summary>
	/// Summary description for DemoCandidateChn.
	/// </summary>
	public class DemoCandidateChn : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Both checks are needed: postbacks are skipped, and without "sid" there is no user to
			// pass.
			if(!IsPostBack && Request.QueryString["sid"] !=null)
			{
				SqlConnection myConnection = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC);

				myConnection.Open();

				SqlDataAdapter myCommand = new SqlDataAdapter();
				myCommand.SelectCommand = new SqlCommand();

				myCommand.SelectCommand.Connection=myConnection;
				
				myCommand.SelectCommand.CommandType = CommandType.StoredProcedure;
				myCommand.SelectCommand.CommandText = "SetStatusClicked";
				myCommand.SelectCommand.Parameters.Add("@userid",SqlDbType.NVarChar,8).Value = Request.QueryString["sid"];
				// The adapter only holds the command; ExecuteNonQuery runs the procedure and reads
				// no result set.
				myCommand.SelectCommand.ExecuteNonQuery();

				myConnection.Close();
			}
		}
	}
}
