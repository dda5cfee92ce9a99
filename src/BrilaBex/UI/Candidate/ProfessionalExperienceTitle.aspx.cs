using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

namespace BrilaBex.UI.Candidate
{
	/// <summary>
	/// Summary description for ProfessionalExperienceTitle.
	/// </summary>
	public class ProfessionalExperienceTitle : BaseCandidate, BrilaBex.Interfaces.ICandidate
	{
		#region Global Variables
			

		#endregion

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
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region Event Handlers

		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{	
				//this code is necessary for the validator to fire
				//BEGIN
				this.Page.ClientScript.RegisterHiddenField(postEventSourceID,"btnNext");
				//END
							
				ShowHelp("CANDIDATE_PROF_EXP_TITLE", this);
				//this section gets execuited on only the first pass of the page render
				if(!IsPostBack)
				{
					ArrayList arrExperiences = null;
					

					// A null session item fails the empty-string test and is assigned as is.
					// TextBox.Text then reads back as empty.
					String profTitle = (string)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_PROF_EXP_TITLE",Session);
					if(!(profTitle == string.Empty))
					{
						txtJobTitle.Text = profTitle;
					}
					else
					{
						txtJobTitle.Text = string.Empty;
					}

					//if there are no professional experiences, if the query string contains an option=new we need to clear the Job Title so a New Professional Exp. can be added.
					arrExperiences = (ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_PROF_EXPERIENCE_FULL",Session);
					// With no option parameter and at least one stored experience, this page is
					// skipped for the details page. Any option value, not only new, clears the
					// title instead.
					if(Request.QueryString["option"] == null)
					{
						if(!(arrExperiences == null))
						{
							if(arrExperiences.Count > 0)
							{
								// Passing false does not end the request, so the rest of the
								// lifecycle still runs. The return skips only the remaining load
								// code.
								Response.Redirect("~/UI/candidate/resumebuilder/ProfessionalExperience/ProfessionalExperienceDetails.aspx", false);
								return;
							}
						}
					}
					else
					{
						txtJobTitle.Text = string.Empty;
					}
				}
			}
			catch(Exception exHandle)
			{
				// Load errors are passed on, and the page still renders.
				ErrorHandler.HandleError(exHandle);
			}
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// The button's postback has already run validation. That keeps IsValid readable here
			// without an explicit Validate call.
			if (Page.IsValid)
			{
				//set Job Title Session Variable
				BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PROF_EXP_TITLE", Session, txtJobTitle.Text);
				// The typed title is a new job (as Responsibilites' Add another starts one): the next pages work on it, not on a stored job.
				BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PROF_EXPERIENCE", Session, new CandidateProExperience());
				// These are dropped so that position and speciality choices from an earlier job
				// are not carried into the new one.
				BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.RemoveCandidateItem("PROEXP_GENERIC_POSITION", Session);
				BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.RemoveCandidateItem("PROEXP_FUNC_SPECIALITES", Session);

				// Passing false keeps the redirect from throwing a ThreadAbortException.
				Response.Redirect("~/UI/candidate/resumebuilder/ProfessionalExperience/ProfessionalExperienceDetails.aspx", false);
			}
		}
		#endregion

		#region ICandidate Members
		/// <summary>
		/// This functional currently does nothing for this GUI.
		/// </summary>
		/// <param name="objBusinessObject"></param>
		public void BuildGUIFromEntity(BaseBusinessObject objBusinessObject, String lingo)
		{
		}

		public void BuildEntityFromGUI(BaseBusinessObject objBusinessObject, String lingo)
		{
		}

		public void CreateEntity(BaseBusinessObject objBusinessObject, String lingo)
		{
		}

		public void UpdateEntity(BaseBusinessObject objBusinessObject, String lingo)
		{
		}

		public void DeleteEntity(Int32 iPrimaryKey)
		{
		}

		public System.Collections.ArrayList RetriveEntityByCandidateId(Int32 iCandidateSid, String lingo)
		{
			return null;
		}

		public BaseBusinessObject RetrieveEntityByPrimary(Int32 iPrimaryKey, string lingo)
		{
			return null;
		}
		#endregion

		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected System.Web.UI.WebControls.Image imgQuestion;
		protected System.Web.UI.WebControls.TextBox txtJobTitle;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.HtmlControls.HtmlTable Table1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected com.brilabex.template.MasterPage MPContainer;
	}
}
