/*
 * Shows the id and title of the position named by the positionSid query value, on first load only.
 * GetPositionSidFromQueryString parses that value and stores it as DASHBOARD_POSITION_SID.
 * GetPositionDetailsFromPositionSid loads the position and stores it as DASHBOARD_POSITION, so
 * later pages in the session can read both.
 */
using System;
using System.Collections;
using System.ComponentModel;
 
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;

using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using ComponentArt.Web.UI;

namespace UI.Company.ClosedJob
{
	/// <summary>
	/// Summary description for JobApplicants.
	/// </summary>
	public class JobApplicants : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblJobPositionSid;
		protected System.Web.UI.WebControls.Label lblJobPositionName;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			
			
			String lingo = GetGlobalResourceObject("Resources","Lingo").ToString();

			if(!IsPostBack)
			{
				Brilabex.Admin.Biz.Entity.Position objCurrent = GetPositionDetailsFromPositionSid(lingo);

				if(null != objCurrent)
				{
					lblJobPositionSid.Text = objCurrent.Sid.ToString();
					// The summary title is shown when it has text; otherwise the page falls back
					// to the position's plain name.
					if (objCurrent.SummaryPositionTitle.Length > 0)
					{
						lblJobPositionName.Text = objCurrent.SummaryPositionTitle;
					}
					else
					{
					lblJobPositionName.Text = objCurrent.positionName;
						
					}
				}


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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private Position GetPositionDetailsFromPositionSid(string lingo)
		{

			Position objCurrent = null;
			try
			{
				// Receives -1 for an empty or unparsable value and 0 for a missing one, and passes
				// it to retrievePosition unchanged.
				int lPositionSid = this.GetPositionSidFromQueryString();

				ArrayList arrayListResult =	CompanyDBUtil.retrievePosition(lPositionSid,lingo);

				if(null != arrayListResult)
				{
					// A null or empty result leaves objCurrent null, so the labels keep their
					// markup text.
					if(arrayListResult.Count > 0)
					{
						objCurrent = (Position) arrayListResult[0];

                        BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION", Session, objCurrent);
                                                
					}
				}

			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}

			
			return objCurrent;
		}


		private int GetPositionSidFromQueryString()
		{
			int iPositionSid = -1;
			string strPositionSid= string.Empty;

			try
			{
				// Get returns null when the key is absent. Since null is not string.Empty,
				// Convert.ToInt32(null) yields 0, and 0 is stored. "positionSid=" gives "", which
				// stays at -1. "abc" throws FormatException, which is handled, and -1 is returned.
				strPositionSid = this.Request.QueryString.Get("positionSid");
				
				if(string.Empty!=strPositionSid)
				{
					iPositionSid = Convert.ToInt32(strPositionSid);
					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION_SID",Session,iPositionSid);
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}

			return iPositionSid;
		}

		
								
	}
}
