/*
 * On first load with an sid query value, runs the stored procedure SetStatusClicked with that
 * value as @userid and nothing else. With no sid, or on postback, the page does no work.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;

using Microsoft.ApplicationBlocks.Data;

namespace UI.Company
{
	/// <summary>
	/// Marks the demo account of the given user as clicked.
	/// </summary>
	public class DemoCompany : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;

		/// <summary>
		/// No InitializeComponent hooks Load in this class, so this handler runs only through
		/// ASP.NET's name-based event wiring.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack && this.Request.QueryString["sid"] != null)
			{
				SqlConnection connection = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC);
				connection.Open();

				SqlDataAdapter adapter = new SqlDataAdapter();
				adapter.SelectCommand = new SqlCommand();
				adapter.SelectCommand.Connection = connection;
				adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
				adapter.SelectCommand.CommandText = "SetStatusClicked";
				// The parameter is NVarChar of size 8, so a longer sid is cut to its first 8
				// characters when sent.
				adapter.SelectCommand.Parameters.Add("@userid", SqlDbType.NVarChar, 8).Value = this.Request.QueryString["sid"];
				adapter.SelectCommand.ExecuteNonQuery();

				connection.Close();
			}
		}
	}
}
