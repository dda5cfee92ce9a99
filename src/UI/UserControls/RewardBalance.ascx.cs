using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Biz.Entity;
using System.Collections;

namespace UI.UserControls
{
	/// <summary>
	/// Summary description for RewardBalance.
	/// </summary>
	public class RewardBalance : UserControl
	{
		protected System.Web.UI.WebControls.DataGrid dgRewardBalance;
		private int candidateID;

		/// <summary>
		/// Must be set before Load on the first request. Later requests take the id from ViewState
		/// instead.
		/// </summary>
		public int CandidateID
		{
			set
			{
				candidateID = value;
			}
			get
			{
				return candidateID;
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}


		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				try
				{
					// Kept in ViewState because the field resets to 0 on each request, while binds
					// on postback need the id from the first render.
					this.ViewState["candidateID"] = candidateID.ToString();
					bindGridFromDB();
				}
				catch (Exception ex)
				{
					ErrorHandler.HandleError(ex);
				}
			}
		}

		public void bindGridFromDB()
		{	
			// Overwrites the field from ViewState. Calling this before the first Page_Load throws,
			// because the entry is still null.
			candidateID = int.Parse(this.ViewState["candidateID"].ToString());
			ArrayList grdRecords = OpenJobStatusDBUtil.GetRewardBalanceDetail(candidateID, false);
			dgRewardBalance.DataSource = grdRecords;
			dgRewardBalance.DataBind();
		}		
	}
}
