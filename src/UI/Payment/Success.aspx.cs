/*
 * Fills the payment confirmation labels for the company whose sid is in session, on every request
 * including postbacks. ActiveAccount turns the session value into a positive integer sid and loads
 * that company. It then copies the pay date and amount from a Payment built on the company's
 * PaymentInfo into the labels.
 */
namespace UI.Payment
{
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Payment = BrilaBex.CommonClasses.Payment;
    using Brilabex.Admin.Biz.Entity;
	using BrilaBex;
	using BrilaBex.CommonClasses;
	using BrilaBex.DBUtils;
	using BrilaBex.UI.Templates;
	/// <summary>
	/// Summary description for Success.
	/// </summary>
	public class Success : System.Web.UI.Page
	{
        protected com.brilabex.template.MasterPage MPContainer;
		protected com.brilabex.template.ContentRegion title;
		protected System.Web.UI.WebControls.Localize resources1a;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected BrilaBex.UI.Templates.CompanyTempNav CompanyMain_LeftPanel1;
		protected System.Web.UI.WebControls.Label lblUserId;
		protected System.Web.UI.WebControls.Label lblDate;
		protected System.Web.UI.WebControls.Label lblTime;
		protected System.Web.UI.WebControls.Label lblPostingNum;
		protected System.Web.UI.WebControls.CheckBox chkFlash;
		protected System.Web.UI.WebControls.CheckBox chkStar;
		protected System.Web.UI.WebControls.CheckBox chkColor;
		protected System.Web.UI.WebControls.CheckBox chkBold;
		protected System.Web.UI.WebControls.Label lblAmount;
	
		
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
			ActiveAccount(lingo);
		}

        /// <summary>
        /// Passes lingo through to RetrieveCompany; the method returns nothing and reports only
        /// through the labels.
        /// </summary>
        public void ActiveAccount(string lingo)
        {
            object companyDetails = this.Session["companySid"];
            if (companyDetails != null)
            {
            }

            int iCompanySid = -1;

            ArrayList arListCompany = null;
            Brilabex.Admin.Biz.Entity.Company companyObj = null;

            // An exception during lookup is caught and ends the method, leaving the labels as they
            // were.
            try
            {
                // Convert.ToString turns a missing session entry into an empty string, so the
                // checks below fall through with the sid still -1.
                String strCompanySid = Convert.ToString(Session["companySid"]);
                if (strCompanySid != null && strCompanySid.Length > 0
                    && GeneralUtil.IsNumeric(strCompanySid))
                {
                    iCompanySid = Convert.ToInt32(strCompanySid);
                }

                // A sid of zero or below skips the database call, and the labels keep whatever
                // text they had.
                if (iCompanySid > 0)
                    arListCompany = CompanyDBUtil.RetrieveCompany(iCompanySid, lingo);
                if (arListCompany != null && arListCompany.Count > 0)
                {
                    // Only the first returned company is used.
                    companyObj = (Brilabex.Admin.Biz.Entity.Company)arListCompany[0];
                    Payment paymentInfo = new Payment(companyObj.PaymentInfo);
                    this.lblDate.Text = paymentInfo.PayDate;
                    this.lblTime.Text = paymentInfo.PayDate;
                    this.lblAmount.Text = paymentInfo.Amount;
                }


            }

            catch (Exception ex)
            {

            }
        }
    }	//Success end
}
