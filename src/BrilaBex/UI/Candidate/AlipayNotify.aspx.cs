/*
 * Handles an Alipay payment notification posted to this page. Page_Load uses Get_Http to ask the
 * gateway named by the AlipayGateway app setting whether the posted notify_id is genuine. It then
 * rebuilds an MD5 signature from the sorted, non-empty form fields (other than sign and sign_type)
 * followed by the key, and compares it with the posted sign. The order in out_trade_no is updated
 * only when the gateway answers "true", the signatures match and trade_status is TRADE_FINISHED or
 * TRADE_SUCCESS; the reply body is "success" or "fail".
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using System.IO;
using System.Net;
using System.Text;
using System.Collections.Specialized;

namespace BrilaBex.UI.Candidate
{
	/// <summary>
	///		AlipayNotifyPage 的摘要说明。
	/// </summary>
	public class AlipayNotify : System.Web.UI.Page 
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		/// <summary>
		/// Does a blocking GET with a timeout in milliseconds and returns the body as one string.
		/// </summary>
		public string Get_Http(string a_strUrl,int timeout)
		{
			string strResult ;
			try
			{
				HttpWebRequest myReq = (HttpWebRequest)HttpWebRequest.Create(a_strUrl);
				myReq.Timeout = timeout;
				HttpWebResponse HttpWResp=(HttpWebResponse)myReq.GetResponse();
				Stream myStream = HttpWResp.GetResponseStream () ;
				StreamReader sr = new StreamReader(myStream,Encoding.Default);
				StringBuilder strBuilder = new StringBuilder();
				// Peek returns -1 at the end of the stream, and ReadLine drops line breaks, so a
				// multi-line body comes back joined with no separators.
				while (-1 != sr.Peek())
				{
					strBuilder.Append(sr.ReadLine());
				}

				strResult = strBuilder.ToString();
			}
			catch(Exception exp)
			{
				// Error text never equals "true", so a failed verify request ends in a "fail"
				// reply.
				strResult = "错误：" + exp.Message;
			}

			return strResult;
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			//商户编号
			string partner = "PARTNER_ID_PLACEHOLDER";		
			//交易安全校验码
			string key = "SECURITY_KEY_PLACEHOLDER";
			//字符编码格式为 GB2312 或 UTF-8
			string input_charset = "utf-8";

			string strUrl = System.Configuration.ConfigurationManager.AppSettings["AlipayGateway"] + "service=notify_verify";
			strUrl = strUrl + "&partner=" + partner +"&notify_id="+Request.Form["notify_id"];
			CartsWriteFile("1:     "+String.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now));
			
			/*
			在生产环境中，我们建议您设定超时时间，输入12000，表示12秒钟就会超时,
			超时后，认为没有返回值，则商户需要自行查询并记录订单状态。
			*/
			//Get Http
			string responseTxt = Get_Http(strUrl,120000);

			//获取系统反馈
			NameValueCollection coll;
			coll = Request.Form; 
			String[] requestarr = coll.AllKeys;
			// The keys are sorted before joining because the signature is computed over the pairs
			// in key order.
			requestarr = BrilaBex.CommonClasses.Alipay.BubbleSort(requestarr);

			string preSignStr ="";
			for(int i=0;i<requestarr.Length;i++)
			{
				//过滤掉返回参数中的空值
				if(Request.Form[requestarr[i]] !="" && requestarr[i] != "sign" && requestarr[i] !="sign_type")
				{
					if(i==requestarr.Length-1)
					{
						preSignStr = preSignStr + requestarr[i] + "=" + Request.Form[requestarr[i]];
					}
					else
					{
						preSignStr = preSignStr + requestarr[i] + "=" + Request.Form[requestarr[i]] + "&";
					}
				}
			}
			// The security key goes straight after the last pair with no separator, and the whole
			// string is then MD5-hashed in the chosen charset.
			preSignStr += key;
			//签名结果
			string mysign = BrilaBex.CommonClasses.Alipay.GetMD5(preSignStr,input_charset);
			string sign = Request.Form["sign"].ToString();

			CartsWriteFile("555:   sign="+ sign + ",responseTxt: " + responseTxt + "   "+ Request.Form["trade_status"] + "   " + Request.Form["buyer_email"] );
			string result_txt="MD5结果:" +"mysign="+ mysign +",sign=" + sign+",responseTxt=" + responseTxt;
			CartsWriteFile("666:" + result_txt);
			if(responseTxt == "true")
			{
				//验证成功
				if(mysign == sign)
				{
					//判断交易状态
					if(Request.Form["trade_status"] == "TRADE_FINISHED" || Request.Form["trade_status"] == "TRADE_SUCCESS")
					{
						//更改订单状态，购买预览版开始
						string out_trade_no = Request.Form["out_trade_no"];

						CandidateDBUtil.UpdateCandidateCVWriter(out_trade_no,1);
						//更改订单状态，购买预览版完毕
						Response.Write("success");
					}
						//判断交易状态结束
					else
					{
						// Other trade statuses that pass both checks are answered with "success"
						// but leave the order unchanged.
						Response.Write("success");
					}
				}
					//验证sign值结束
				else
				{
					Response.Write("fail");
				}
			}
				//验证返回url结束
			else
			{
				Response.Write("fail");
			}
		}

		private void CartsWriteFile(string s)
		{
			
			string sHead="<html><body><pre>";
			string sTail="</pre></body></html>";
			s = sHead + s + sTail;
		}

		#region Web 窗体设计器生成的代码
		#endregion
	}
}
