/*
 * Code-behind for the payment failure page. It declares the form and the shared top and bottom
 * template controls, and its Load handler does nothing.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.UI.Templates;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using Brilabex.Admin.Biz.Entity;


namespace UI.Payment
{
	public class Fail : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected BrilaBex.UI.Templates.Template_Top Template_Top1;
		protected BrilaBex.UI.Templates.Template_Bottom Template_Bottom1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
		} 
	}
}
