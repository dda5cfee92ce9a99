using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using BrilaBex.DBUtils;
using System.Web.UI;

namespace UI.Templates
{
    /// <summary>
    ///		Summary description for SuperAdmin_LeftPanel.
    /// </summary>
    public class SuperAdmin_LeftPanel : System.Web.UI.UserControl
    {
		
		/// <summary>
		/// Has no work to do, though the Load wiring in InitializeComponent still calls it on every
		/// request.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so Page_Load is attached before the load
		/// phase.
		/// </summary>
		override protected void OnInit(EventArgs e)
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
