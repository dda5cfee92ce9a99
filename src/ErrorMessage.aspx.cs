/*
 * Writes the fixed text "hwt test" as the response body each time this page loads.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

/// <summary>
/// Summary description for ErrorMessage.
/// </summary>
public class ErrorMessage : Page
{
	protected void Page_Load(object sender, System.EventArgs e)
	{
		Response.Write("hwt test");
	}
}
