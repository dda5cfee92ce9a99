/*
 * Shows a pending order for confirmation: the date, time and order id come straight from the
 * session. A Payment built from the "custom" session value fills the feature checkboxes and the
 * posting count. Submit moves on to purchaseconfirm.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace UI.Company
{
	public class ManualPayment : System.Web.UI.Page
	{
		protected com.brilabex.template.MasterPage MPContainer;
		protected com.brilabex.template.ContentRegion title;
		protected System.Web.UI.WebControls.Localize resources2;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected BrilaBex.UI.Templates.CompanyTempNav ResumeBuilder_LeftPanel1;
		protected System.Web.UI.WebControls.Label lblUserId;
		protected System.Web.UI.WebControls.Label lblDate;
		protected System.Web.UI.WebControls.Label lblTime;
		protected System.Web.UI.WebControls.Label lblPostingNum;
		protected System.Web.UI.WebControls.CheckBox chkFlash;
		protected System.Web.UI.WebControls.CheckBox chkStar;
		protected System.Web.UI.WebControls.CheckBox chkColor;
		protected System.Web.UI.WebControls.CheckBox chkBold;
		protected System.Web.UI.WebControls.Label lblAmount;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Localize resources1;
		protected System.Web.UI.WebControls.Localize resources2g;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request, postbacks included. A missing session key throws a
			// NullReferenceException here, since there is no null check.
			lblDate.Text = Session["date"].ToString();
			lblTime.Text = Session["time"].ToString();
			lblUserId.Text = Session["e_orderid"].ToString();

			// The checkbox states are reset from the session on every load, so any change made to
			// them is overwritten before a handler runs.
			BrilaBex.CommonClasses.Payment payment = new BrilaBex.CommonClasses.Payment(Session["custom"].ToString());

			chkFlash.Checked = payment.Flash;
			chkStar.Checked = payment.Star;
			chkBold.Checked = payment.Bold;
			chkColor.Checked = payment.Color;
			lblPostingNum.Text = payment.Postings.ToString();
		}

		public void btnSubmit_Click(Object sender, EventArgs e)
		{
			// Passing false keeps the rest of the page lifecycle running instead of ending the
			// response immediately.
			Response.Redirect("purchaseconfirm.aspx", false);
		}
	}
}
