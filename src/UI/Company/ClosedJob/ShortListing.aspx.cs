using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Biz.Entity;
using Admin;
using System.Data.SqlClient;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using System.Web.UI;
using Gensx.Web.UI;
using BrilaBex.Interfaces;
using Brilabex.Admin.Framework;
using UI.UserControls;


namespace UI.Company.ClosedJob
{
	public class ShortListing : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblJobPositionSid;
		protected System.Web.UI.WebControls.Label lblJobPositionName;
		/// <summary>
		/// This page never sets the candidate count label.
		/// </summary>
		protected System.Web.UI.WebControls.Label lblNoOfCandidates;
		protected UI.UserControls.ShortList shortList;

		
		/// <summary>
		/// Filled only on the first request; view state keeps the label text across postbacks. A
		/// null position leaves the labels at their markup text.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
			if(!IsPostBack)
			{
				Position position = shortList.GetPositionDetailsFromPositionSid(lingo);
				if (null != position)
				{
					lblJobPositionSid.Text			= position.Sid.ToString();
					lblJobPositionName.Text			= position.positionName;
				}
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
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
	}
}
