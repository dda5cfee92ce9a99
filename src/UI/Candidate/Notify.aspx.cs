/*
 * Receives a PayPal payment notification posted to this page, sends the raw posted body back to
 * the URL in the PayPalUrl setting with cmd=_notify-validate appended, and reads PayPal's reply.
 * Every notification's main fields are mailed out as a log before any check. When the payment is
 * Completed, the payer is verified and the reply is exactly VERIFIED, the custom field is parsed
 * as a candidate id and that candidate's CV writer flag is set to 1. ProcessReturnValues repeats
 * the same validation round trip but only builds message text.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net;
using System.Text;
using System.IO;
using BrilaBex.CommonClasses;

using System.Data.SqlClient;
using AlipayClass;

//Paypal接口文档 https://cms.paypal.com/uk/cgi-bin/?cmd=_render-content&content_ID=developer/e_howto_html_IPNandPDTTransferT
namespace UI.Candidate
{
    public partial class Notify : System.Web.UI.Page
    {
        //PayPal支付文档 https://developer.paypal.com/docs/classic/products/paypal-payments-standard/integration-guide/formbasics/
        protected void Page_Load(object sender, EventArgs e)
        {
            //创建请求
            string strFormValues = Encoding.ASCII.GetString(Request.BinaryRead(Request.ContentLength));

            //此为正式使用URL
            string strNewValue = System.Configuration.ConfigurationManager.AppSettings["PayPalUrl"];

            //创建http请求
            System.Net.HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(strNewValue);

            //创建
            objRequest.Method = "POST";
            // The validation post carries the original form fields unchanged, so it is sent with
            // the same form-encoded content type.
            objRequest.ContentType = "application/x-www-form-urlencoded";

            //回发数据
            string strPostString = strFormValues + "&cmd=_notify-validate";
            // ASCII writes one byte per character, so the character count matches the number of
            // bytes the writer sends.
            objRequest.ContentLength = strPostString.Length;

            //写数据
            StreamWriter stOut = new StreamWriter(objRequest.GetRequestStream(), System.Text.Encoding.ASCII);
            stOut.Write(strPostString);
            // Closing the writer flushes and ends the request body; GetResponse below needs the
            // body complete.
            stOut.Close();

            //读数据
            HttpWebResponse objResponse = (HttpWebResponse)objRequest.GetResponse();
            Stream responseStream = objResponse.GetResponseStream();
            Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
            StreamReader readerStream = new StreamReader(responseStream, encode);
            // The whole reply is kept as one string and compared exactly with "VERIFIED" below, so
            // any other text or extra whitespace fails that check.
            string responseString = readerStream.ReadToEnd();
            readerStream.Close();

            // 返回通知的参数
            //item_name=SpedData%20System
            //payment_status=Completed
            //mc_gross=0.01
            //mc_currency=USD
            //payment_date=23%3A22%3A17%20Jun%2030%2C%202011%20PDT

            //获取返回的数据

            string item_name = Request["item_name"];
            // Request[...] returns null for a missing field, and string concatenation below treats
            // null as empty.
            string payment_status = Request["payment_status"];  // Completed
            string gross = Request["mc_gross"];
            string mc_currency = Request["mc_currency"];
            string receiver_email = Request["receiver_email"];
            string payer_email = Request["payer_email"];
            string custom = Request["custom"];
            string payer_status = Request["payer_status"];
            string payment_date = Request["payment_date"];
            string paypal_receipt_number = Request["txn_id"];

            // The log mail goes out before the checks, so rejected and unverified notifications
            // are also recorded.
            CartsWriteFile(custom + "  ReQ:" + item_name + "<br>" + payment_status + "<br>"  + gross + "<br>" + receiver_email + "<br>" + payment_date + "<br>RsP:" + responseString);

            // All three conditions must hold; for example, a Completed payment whose reply is
            // INVALID changes nothing.
            if (payment_status == "Completed" && payer_status == "verified" && responseString == "VERIFIED") {
                int candidateid = 0;
                try
                {                  
                    // custom must hold an integer string; a non-numeric value throws, and the
                    // exception is rethrown so the request fails after the log mail has gone.
                    candidateid = Convert.ToInt32(custom);                    
                }
                catch (Exception que)
                {
                    throw que;
                }

                // Sets the candidate's CV writer flag to 1; this is the only database change in
                // this file.
                BrilaBex.DBUtils.CandidateDBUtil.UpdateCandidateCVWriter(candidateid, 1);
                // A second mail confirms that the update ran for this candidate id.
                CartsWriteFile("PAYMENT.TOSTRING(): "+custom.ToString());
            }
        }

        private void CartsWriteFile(String s)
        {

            // The pre tag keeps the spacing of the logged text, and the same text is used whole as
            // the subject, including its <br> markers.
            string Mailbody = "<html><body><pre>" + s + "</pre></body></html>";
            string Subject = s;
            // The same subject and body go to two fixed recipients.
            Email.SendHtmlMail("payments1@notify.example", Subject, Mailbody);
            Email.SendHtmlMail("payments2@notify.example", Subject, Mailbody);
        }

        /// <summary>
        /// 这是网站提供的例子，在这处理，细节详见网页
        /// </summary>
        private void ProcessReturnValues()
        {
            //  创建请求
            string strNewValue = System.Configuration.ConfigurationManager.AppSettings["PayPalUrl"];//用这个网址来验证成功返回值
            // 创建HTTP 请求             
            HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(strNewValue);
            //  创建
            objRequest.Method = "POST";
            objRequest.ContentType = "application/x-www-form-urlencoded";
            // Encrypting data
            byte[] param = Request.BinaryRead(System.Web.HttpContext.Current.Request.ContentLength);
            string strRequest = Encoding.ASCII.GetString(param);
            // Same validation request as in Page_Load: the raw posted body plus the
            // notify-validate command.
            strRequest += "&cmd=_notify-validate";
            objRequest.ContentLength = strRequest.Length;
            //  Posting request
            StreamWriter stOut = new StreamWriter(objRequest.GetRequestStream(), Encoding.ASCII);
            stOut.Write(strRequest);
            stOut.Close();
            //  Checking the response from PayPal
            StreamReader stIn = new StreamReader(objRequest.GetResponse().GetResponseStream());
            string strResponse = stIn.ReadToEnd();
            stIn.Close();
            //不同的响应
            if (strResponse == "VERIFIED") { 
                //  确认
                string Subject = "PAYPAL IS OK! CONGRATULATIONS";
                string Mailbody = "Dear Sam,<br>" +
                    "We are please to receive your registration.  Your information are listed below<br>" +
                    "Name : XXX<br>" +
                    "XXX<br>" +
                    "XXX<br>" +
                    "XXX<br>" +
                    "XXX<br>" +
                    "XXX<br>" +
                    "You will receive another confirmation email within 48 hours.  Thank you for choosing pelbeRo system as your partner in search.<br>" +
                    "Best Regards,<br>" +
                    "pelbeRo";
            }
            else if (strResponse == "INVALID")
            {
                // INVALID returns at once; any other reply also leaves the method without further
                // work.
                return;
            }




        }
    }
}
