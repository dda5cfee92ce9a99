using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace UI.Company.NewJob
{
	/// <summary>
	/// Summary description for RankingDisplayEditCharacteristics.
	/// </summary>
	public class RankingDisplayEditCharacteristics : System.Web.UI.Page
	{
		/// <summary>
		/// Placeholder page with no behaviour; Page_Load is wired in InitializeComponent only so
		/// the designer pattern stays intact.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code

		/// <summary>
		/// InitializeComponent must run before base.OnInit so the Load handler is attached before
		/// the page raises Load.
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
