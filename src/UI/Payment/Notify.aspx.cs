using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace UI.Payment
{
	/// <summary>
	/// Summary description for Notify.
	/// </summary>
	public class Notify : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
	
		/// <summary>
		/// Handles PayPal IPN. The raw body is posted back with cmd=_notify-validate, and anything
		/// is processed only when the reply is exactly "VERIFIED" and payment_status is
		/// "Completed". Any other reply changes nothing.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here

			CartsWriteFile("haha:"+DateTime.Now);
			
			// Post back to live
			string strLive = System.Configuration.ConfigurationManager.AppSettings["PayPalUrl"];
			
			//Read stream from HTTP form post from PayPal using Binary property
			string str = System.Text.Encoding.ASCII.GetString(this.Request.BinaryRead(this.Request.ContentLength));

			//Set up the post back to PayPal using 'live' url to PayPal
			HttpWebRequest req = (HttpWebRequest)WebRequest.Create(strLive);					
			req.Method = "POST";
			req.ContentType = "application/x-www-form-urlencoded";
			
			// Add cmd=_notify-validate to the payload
			string strRequest = str + "&cmd=_notify-validate";
			// ContentLength is a character count. It matches the byte count only because the body
			// is written as ASCII, one byte per character.
			req.ContentLength = strRequest.Length;
			//Write the post back string stream to a the HTTP using a stream writer
			StreamWriter streamOut = new StreamWriter(req.GetRequestStream(), System.Text.Encoding.ASCII);
			streamOut.Write(strRequest);
			streamOut.Close();

			// Now read the response from PayPal
			HttpWebResponse res= (HttpWebResponse)req.GetResponse();					
			Stream streamIn = res.GetResponseStream(); 
			Encoding encode=Encoding.GetEncoding("utf-8");
			StreamReader streamRead=new StreamReader(streamIn,encode);

			string  strResponse = streamRead.ReadToEnd();
			streamRead.Close();

			//Get the collection of posted values and assign a variable
			//for each field name
            string item_name = Request["item_name"];
			string paymentstatus = Request["payment_status"];
			string mc_gross = Request["mc_gross"];
			string mc_currency = Request["mc_currency"];//Currency code
            string receiver_email = Request["receiver_email"];
			string payer_email = Request["payer_email"];
			string customstring = Request["custom"];
			string payerstatus = Request["payer_status"];
			string strpaymentdate = Request["payment_date"];
			
			string Transaction_ID = Request["txn_id"];
			
			CartsWriteFile("ReQ:"+item_name +"<br>"+ paymentstatus +"<br>"+mc_gross +"<br>"+ receiver_email +"<br>"+strpaymentdate + "<br>RsP:"+strResponse ); 
			// Both checks are required, so a verified notification with any other status writes
			// nothing.
			if(strResponse == "VERIFIED" && paymentstatus=="Completed")
			{

                BrilaBex.CommonClasses.Payment payment = new BrilaBex.CommonClasses.Payment(customstring);
                payment.TransactionId = Transaction_ID;
                payment.PayDate = strpaymentdate;
                payment.Amount = mc_gross;

                Brilabex.Admin.Biz.Entity.PostingStatus iStatus = new Brilabex.Admin.Biz.Entity.PostingStatus();
                iStatus.CompanySid = payment.CompanyId;
                iStatus.UserName = payment.UserName;
                iStatus.PlanPurchase = payment.Postings;
        
                // The four updates run in sequence with no try block. An exception in a later call
                // leaves the earlier updates applied.
                BrilaBex.DBUtils.CompanyDBUtil.insertPostingStatus(iStatus, 1);
                BrilaBex.DBUtils.CompanyDBUtil.UpdateCompanyPaymentStatus(payment.CompanyId, payment.ToString(), false);
				BrilaBex.DBUtils.CompanyDBUtil.UpdateCompanyBoldColor2(payment.CompanyId, payment.Bold, payment.Color, payment.Star, payment.Flash, payment.Postings);
                BrilaBex.DBUtils.CompanyDBUtil.UpdateCompany(payment.CompanyId, payment.Postings, payment.Flash, payment.Star, payment.Color, payment.Bold, 'B', null, "", true, "");
              
              CartsWriteFile("PAYPAL.TOSTRING(): " + payment.ToString());             
     
			}
		}

		private void CartsWriteFile(string s)
		{
			string str="<html><body><pre>"+s+"</pre></body></html>";
		}


		private void ProcessReturnValues()
		{
			//Read post cert exchanged
			string strSandbox = System.Configuration.ConfigurationManager.AppSettings["PayPalUrl"];
						
			HttpWebRequest req = (HttpWebRequest)WebRequest.Create(strSandbox);	

			//Set values for the request back
			req.Method = "POST";
			req.ContentType = "application/x-www-form-urlencoded";
		
		
			//Read the Request that came here
			byte[] param = Request.BinaryRead(HttpContext.Current.Request.ContentLength);
			string strRequest = Encoding.ASCII.GetString(param);
		
			// Add cmd=_notify-validate to the payload
			strRequest += "&cmd=_notify-validate";
			req.ContentLength = strRequest.Length;

			//Send the Request back to PayPal and capture the Response
			//Write the request back IPN strings
			StreamWriter stOut = new StreamWriter(req.GetRequestStream(), System.Text.Encoding.ASCII);
			stOut.Write(strRequest);
			stOut.Close();
		
			//Do the request to PayPal and get the response
			StreamReader stIn = new StreamReader(req.GetResponse().GetResponseStream());
			string strResponse = stIn.ReadToEnd();
			stIn.Close();
			if(strResponse == "VERIFIED")
			{ 
				string subject="PAYPAL IS OK! CONGRATULATIONS";
				string txtMessageBody = "Dear Alex,<br>We are please to receive your registration.  Your information are listed below<br>Name : XXX<br>XXX<br>XXX<br>XXX<br>XXX<br>XXX<br>You will receive another confirmation email within 48 hours.  Thank you for choosing 2030Rx system as your partner in search.<br>Best Regards,<br>2030Rx";

			}

			else if (strResponse == "INVALID") 
			{
				return;
			}
		}
	}
}
