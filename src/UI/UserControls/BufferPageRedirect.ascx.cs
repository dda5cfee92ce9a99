/*
 * A user control for a job link. It points the login link at the candidate login page, carrying
 * positionSid from the query string when present. On first load it shows either the open-position
 * panel, with company name and logo, or the closed-position panel, depending on the position's
 * status.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;

using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using Brilabex.Admin.Biz.Entity;

using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace UI.UserControls
{
	public class BufferPageRedirect : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label message3;
		protected System.Web.UI.WebControls.Image imgCompanyLogo;
		protected System.Web.UI.WebControls.Label lblCompanyName;
		protected System.Web.UI.WebControls.Label message2;
		protected System.Web.UI.WebControls.HyperLink lnkLogin;
		protected System.Web.UI.WebControls.Label message5;
		protected System.Web.UI.WebControls.Label message4;
		protected System.Web.UI.WebControls.Panel pnlOpenPosition;
		protected System.Web.UI.WebControls.Panel pnlClosedPosition;

		/// <summary>
		/// Stays 0 when the query string has no positionSid, so no position is looked up.
		/// </summary>
		int jobSid = 0;

		private void Page_Load(object sender, EventArgs e)
		{
            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();

            lnkLogin.NavigateUrl = "~/UI/candidate/CandidateLoginForm.aspx";

            if (null != Request.QueryString.Get("positionSid"))
            {
                // int.Parse throws on a non-numeric value; nothing here catches it.
                jobSid = int.Parse(Request.QueryString.Get("positionSid"));
                lnkLogin.NavigateUrl = "~/UI/candidate/CandidateLoginForm.aspx?positionSid=" + jobSid.ToString();
            }

			if (!IsPostBack)
			{
				if (jobSid>0) GetPositionDetails(jobSid , lingo);
				else
				{
				}
			}
		}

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

		
		private void GetPositionDetails (int positionSid , string lingo)
		{
			if ( ! (positionSid > 0) )
				return;
			
			System.Collections.ArrayList positionArray = BrilaBex.DBUtils.CompanyDBUtil.retrievePosition(positionSid, lingo);

			if (null == positionArray)
				return;
			
			if (positionArray.Count > 0)
			{
				Position position = (Position) positionArray[0];
				// Only the exact, case-sensitive status "Closed" counts as closed.
				bool closedPosition = position.Status == "Closed";
				
				System.Collections.ArrayList company = BrilaBex.DBUtils.CompanyDBUtil.RetrieveCompany(position.CompanySid, lingo);
				if (null == company) return;

				if (company.Count > 0)
				{
					// For an open position the Sid is stored in the session under POSITION_SID,
					// and the logo is stored under COMPANY_LOGO. Neither is stored for a closed
					// position.
					if (!closedPosition)
					{
						Brilabex.Admin.Biz.Entity.Company Company = (Brilabex.Admin.Biz.Entity.Company) company[0];

						if (null != Company.Logo) 
						{
							Session.Add("COMPANY_LOGO" , Company.Logo );
							imgCompanyLogo.Visible = true;
						} 
						else 
						{
							// message4 gets text only when there is no logo, but it is made
							// visible in both cases below.
							this.message4.Text = string.Format(" {0} website.", Company.Name);
						}

						lblCompanyName.Text = Company.Name + " ";
						pnlClosedPosition.Visible = false;
						pnlOpenPosition.Visible = true;
						Session["POSITION_SID"] = positionSid;

						this.message2.Visible = true;
						this.message3.Visible = true;
						this.message4.Visible = true;
					}
					else
					{
						pnlOpenPosition.Visible = false;
						pnlClosedPosition.Visible = true;
					}

				}
			}
		}

		
}
}
