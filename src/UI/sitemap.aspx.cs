using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;

namespace UI
{
	public class sitemap : System.Web.UI.Page
	{
		/// <summary>
		/// Relative path prefix put in front of sitemap links, chosen by the resource language.
		/// </summary>
		protected	string url;

		private	void Page_Load(object sender, System.EventArgs e)
		{
			// Every language except en-us, including unknown ones, gets the "chinese/" prefix.
			if(GetGlobalResourceObject("Resources","Lingo").ToString().ToLower() == "zh-cn")
			{
				url = "chinese/";
			}
			else if(GetGlobalResourceObject("Resources","Lingo").ToString().ToLower() == "en-us")
			{
				url = "";
			}
			else
			{
				url = "chinese/";
			}
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

	}
}
