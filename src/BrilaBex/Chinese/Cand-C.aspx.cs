/*
 * Hands the page to InsertInfoByClick.Insert, then redirects to a fixed static HTML page under the
 * Chinese site. The redirect passes endResponse false, so page processing continues after the
 * redirect is queued.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using En.InsertInfo;

namespace BrilaBex.Chinese
{
	/// <summary>
	/// Summary description for Cand_C.
	/// </summary>
	public class Cand_C : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
	
	
		protected void Page_Load(object sender, System.EventArgs e)
		{

            InsertInfoByClick inserter = new InsertInfoByClick();
            inserter.Insert(inserter, this.Page);
            Response.Redirect("http://cn.jobsite.example/m/chinese/Cand-C.html", false);
			
		}
	}
}
