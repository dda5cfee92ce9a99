/*
 * On every load, this page builds a RetrieveCandidateInfo from the current session and asks it to
 * retrieve the references of the candidate whose id is stored in the session. It then reads the
 * list stored under CANDIDATE_REFERENCES_LIST and binds it to the repeater. It also writes a
 * stylesheet link into a literal. Errors during retrieval or binding go to
 * ErrorHandler.HandleError, and the page still renders without the list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Framework;

namespace BrilaBex.UI.Candidate
{
	/// <summary>
	/// Shows the candidate's references.
	/// </summary>
	/// 
	
	public class SummarizeReferences : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Repeater rptReferences;
		protected System.Web.UI.WebControls.Panel pnlReferences;
		protected System.Web.UI.WebControls.Literal ltlLink;
		
		/// <summary>
		/// Null until Page_Load creates it, so candidateReferences must not run before that
		/// assignment.
		/// </summary>
		protected	BrilaBex.CommonClasses.RetrieveCandidateInfo	objRetrieveCandidateInfo = null;

		
		private void Page_Load(object sender, System.EventArgs e)
		{
			objRetrieveCandidateInfo = new BrilaBex.CommonClasses.RetrieveCandidateInfo(Session);

			candidateReferences();

			string globalStyle = ResolveUrl("~/UI/Images/main.css");

			ltlLink.Text = GeneralUtil.ReturnStyleSheetPath(globalStyle);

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



		#region candidateReferences
		/// <summary>
		/// Method to display the candidate's references
		/// </summary>
		private void candidateReferences()
		{
			ArrayList arrCandidateReferences = null;

			try
			{
				// If CANDIDATE_SID is missing, Convert.ToInt32 of a null object gives 0, and the
				// retrieval runs with id 0.
				int canSID = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));

				// The language code comes from the global resource Lingo. The session list is read
				// only after this call.
				objRetrieveCandidateInfo.retrieveCandidateReferences(canSID,GetGlobalResourceObject("Resources","Lingo").ToString());
				arrCandidateReferences = (ArrayList) BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_REFERENCES_LIST", Session);
			
				// A null or empty list skips binding, so the repeater renders nothing.
				if(arrCandidateReferences != null) 
				{
					if(arrCandidateReferences.Count > 0) 
					{
						this.candidateReferencesGUI(arrCandidateReferences);
					}
				
				}
			}
			catch(Exception ex) 
			{
				ErrorHandler.HandleError(ex);
			}
		}
		#endregion

		#region candidateReferencesGUI
		private void candidateReferencesGUI(ArrayList arrCandidateReferences) 
		{
			try
			{
				this.rptReferences.DataSource  = arrCandidateReferences;
				this.rptReferences.DataBind();
			}

			catch(Exception ex) 
			{
				ErrorHandler.HandleError(ex);
			}
		}
		#endregion
	}
}
