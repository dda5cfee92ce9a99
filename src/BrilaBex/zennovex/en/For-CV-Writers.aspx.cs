/*
 * Counts a visit to this English CV-writers entry page, records the click, then sends the browser
 * to an external page.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace BrilaBex.zennovex.en
{
	public class For_CV_Writer : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			System.Data.SqlClient.SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC);
			conn.Open();
			// The statement has no WHERE clause, so EnglishCount is incremented on every row of
			// Counts.
			string sqlStr="update Counts set  EnglishCount = EnglishCount + 1";

			System.Data.SqlClient.SqlCommand command = new SqlCommand(sqlStr,conn);
			command.ExecuteNonQuery();
			conn.Close();
			En.InsertInfo.InsertInfoByClick ii=new En.InsertInfo.InsertInfoByClick();
			ii.Insert(ii,this.Page);
			// Passing false lets the request finish without aborting the thread.
			Response.Redirect("http://cvpartner.example/m/cv-writers/For-CV-Writers.html", false);

		}
	}
}
