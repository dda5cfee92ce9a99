/*
 * Code-behind for a candidate mail page whose load handler does no work, so the page serves only
 * what its markup declares.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using UI.Common;

namespace UI.Candidate
{
	/// <summary>
	/// Summary description for Mail1Cn.
	/// </summary>
	public class Mail1Cn : System.Web.UI.Page
	{
		
        
		protected void Page_Load(object sender, System.EventArgs e)
		{
			
		}
	
	}
}
