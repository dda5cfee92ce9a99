/*
 * Hands the current page to InsertInfoByClick.Insert, then redirects the browser to a fixed static
 * HTML page. Passing false to Redirect lets the rest of the page lifecycle run instead of ending
 * the response at once.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using En.InsertInfo;

    

namespace BrilaBex
{
    /// <summary>
    /// Summary description for Cand_E.
    /// </summary>
    public class Cand_E : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
     

        protected void Page_Load(object sender, System.EventArgs e)
        {
           
            InsertInfoByClick inserter = new InsertInfoByClick();
            inserter.Insert(inserter, this.Page);
           Response.Redirect( "http://www.jobsite.example/Cand-E.html", false);
           
                      
            
        }
    }
}
