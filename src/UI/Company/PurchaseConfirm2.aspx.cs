/*
 * Confirmation page for a posting plan. Each load takes the PayPal URL from app settings. It
 * rebuilds a Payment from the session "custom" string, sets the four option boxes and posting
 * count from it, and copies amount, custom and active from session into fields. Purchase_Click
 * uses those fields: for a zero amount it records the posting status and updates the company's
 * options and plan. It then flags session "Actived" and redirects to the payment selection page.
 */
using System;
using BrilaBex.CommonClasses;
using System.Web;
using System.Security;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;

namespace UI.Company
{
	/// <summary>
	/// Summary description for WebForm1.
	/// </summary>
	public class PurchaseConfirm2 : System.Web.UI.Page
    {

        /// <summary>
        /// The initial "7" is replaced on every load. Page_Load runs before postback event
        /// handlers, so Purchase_Click sees the session amount.
        /// </summary>
        protected string amount = "7";
        
        protected string bold;

        protected string star;

        protected string color;

        protected string flash;

        protected string uRL;

        protected string jobPostings;

        protected string custom;
        protected string  active;

        protected com.brilabex.template.MasterPage MPContainer;
        protected com.brilabex.template.ContentRegion title;
        protected System.Web.UI.WebControls.Localize resources2;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected BrilaBex.UI.Templates.CompanyTempNav ResumeBuilder_LeftPanel1;
        protected System.Web.UI.WebControls.TextBox txtPostingNo;
        protected System.Web.UI.WebControls.CheckBox chkFlash;
        protected System.Web.UI.WebControls.Label lblFlash;
        protected System.Web.UI.WebControls.CheckBox chkAvator;
        protected System.Web.UI.WebControls.Label lblStart;
        protected System.Web.UI.WebControls.CheckBox chkBold;
        protected System.Web.UI.WebControls.Label lblBold;
        protected System.Web.UI.WebControls.CheckBox chkColorr;
        protected System.Web.UI.WebControls.Label lblColor;
        protected System.Web.UI.WebControls.Button btnPay;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (System.Configuration.ConfigurationManager.AppSettings["PayPalUseSandbox"].ToString().Equals("true"))
            {
                uRL = System.Configuration.ConfigurationManager.AppSettings["PayPalUrl"];
            }

            else
                uRL = System.Configuration.ConfigurationManager.AppSettings["PayPalUrl"];
            // Session "custom", "Amonut" and "active" must all be set; any missing key makes
            // ToString throw during load.
            BrilaBex.CommonClasses.Payment hp = new BrilaBex.CommonClasses.Payment(Session["custom"].ToString());
            amount = Session["Amonut"].ToString();
            chkFlash.Checked = hp.Flash;
            chkAvator.Checked = hp.Star;
            chkBold.Checked = hp.Bold;
            chkColorr.Checked = hp.Color;

            jobPostings = hp.Postings.ToString();
            txtPostingNo.Text = jobPostings;

            // Kept so Purchase_Click can rebuild the same Payment on postback.
            custom = Session["custom"].ToString();
            active = Session["active"].ToString();
        }

        public void Purchase_Click(object sender, System.EventArgs e)
        {
            if (amount != "0") return; // only a zero total is confirmed here; paid plans go through PurchaseConfirm.aspx
            BrilaBex.CommonClasses.Payment hp = new BrilaBex.CommonClasses.Payment(custom);

            /*Update Posting Plan changes*/
            PostingStatus postStatus = new PostingStatus();
            postStatus.CompanySid = hp.CompanyId;
            postStatus.UserName = hp.UserName;
            postStatus.PlanPurchase = hp.Postings;
            // The posting count recorded here is the plan size taken from the Payment.
            CompanyDBUtil.insertPostingStatus(postStatus, 1);

            // The company is marked not deleted before its option flags and posting count are
            // written by the next two calls.
            CompanyDBUtil.UpdateCompany_isDeleted(hp.CompanyId, false);
            CompanyDBUtil.UpdateCompanyBoldColor2(hp.CompanyId, hp.Bold, hp.Color, hp.Star, hp.Flash, hp.Postings);
            string str = CompanyDBUtil.UpdateCompany(hp.CompanyId, hp.Postings,hp.Flash,hp.Star,hp.Color,hp.Bold,
                'C',null,"",true,"");
            Session["Actived"] = "true";


            // This redirect ends the response, so nothing after it in the request runs.
            Response.Redirect("~/UI/Payment/Selection.aspx");
        }

    }
}
