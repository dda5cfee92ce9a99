using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using System.Resources;
using System.Web.UI.WebControls.WebParts;

namespace UI.Candidate.SummarizationAndView
{
	/// <summary>
	/// Summary description for SummarizeQualifications.
	/// </summary>
	public class SummarizeQualifications : System.Web.UI.Page
	{
		public SummarizeQualifications()
		{
		}
		#region Global Variables
		protected RetrieveCandidateInfo objRetrieveCandidateInfo = null;
		protected System.Web.UI.WebControls.Repeater rptQualification;
		ArrayList arrQualifications = null;
		
		#endregion
		#region WebFormCode
		
		protected System.Web.UI.WebControls.Panel pnlQualifications;
		#endregion
		protected System.Web.UI.HtmlControls.HtmlTableCell tdQualification;

		protected System.Web.UI.WebControls.Literal ltllink;
		#region Event Handlers

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Read outside any try. A missing Lingo resource throws here.
			string strLingo = this.GetGlobalResourceObject("Resources","Lingo").ToString();
			objRetrieveCandidateInfo = new RetrieveCandidateInfo(Session);
			candidateQualification(strLingo);
			
			//since the default path of CSS is http://<server name>/images/main.css. By calling the below method 
			//path name is altered depending upon the presence of Virtual Directory 
			string strStyleSheetPath = this.ResolveUrl("~/UI/Images/main.css");
			ltllink.Text = GeneralUtil.ReturnStyleSheetPath(strStyleSheetPath);
		}
		#endregion
		#region private Functions

		/// <summary>
		/// this function invoks the business object to retrieve Qualification information. will be invoked on Page_Load
		/// </summary>
		/// <param name="lingo"></param>
		private void candidateQualification(String lingo)
		{
			try
			{
				// This call fills the session list that is read just below, so the order must
				// stay. A missing CANDIDATE_SID converts to 0.
				objRetrieveCandidateInfo.retrieveCandidateQualification(Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session)),lingo);

				arrQualifications = (ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_QUALIFICATION_LIST",Session);

				// A null list leaves the panel visible with the repeater unbound. Only an empty
				// list hides it.
				if(arrQualifications !=null)
				{
					if(arrQualifications.Count >0)
					{
						candidateQualificationGUI(arrQualifications);
					}
					else
					{
						pnlQualifications.Visible = false;
					}
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}

		}
		
		#endregion
		#region Private Functions

		/// <summary>
		/// function that builds the GUI from a  ArrayList
		/// </summary>
		///pass the arraylist of type CandidateQualification
		private void candidateQualificationGUI(ArrayList arrQualifications)
			{
				try
				{
					rptQualification.DataSource = arrQualifications;
					rptQualification.DataBind();
				}
				catch(Exception ex)
				{
					ErrorHandler.HandleError(ex);
				}
			}
		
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
			this.rptQualification.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.rptQualification_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region Event Handlers
		private void rptQualification_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			CandidateQualification objCandidateQualification = null;
			
			// The item's index must be a position in arrQualifications. The repeater is bound to
			// that same list, and this line sits outside the try.
			objCandidateQualification = (CandidateQualification)(arrQualifications[e.Item.ItemIndex]);
			try
			{
				// The shared field is reassigned to the cell inside the current item.
				tdQualification = (HtmlTableCell) e.Item.FindControl("tdQualification");

				// Every entry ends with BR, so each qualification always takes nine lines, even
				// where a value is empty.
				tdQualification.InnerHtml += HttpUtility.HtmlEncode(objCandidateQualification.degreeName) + "<BR>";
				tdQualification.InnerHtml += HttpUtility.HtmlEncode(objCandidateQualification.profCertName) + "<BR>";
				// A year of 0 or less prints a blank line, which keeps the nine-line layout.
				if(objCandidateQualification.gradYear>0)
				{
					tdQualification.InnerHtml += objCandidateQualification.gradYear + "<BR>";
				}
				else
				{
					tdQualification.InnerHtml +=  "<BR>";
				}
				tdQualification.InnerHtml +=  HttpUtility.HtmlEncode(objCandidateQualification.major) + "<BR>";
				tdQualification.InnerHtml +=  HttpUtility.HtmlEncode(objCandidateQualification.schoolProgName) + "<BR>";
				tdQualification.InnerHtml +=  HttpUtility.HtmlEncode(objCandidateQualification.city) + "<BR>";
				tdQualification.InnerHtml +=  HttpUtility.HtmlEncode(objCandidateQualification.provinceName) + "<BR>";
				tdQualification.InnerHtml +=  HttpUtility.HtmlEncode(objCandidateQualification.countryName) + "<BR>";
				tdQualification.InnerHtml +=  HttpUtility.HtmlEncode(objCandidateQualification.description) + "<BR>";
				

			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}


		#endregion

	}

}
