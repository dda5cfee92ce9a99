/*
 * Each time the page loads, it adds one to ChineseCount on every row of the counts table, hands
 * the page to an InsertInfoByClick instance and redirects the browser elsewhere.
 */
namespace BrilaBex.zennovex.cn
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using Microsoft.ApplicationBlocks.Data;
	using BrilaBex.CommonClasses;

	/// <summary>
	/// Summary description for For_CV_Writer.
	/// </summary>
	public class For_CV_Writer : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			SqlConnection con = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC);
			con.Open();

			string str = "update counts set ChineseCount=ChineseCount+1";
			SqlCommand com = new SqlCommand(str,con);
			com.ExecuteNonQuery();
			con.Close();
			En.InsertInfo.InsertInfoByClick iic = new En.InsertInfo.InsertInfoByClick();
			iic.Insert(iic, this.Page);

			
			// Passing false lets the request finish normally instead of ending the response and
			// aborting the thread at this point.
			Response.Redirect("http://partner-site.example/m/cv-partner/chinese/For-CV-Writers.html", false);
		}
	}
}
