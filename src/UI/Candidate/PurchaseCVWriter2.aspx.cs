/*
 * Shows a purchase page for the CV writer feature to the candidate whose id is in
 * Session["CandidateLogined"]. Page_Load builds the return, notify and cancel URLs from the
 * SiteURL setting, sets isPaid, picks the localized personal info page, and hides the payment and
 * free trial buttons depending on the trial setting and on whether the feature is already enabled.
 * imgAlipay_Click hands a fixed set of Alipay parameters to AlipayService and redirects to the URL
 * it returns. imgAlipay_Click0 builds and MD5-signs the Alipay request itself, stores the order
 * number against the candidate, then redirects. imgFreeTrial_Click enables the feature with the
 * trial flag set.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Collections;
using AlipayClass;
using Priremex.BrilaBex.DataAccess.MainDAL;


namespace UI.Candidate
{
    public partial class PurchaseCVWriter2 : System.Web.UI.Page
    {
        /// <summary>
        /// Candidate id as text, read from the session in Page_Load and imgAlipay_Click0; it is
        /// protected so the page markup can read it.
        /// </summary>
        protected string custom;

        /// <summary>
        /// Inline CSS for page elements; set to "display:none;" in trial mode or when the feature
        /// is already enabled.
        /// </summary>
        protected string style = "";
        /// <summary>
        /// "1" when the candidate already has CV writing enabled, otherwise "0".
        /// </summary>
        protected string isPaid = "0";
        protected string pagePersonalInfo = "PersonalInfo.aspx";
        /// <summary>
        /// These defaults are replaced on every load with URLs built from the SiteURL setting.
        /// </summary>
        protected string return_url = "http://portal.example/en/UI/Candidate/PurchaseFinish.aspx";        //付款成功跳转URL
        protected string notify_url = "http://portal.example/en/UI/Candidate/Notify.aspx";                //服务器端处理通知URL
        protected string cancel_return = "http://portal.example/en";         //付款取消跳转URL

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing SiteURL setting makes ToString throw, so the page cannot load without it.
            String SiteURL = ConfigurationManager.AppSettings["SiteURL"].ToString();
            return_url = SiteURL + "/en/UI/Candidate/PurchaseFinish.aspx";
            notify_url = SiteURL + "/en/UI/Candidate/Notify.aspx";
            cancel_return = SiteURL + "/en";

            // The session value must exist and be numeric, or this line or the conversion below
            // throws.
            custom = Session["CandidateLogined"].ToString();
            int candidateSid = Convert.ToInt32(custom);

            if (BrilaBex.DBUtils.CandidateDBUtil.CVWriteEnabled(candidateSid))
            {
                isPaid = "1";
            }

            // Compared in lower case, so a resource value of "zh-CN" also selects the Chinese
            // page.
            String lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            if (lingo.ToLower() == "zh-cn")
            {
                pagePersonalInfo = "PersonalInfoZhCn.aspx";
            }

            Hashtable hashConf = new GeneralDAL().RetrieveConfiguration();
            // The configuration table must contain isTrialStatus; only "true", in any case, turns
            // on trial mode.
            string isTrialStatus = hashConf["isTrialStatus"].ToString().ToLower();
            // Trial mode hides the styled elements and the Alipay button; otherwise only the free
            // trial button is hidden.
            if (isTrialStatus == "true")
            {
                style = "display:none;";
                imgAlipay.Visible = false;
            }
            else
            {
                imgFreeTrial.Visible = false;
            }
            // Repeats the enabled check after the trial branch, so an enabled candidate has both
            // buttons hidden whatever the trial setting.
            if (BrilaBex.DBUtils.CandidateDBUtil.CVWriteEnabled(candidateSid))
            {
                style = "display:none;";
                imgAlipay.Visible = false;
                imgFreeTrial.Visible = false;
            }
        }

        public void imgAlipay_Click(object sender, System.EventArgs e)
        {
            //
            // 支付宝支付参数初始化
            //

            SortedDictionary<string, string> sParaTemp = new SortedDictionary<string, string>();

            // This local return_url hides the field of the same name inside this method.
            string return_url = "";

            string pDef_Url = "http://portal.example";
            String SiteURL = ConfigurationManager.AppSettings["SiteURL"].ToString();
            string notify_url = SiteURL + "/en/UI/Candidate/AlipayNotify.aspx";
            return_url = SiteURL + "/en/UI/Candidate/PurchaseFinish.aspx";
            DateTime dt = DateTime.Now;
            // Order code is the local time down to the second, so two clicks within the same
            // second give the same code.
            string orderCode = string.Format("{0:yyyyMMddHHmmss}", dt);
            // 支付宝支付参数初始化
            string pid = "YOUR_ALIPAY_PARTNER_ID";
            string key = "YOUR_ALIPAY_KEY"; // key
            string seller_email = "seller@payee.example";
            string _input_charset = "utf-8";
            string pReturn_url = return_url; // 用户付款成功后转向URL *
            string pNotify_url = notify_url; // 服务器端处理 notify_url *
            string pShow_url = pDef_Url; // 支付宝页面左上角LOGO链接
            string sign_type = "MD5";
            string out_trade_no = orderCode; //商户自定义的唯一订单号,通过get参数传递给returnURL
            string service = "Service"; //服务类型
            string body = "CV Writer";//订单附加说明
            string subject = "38";//订单标题
            string payment_type = "";//请求类型，值为“availableBank”，快捷类型：给页面传递payment_type值为“express;CREDITCARD_DEBIT;CREDITCARD”，其中express的意思是展示所有快捷支付卡种
            string defaultbank = "";//支付宝默认选中的某网银的编码
            string royalty_type = "";//提成类型,与royalty_parameters配套使用
            string royalty_parameters = "";//提成信息集 例如 收款支付宝账号^金额^备注|收款支付宝账号2^金额2^备注2 
            string extra_common_param = "";//商户回传参数公用参数 目前只支持父子账户 ，商户自定义回传数据，明文方式传递，支付宝回调商户通知URL的时候会返回这个值
            string buyer_email = "";//默认买家支付宝账号
            string paymethod = "";//default为默认支付方式 directPay为余额支付 无展示方式
            string reserved1 = "";
            string reserved2 = "";

            // The constructor arguments are positional, so their order must match AlipayService's
            // parameter list.
            AlipayService aliPay = new AlipayService(
                    pid,seller_email, pReturn_url,  pNotify_url, pShow_url, 
                    out_trade_no, 
                    service,
                    body, subject, payment_type, 
                    defaultbank, 
                    royalty_type,  
                    royalty_parameters, 

                    extra_common_param,

                    buyer_email, 


                    paymethod, 
                    reserved1,
                    reserved2,
                    key, 
                    _input_charset,
                    sign_type
                );
            string sParaTemp_Get_alipayurl = aliPay.Create_url();

            // Passing false skips ending the response at once, so no thread abort is raised during
            // the redirect.
            Response.Redirect(sParaTemp_Get_alipayurl, false);
        }

        public void imgAlipay_Click0(object sender, System.EventArgs e)
        {
            //
            // 支付宝支付参数初始化
            //

            SortedDictionary<string, string> sParaTemp = new SortedDictionary<string, string>();

            String SiteURL = ConfigurationManager.AppSettings["SiteURL"].ToString();
            int M_Amount = 38;
            string strAmount = Convert.ToString(M_Amount);
            // 支付宝支付参数初始化
            string _input_charset = "utf-8";
            // SortedDictionary keeps keys in sorted order, which fixes the order of the string
            // that is signed; adding a key twice throws.
            sParaTemp.Add("_input_charset", _input_charset);

            sParaTemp.Add("body", "CV Writer");

            sParaTemp.Add("notify_url", SiteURL + "/en/UI/Candidate/AlipayNotify.aspx");

            sParaTemp.Add("return_url", SiteURL + "/en/UI/Candidate/PurchaseFinish.aspx");

            DateTime dt2 = DateTime.Now;
            string orderCode2 = string.Format("{0:yyyyMMddHHmmss}", dt2);
            sParaTemp.Add("out_trade_no", orderCode2);

            sParaTemp.Add("payment_type", "1");

            sParaTemp.Add("total_fee", strAmount);

            sParaTemp.Add("seller_email", "seller@payee.example");

            sParaTemp.Add("service", "create_direct_pay_by_user");

            string pDef_Url = "http://portal.example";

            sParaTemp.Add("show_url", pDef_Url);

            sParaTemp.Add("partner", "YOUR_ALIPAY_PARTNER_ID");

            sParaTemp.Add("subject", "Service");

            string Get_Key_after = "YOUR_ALIPAY_KEY";
            // The dictionary returned by FilterMap replaces the original, and its keys alone drive
            // the signed string.
            sParaTemp = BrilaBex.CommonClasses.Alipay.FilterMap(sParaTemp);
            List<string> keys = new List<string>(sParaTemp.Keys);
            string Get_Url = ConfigurationManager.AppSettings["AlipayGateway"];
            string prestr = "";
            // Builds "key=value&" pairs in key order with raw values, e.g. body and notify_url
            // give "body=CV Writer&notify_url=...&".
            for (int i = 0; i < keys.Count; i++)
            {
                string value = sParaTemp[keys[i]];
                prestr = prestr + keys[i] + "=" + sParaTemp[keys[i]] + "&";
            }
            string Get_Key = Get_Key_after;
            // Drops the trailing '&' and appends the key directly, e.g. "a=1&b=2" with key K is
            // hashed as "a=1&b=2K".
            string prestr2 = prestr.Substring(0, prestr.Length - 1) + Get_Key;
            string Get_mysign = BrilaBex.CommonClasses.Alipay.GetMD5(prestr2, _input_charset);
            // prestr still ends with '&', so the sign pair follows with no extra separator.
            prestr = prestr + "sign=" + Get_mysign + "&sign_type=MD5";
            // UrlEncode escapes every '=' and '&' as lowercase %3d and %26, and the Replace calls
            // restore them so pairs stay separated while values remain encoded. The gateway
            // setting is prefixed as is, so it must end with its own separator.
            prestr = Get_Url + HttpUtility.UrlEncode(prestr).Replace("%3d", "=").Replace("%26", "&");
            custom = Session["CandidateLogined"].ToString();
            int candidateSid = Convert.ToInt32(custom);

            // The order number is saved against the candidate before leaving the page, so it can
            // be tied back to this candidate later.
            BrilaBex.DBUtils.CandidateDBUtil.UpdateCandidateAlipay(candidateSid, orderCode2);
            Response.Redirect(prestr, false);
        }

        public void imgFreeTrial_Click(object sender, System.EventArgs e)
        {
            // A missing session value throws here, so the check below only guards against an empty
            // string.
            string user_id = Session["CandidateLogined"].ToString();
            int candidateid = 0;
            if (user_id != null && user_id !="")
            {
                candidateid = Convert.ToInt32(user_id);
                // Unlike the two-argument call after a verified payment, this call passes true as
                // a third argument.
                BrilaBex.DBUtils.CandidateDBUtil.UpdateCandidateCVWriter(candidateid, 1,true);
                // The relative URL resolves against the current folder, reaching the same finish
                // page used as the payment return URL.
                Response.Redirect("PurchaseFinish.aspx", false);
            }
        }
    }
}
