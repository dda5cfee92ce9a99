/*
 * Declares the controls of a candidate page built on the site's master-page template, with a
 * resume builder left panel and two localized text regions. Page_Load is empty, so everything the
 * page shows comes from these declared controls.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using com.brilabex.template;


namespace UI.Candidate
{
	/// <summary>
	/// PurchaseCVWriter 的摘要说明。
	/// </summary>
	public class PurchaseCVWriter : System.Web.UI.Page
	{
		protected com.brilabex.template.MasterPage MPContainer;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected BrilaBex.UI.Templates.ResumeBuilder_LeftPanel ResumeBuilder_LeftPanel1;
		protected System.Web.UI.WebControls.Localize resources2c;
		protected System.Web.UI.WebControls.Localize resources3c;

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web 窗体设计器生成的代码
		#endregion
	}
}
