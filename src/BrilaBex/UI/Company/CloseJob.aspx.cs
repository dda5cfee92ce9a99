/*
 * Lets a company user close the position chosen on the dashboard. On first load the page reads the
 * position id stored in session under DASHBOARD_POSITION_SID and fetches that position through
 * CompanyDBUtil. It caches the position in session as DASHBOARD_POSITION and shows its id, name
 * and a localized agreement text. Clicking the close button reads the cached DASHBOARD_POSITION
 * back, marks it Closed with the current time, saves it and redirects to a thank-you page. The
 * button therefore depends on the first-load lookup having stored the position, and errors in each
 * step go to ErrorHandler.HandleError instead of propagating.
 */
namespace BrilaBex.UI.Company
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections;
	using System.Security.Cryptography;
	using ComponentArt.Web.UI;

	using BrilaBex.CommonClasses;
	using BrilaBex.DBUtils;
	using Brilabex.Admin.Framework;
	using Brilabex.Admin.Biz.Entity;
    using System.Resources;

	/// <summary>
	///		Summary description for CloseJob.
	/// </summary>
	public class CloseJob : BaseCompany
	{
		#region Protected Properties
			protected com.brilabex.template.ContentRegion title;
			protected com.brilabex.template.ContentRegion leftpanel;
			protected com.brilabex.template.ContentRegion body;
			protected System.Web.UI.WebControls.TextBox txtCloseReason;
			protected System.Web.UI.WebControls.Label  lblJobPositionSid;
			protected System.Web.UI.WebControls.Label  lblJobPositionName;
			protected System.Web.UI.HtmlControls.HtmlAnchor linkNotRetention;
			protected System.Web.UI.WebControls.Button btlCloseJob;
			protected System.Web.UI.WebControls.Label Label1;
			protected com.brilabex.template.MasterPage MPContainer;
			
		#endregion

			#region Events handlers

		private void Page_Load(object sender, System.EventArgs e)
		{
            // The Lingo global resource is the language key passed to every CompanyDBUtil call on
            // this page.
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			try
			{
				// Only the first request loads the position; on postback the labels keep their
				// text through view state and the session copy is left unchanged.
				if(!IsPostBack)
				{
					// Get the Position details Based on the session sid
					Position positionDetailsFromSid = null;
					positionDetailsFromSid = GetPositionDetailsFromPositionSid(lingo);
					if(null !=  positionDetailsFromSid)
					{
						lblJobPositionSid.Text = positionDetailsFromSid.Sid.ToString();
						lblJobPositionName.Text = positionDetailsFromSid.positionName;
                        // The agreement text is three resource strings joined in order: two local
                        // resources around one global one.
                        txtCloseReason.Text = this.GetLocalResourceObject("Byclicking.Text").ToString() + (string)this.GetGlobalResourceObject("Resources", "Rx2030") + this.GetLocalResourceObject("UserAgreement.Text").ToString();

					}
											
				}
			
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		#endregion
		
		#region Private Methods
		private void btlCloseJob_Click(object sender, System.EventArgs e)
		{
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			try
			{
				Position dashBoardPositionDetails = null;
				object temp = null;
				// The position comes from session, not from the labels, so it is the object cached
				// by GetPositionDetailsFromPositionSid; if that lookup failed or the session item
				// is gone, nothing is updated and no redirect happens.
				temp = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION",Session);
				if (null != temp)
				{
					dashBoardPositionDetails= (Position) temp;
				}
				
				if (null != dashBoardPositionDetails)
				{
					dashBoardPositionDetails.Status = "Closed";
                    dashBoardPositionDetails.ClosingDate = DateTime.Now;
					CompanyDBUtil.updatePosition(dashBoardPositionDetails, lingo);
					// Passing false lets the request finish instead of ending it at once, so the
					// catch block below does not receive a thread abort from the redirect.
					Response.Redirect("~/UI/Company/OpenJob/CloseJobThankYou.aspx", false);
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}
        private Position GetPositionDetailsFromPositionSid(string lingo)
		{

			Position record = null;
			try
			{	
				//1. First Off all get session from dasboard position
				int dashBoardPositionSessionValue = 0;
				// Yields -1 when no id is in session or the stored value cannot be converted.
				dashBoardPositionSessionValue = GetDashBoardPositionSidFromSession();
								
				//2. Get the Position details from the position sid 
                ArrayList empdetail = CompanyDBUtil.retrievePosition(dashBoardPositionSessionValue, lingo);

				//3. Get the position from the array and keep it in the session
				if(null !=  empdetail)
				{
					if(empdetail.Count > 0)
					{

						// Only the first position returned is considered

						record = (Position) empdetail[0];
						// Caching the entity here is what later lets btlCloseJob_Click close it
						// without a second database read.
						BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION", Session, record);
				
					}
						
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
			// Returns null when the lookup throws or returns no rows.
			return record;
        }
        private int GetDashBoardPositionSidFromSession()
		{
			int returnValue = -1;
			object tempPositionsid = string.Empty;
			try
			{
				tempPositionsid  = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID",Session);
				if(null != tempPositionsid)
				{
					returnValue = Convert.ToInt32(tempPositionsid);
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
			return returnValue;
        }

		#endregion
	
		# region Web Form Designer generated code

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
			this.btlCloseJob.Click += new System.EventHandler(this.btlCloseJob_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		#endregion
    }
}
