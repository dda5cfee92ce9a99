/*
 * Sets the hidden amount field to the fixed value "80" on every load, postbacks included.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace UI.Company
{
	public class Payment : System.Web.UI.Page
	{
        protected System.Web.UI.HtmlControls.HtmlInputHidden amount;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			amount.Value = "80";
		}
	}
}
