/*
 * Sets the protected url field that the control uses as the help link's path prefix. It is empty
 * for en-us and "chinese/" for zh-cn and for any other culture code, compared without regard to
 * case.
 */
using System.ComponentModel;
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrilaBex.UI.Templates
{
	/// <summary>
	///		Summary description for Template_Bottom.
	/// </summary>
	public class Template_Bottom : System.Web.UI.UserControl
	{

		/// <summary>
		/// Page_Load sets this on every request, postbacks included, so the empty default only
		/// matters before Load.
		/// </summary>
		protected string url = "";
		private void Page_Load(object sender, System.EventArgs e)
		{
			// set the url for the help button
			if (GetGlobalResourceObject("Resources","Lingo").ToString().ToLower() == "zh-cn")
			{
				url = "chinese/";
			}
			else if (GetGlobalResourceObject("Resources","Lingo").ToString().ToLower() == "en-us")
			{
				url = "";
			}
			else
			{
				url = "chinese/";
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

	}
}
