/*
 * Runs the Winning Attributes step for the position whose sid is in the company session cache, and
 * sends the user to the title page when there is none. On the first load it binds every offered
 * attribute, then moves each stored one into the selected list in stored order, so no attribute
 * shows in both lists. Next saves the hidden field's posted value under that position and
 * redirects onward, while Back redirects without saving.
 */
using System;
using System.Collections;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

namespace BrilaBex.UI.Company
{
	/// <summary>
	/// The wizard's Winning Attributes step: the winning attributes of the job's position name (all shown
	/// ones when it has none, as the candidate's registration offers them) are picked and put in order
	/// with the list script; Next stores them in PositionWinningAttributes and goes on to PersonalCharacters.
	/// </summary>
	public class WinningAttributes : BaseCompany
	{
		protected com.brilabex.template.MasterPage MPContainer;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected Label lblCurrentPosition;
		protected ListBox lstWinningAttributes;
		protected ListBox lstSelectedWinningAttributes;
		protected Button btnBack;
		protected LinkButton btnNext;
		/// <summary>
		/// Next saves this field's posted value as it is; items moved between the list boxes in the
		/// browser are not posted back, so this field carries the choice.
		/// </summary>
		protected HtmlInputHidden hdWinningAttributes;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Same key as CompanySessionConstants.POSITION_SID; the return after the redirect
			// skips all binding.
			object oPositionSid = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
			if (null == oPositionSid)
			{
				Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx", false);
				return;
			}
			if (!IsPostBack)
			{
				ValidateCompanyPosition();
				lblCurrentPosition.Text = Session["CURRENT_JOB_POSITION_NAME"].ToString();
				string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
				int iPositionSid = Convert.ToInt32(oPositionSid);

				lstWinningAttributes.DataSource = CandidateDBUtil.GetGRWList_ByJobFunctionAndIndustry(0, 0, iPositionSid, false, false, true, false, "", lingo);
				lstWinningAttributes.DataTextField = "Description";
				lstWinningAttributes.DataValueField = "Sid";
				lstWinningAttributes.DataBind();

				// The chosen ones in their order, no longer offered.
				foreach (PositionWinningAttributes chosen in CompanyDBUtil.RetrievePositionWinningAttributes(iPositionSid, lingo) ?? new ArrayList())
				{
					lstSelectedWinningAttributes.Items.Add(new ListItem(chosen.WinningAttributesSidDescription, chosen.WinningAttributesSid.ToString()));
					// Example: offered 3, 5 and 7 with 5 stored gives selected 5 and offered 3 and
					// 7. A stored sid that is not offered is only added to the selected list, and
					// a null retrieval counts as nothing stored.
					ListItem offered = lstWinningAttributes.Items.FindByValue(chosen.WinningAttributesSid.ToString());
					if (null != offered)
						lstWinningAttributes.Items.Remove(offered);
				}
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			try
			{
				int iPositionSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session));
				CompanyDBUtil.InsertPositionWinningAttributes(hdWinningAttributes.Value, iPositionSid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
				// Reached only when the insert did not throw; any failure goes to ErrorHandler,
				// and the page does not move on.
				Response.Redirect(CompanyConstants.CompanyPersonalCharacters, false);
			}
			catch (Exception iBrilaBexEx)
			{
				ErrorHandler.HandleError(iBrilaBexEx);
			}
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(CompanyConstants.CompanyProfessionalExp, false);
		}
	}
}
