using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.DBUtils;


namespace BrilaBex.UI.Candidate
{	
	/// <summary>
	/// Summary description for AfterPersonalInfoSaved.
	/// </summary>
	public class AfterPersonalInfoSaved : System.Web.UI.Page
	{
		
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);

		}
		#endregion
		#region Web Form Designer generated code
	
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);	
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The page needs a logged-in candidate. If the session item is missing, ToString
			// throws, and nothing here catches it.
			int iCandidateSid = Convert.ToInt32(Session["CandidateLogined"].ToString());
			if(CandidateDBUtil.CVWriteEnabled(iCandidateSid))
			{
				// Only ever shown from code. The button is never hidden here, so it stays at its
				// declared visibility when CV writing is disabled.
				btnNext.Visible = true;
			}
		}
		#region Event Handlers

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			//set valid
			this.Page.Validate();

			if(this.Page.IsValid)
			{
				// Passing true ends the response at once, so nothing after this runs.
				Response.Redirect("~/UI/candidate/resumebuilder/ProfessionalExperience/ExperienceTitle.aspx?SubIx=0",true);
			}
		}
		#endregion
		protected System.Web.UI.WebControls.Button btnNext;

	}
}
