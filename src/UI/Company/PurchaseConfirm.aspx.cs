/*
 * Shows an order summary taken from the session and lets the company pay either manually or
 * through an online payment gateway. Page_Load decodes Session["custom"] into a Payment and
 * exposes its options as " checked " strings for the markup's checkboxes. Manual pay records the
 * order unless the company has already paid, stores the order id and time in the session, and
 * redirects. Gateway pay builds a signed parameter string, records the order using the timestamp
 * as its trade number, and redirects to the gateway.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;
using BrilaBex.DES;
using System.Collections.Generic;
using BrilaBex.DBUtils;
using System.Configuration;

namespace UI.Company
{
	/// <summary>
	/// Summary description for PurchaseConfirm.
	/// </summary>
	public class PurchaseConfirm : System.Web.UI.Page
	{

        #region Page Variables & Session info
        protected string bold;
        protected string star;
        protected string color;
        protected string flash;
        protected string uRL;
        /// <summary>
        /// Default amount shown until Page_Load replaces it with Session["Amonut"].
        /// </summary>
        protected string amount = "7";
        protected string jobPostings;
        protected string custom;
        protected string active;
		#endregion

 	
        protected System.Web.UI.WebControls.Label lblFlash;
        protected System.Web.UI.WebControls.Label lblStart;
        protected System.Web.UI.WebControls.Label lblBold;
        protected System.Web.UI.WebControls.Label lblColor;
 	
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.ImageButton imgAlipay;
        protected System.Web.UI.WebControls.ImageButton imgManualPay;
        protected System.Web.UI.WebControls.Label lblPaid;


        
   
        /// <summary>
        /// Needs the session keys "custom", "Amonut" and "active"; if any of them is missing,
        /// ToString throws.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Put user code to initialize the page here
            if(System.Configuration.ConfigurationManager.AppSettings["PayPalUseSandbox"].ToString().Equals("true"))
			{
				uRL=ConfigurationManager.AppSettings["PayPalUrl"];		
			}	
			else
			{
				uRL=ConfigurationManager.AppSettings["PayPalUrl"];	
			}

			BrilaBex.CommonClasses.Payment  payment=new BrilaBex.CommonClasses.Payment(Session["custom"].ToString());
			// A true option becomes " checked ", so the markup can insert it straight into an
			// input tag; false becomes an empty string.
			flash = payment.Flash ? " checked " : "";
			amount = Session["Amonut"].ToString() ;
            bold = payment.Bold ? " checked " : "";
            star = payment.Star ? " checked " : "";
            color = payment.Color ? " checked " : "";
            jobPostings = payment.Postings.ToString();
			custom=Session["custom"].ToString();
			active = Session["active"].ToString();

         
        }

        public void Purchase_Click(object sender, System.EventArgs e)
        {

            
        }

        public void imgManualPay_Click(object sender, System.EventArgs e)
        {
 
            BrilaBex.CommonClasses.Payment payment=new BrilaBex.CommonClasses.Payment(Session["custom"].ToString());
            // A company that has already paid only sees the paid label and is not redirected.
            bool queryPaid = CompanyDBUtil.QueryPaid(payment.CompanyId);
            if (queryPaid)
            {
                this.lblPaid.Visible = true;
            }
            else
            {
                DateTime dateTime = DateTime.Now;

                // The returned order id is kept in Session["e_orderid"] for the manual payment
                // page.
                string podid = CompanyDBUtil.UpdateCompany(payment.CompanyId, payment.Postings, payment.Flash,
                                                               payment.Star, payment.Color, payment.Bold, 'M', null, "",
                                                               true,
                                                               "");
            // The date (day, full month name, four-digit year) and 24-hour time are stored for the
            // next page.
            string v5 = string.Format("{0:dd MMMM yyyy}", dateTime);
            string v6 = string.Format("{0:HH:mm}", dateTime);


            Session["date"] = v5;
            Session["time"] = v6;
            Session["e_orderid"] = podid;
                Response.Redirect("~/UI/Company/ManualPayment.aspx");
            }
  
        }

        public void imgAlipay_Click(object sender, System.EventArgs e)
        {
            // The sorted dictionary keeps parameters in key order, which the signed string below
            // depends on.
            SortedDictionary<string, string> sParaTemp = new SortedDictionary<string, string>();
            string _input_charset = "utf-8";

            #region Preset the parameters
            sParaTemp.Add("_input_charset", "utf-8");
            sParaTemp.Add("body", "Job Posting Service");
            sParaTemp.Add("logistics_fee", "0");
            sParaTemp.Add("logistics_payment", "BUYER_PAY");
            sParaTemp.Add("logistics_type", "POST");
            sParaTemp.Add("notify_url", "http://203.0.113.10/en/UI/Payment/AlipayNotify.aspx");
            sParaTemp.Add("return_url", "http://203.0.113.10/en/UI/Payment/AlipayReturn.aspx");
            

            DateTime dt2 = DateTime.Now;
            // This 14-digit timestamp is both the gateway trade number and the reference passed to
            // UpdateCompany.
            string dateTime = String.Format("{0:yyyyMMddHHmmss}",dt2);

            sParaTemp.Add("out_trade_no",dateTime);
            sParaTemp.Add("payment_type", "1");
            sParaTemp.Add("price", "0.01");
            sParaTemp.Add("quantity", "1");
            sParaTemp.Add("seller_email", "seller@shop.example");
            sParaTemp.Add("service", "create_partner_trade_by_buyer");
            sParaTemp.Add("show_url", "http://shop.example");
            sParaTemp.Add("partner", "ALIPAY_PARTNER_ID_PLACEHOLDER");
            sParaTemp.Add("subject", "Service");
            #endregion

            #region Generate the url for Alipay
            List<string> keys = new List<string>(sParaTemp.Keys);
            string gateway = ConfigurationManager.AppSettings["AlipayGateway"];
            string strParam = "";
            string json = "";


            // Joins every pair as "key=value&", in sorted key order, leaving a trailing '&'.
            for (int i = 0; i < keys.Count; i++)
            {
                json = sParaTemp[keys[i]];
                strParam += keys[i] + "=" + sParaTemp[keys[i]] + "&";
            }
            string key = "ALIPAY_KEY_PLACEHOLDER";
            // The trailing '&' is dropped and the key appended; the MD5 of this string becomes the
            // sign parameter.
            string prestr = strParam.Substring(0, strParam.Length - 1) + key;
            string sign = Alipay.GetMD5(prestr, _input_charset);

            strParam = strParam + "sign=" + sign + "&sign_type=MD5";
            // The whole string is URL-encoded, then the lowercase "%3d" and "%26" produced by
            // HttpUtility are turned back into '=' and '&', so only the values stay escaped.
            strParam = gateway + HttpUtility.UrlEncode(strParam).Replace("%3d", "=").Replace("%26", "&");
            #endregion

            BrilaBex.CommonClasses.Payment payment = new BrilaBex.CommonClasses.Payment(Session["custom"].ToString());
            // The order is recorded before the redirect, tied to the timestamp trade number and
            // the custom string.
            string e_orderid = CompanyDBUtil.UpdateCompany(payment.CompanyId, payment.Postings,payment.Flash, 
                                payment.Star, payment.Color, payment.Bold, 'A',null,dateTime,false,Session["custom"].ToString());

            Response.Redirect(strParam, false); 
        }
    }
}
