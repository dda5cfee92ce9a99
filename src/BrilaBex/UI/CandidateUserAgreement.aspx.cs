using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;
using BrilaBex.Interfaces;

namespace BrilaBex.UI
{
	/// <summary>
	/// Summary description for CandidateUserAgreement.
	/// </summary>
	public class CandidateUserAgreement : System.Web.UI.Page
	{	
		protected com.brilabex.template.MasterPage MPContainer;
	
		/// <summary>
		/// Page with no server behaviour; the agreement content comes from the markup alone.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

        #region Web Form Designer generated code
		
        /// <summary>
        /// InitializeComponent runs before base.OnInit so the Load handler is attached in time.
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
