/*
 * On a first request that carries an "sid" query value, runs the SetStatusClicked stored procedure
 * with that value as @userid, then closes the connection; postbacks and requests without "sid" do
 * nothing.
 */
using System;
using System.Web;
using System.Web.UI;


namespace Admin
{
	/// <summary>
	/// Summary description for Payment.
	/// </summary>
public class DemoEmployer : System.Web.UI.Page
{
	protected System.Web.UI.HtmlControls.HtmlHead Head1;
		
	protected void Page_Load(object sender, System.EventArgs e)
	{

        if (!IsPostBack )
        {
            if( Request.QueryString["sid"] != null)
            {

            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(
                 Microsoft.ApplicationBlocks.Data.SqlHelper.CONN_STRING_NON_DTC);
            conn.Open();

            System.Data.SqlClient.SqlDataAdapter oCommand = new System.Data.SqlClient.SqlDataAdapter();
            oCommand.SelectCommand = new System.Data.SqlClient.SqlCommand();
            oCommand.SelectCommand.Connection = conn;
            oCommand.SelectCommand.CommandType = System.Data.CommandType.StoredProcedure;
            oCommand.SelectCommand.CommandText = @"SetStatusClicked";
            // The parameter is declared as nvarchar of size 8, so the parameter cuts longer query
            // values to eight characters when sending.
            oCommand.SelectCommand.Parameters.Add("@userid", System.Data.SqlDbType.NVarChar, 8).Value=Request.QueryString["sid"];

            oCommand.SelectCommand.ExecuteNonQuery();	
            conn.Close();	           
             }
        }
	}			
}
}
