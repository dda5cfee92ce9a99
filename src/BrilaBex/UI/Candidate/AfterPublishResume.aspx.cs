using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.DBUtils;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
namespace BrilaBex.UI.Candidate
{
	/// <summary>
	/// Summary description for AfterPublishResume.
	/// </summary>
	public class AfterPublishResume : System.Web.UI.Page
	{
	
		#region Web Form Designer generated code
		/// <summary>
		/// Hooks Page_Load before base initialization. The handler does nothing, and this page
		/// derives from Page rather than BaseCandidate, so no candidate login check runs here.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{				InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Handles the Page Load event.
		/// </summary>
		/// <param name="sender">Object upon which the event is generated.</param>
		/// <param name="e">The arguments pertaining to the event.</param>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
