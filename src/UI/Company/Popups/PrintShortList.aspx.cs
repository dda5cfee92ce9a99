/*
 * Fills a printable header with the position id, company name, title and logo for the position
 * named by the "positionSid" query value. Reading that value also stores the id as the
 * "DASHBOARD_POSITION_SID" company item and the plain "POSITION_SID" session value. The position
 * found is stored as "DASHBOARD_POSITION". A missing, non-numeric or unknown id leaves the labels
 * empty.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;

namespace UI.Company.Popups
{
	/// <summary>
	/// Summary description for PrintShortList.
	/// </summary>
	public class PrintShortList : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblPositionTitle;
		protected System.Web.UI.WebControls.Label lblCompanyName;
		protected System.Web.UI.WebControls.Label lblPositionID;
		protected System.Web.UI.WebControls.Image imgCompany;

		public string BackColor = string.Empty;
		public ArrayList language = null;

		private void Page_Load(object sender, System.EventArgs e)
		{
			string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
			try
			{
				Brilabex.Admin.Biz.Entity.Position position = GetPositionDetailsFromPositionSid(lingo);
				if (null != position)
				{
					lblPositionID.Text = position.Sid.ToString();
					lblCompanyName.Text = position.CompanyName;
					lblPositionTitle.Text = position.positionName;
					// The logo URL is built from the company sid and served by ViewImage.aspx.
					imgCompany.ImageUrl = "~/UI/Common/ViewImage.aspx?compSid=" + position.CompanySid.ToString();
				}
				else
				{
					return;
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		private Brilabex.Admin.Biz.Entity.Position GetPositionDetailsFromPositionSid(string lingo)
		{
			Brilabex.Admin.Biz.Entity.Position position = null;
			try
			{
				int positionSid = GetPositionSidFromQueryString();
				if (positionSid > 0)
				{
					ArrayList positions = CompanyDBUtil.retrievePosition(positionSid, lingo);
					if (null != positions)
					{
						if (positions.Count > 0)
						{
							// Only the first row is used, and it is also kept in the session for
							// later dashboard use.
							position = (Brilabex.Admin.Biz.Entity.Position)positions[0];
							BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION", Session, position);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
			return position;
		}

		private int GetPositionSidFromQueryString()
		{
			int positionSid = -1;
			string positionSidText = string.Empty;
			try
			{
				positionSidText = Request.QueryString.Get("positionSid");
				if (!string.IsNullOrEmpty(positionSidText))
				{
					// A non-numeric value throws here. The catch logs it and -1 is returned, so
					// neither session value is set and no position is loaded.
					positionSid = Convert.ToInt32(positionSidText);
					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION_SID", Session, positionSid);
					Session["POSITION_SID"] = positionSid;
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
			return positionSid;
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
