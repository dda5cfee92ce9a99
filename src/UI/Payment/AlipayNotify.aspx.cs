/*
 * Handles a payment notification that Alipay posts to this page. Page_Load first asks the gateway,
 * through Get_Http, to confirm the posted notify_id. It then rebuilds a signing string from the
 * posted fields and the merchant key, and compares its digest from Alipay.GetMD5 with the posted
 * sign. It replies only when the gateway answers exactly "true" and the signatures match:
 * "success" for four known trade statuses and "fail" for any other. For WAIT_SELLER_SEND_GOODS it
 * also marks the order through CompanyDBUtil.UpdateAlipayInfo.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Security.Cryptography;

using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

namespace UI.Payment
{
    public partial class AlipayNotify : System.Web.UI.Page
    {
        #region 远程提交HTTP信息
        /// <summary>
        /// 远程获取数据
        /// 输入:
        ///    a_strUrl    地址,如http://www.host.example/aaa/bbb.asp
        ///    timeout        超时时间,单位:ms
        /// </summary>
        public string Get_Http(string a_strUrl, int timeout)
        {
            string strResult;
            try
            {
                // Performs a plain GET with the given timeout in milliseconds. Any failure,
                // including a timeout or a status that makes GetResponse throw, lands in the catch
                // below.
                System.Net.HttpWebRequest myReq = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(a_strUrl);
                myReq.Timeout = timeout;
                System.Net.HttpWebResponse HttpWResp = (System.Net.HttpWebResponse)myReq.GetResponse();
                Stream myStream = HttpWResp.GetResponseStream();
                StreamReader sr = new StreamReader(myStream, System.Text.Encoding.Default);
                StringBuilder strBuilder = new StringBuilder();
                // Reads until Peek reports the end of the stream. ReadLine drops line breaks, so a
                // multi-line body comes back joined without separators; for example "true\r\n"
                // becomes "true".
                while (-1 != sr.Peek())
                {
                    strBuilder.Append(sr.ReadLine());
                }

                strResult = strBuilder.ToString();
            }
            catch (Exception exp)
            {
                // Errors come back as text rather than being thrown, so the caller gets a string
                // that cannot equal "true" and verification fails.
                strResult = "错误：" + exp.Message;
            }
            return strResult;
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            string partner = System.Configuration.ConfigurationManager.AppSettings["AlipayGateway"] + "service=notify_verify";
            string partner_id = "YOUR_PARTNER_ID";   //与卖家ID相对应（卖家的支付宝账号）
            string key = "YOUR_MD5_KEY";  //与卖家Key相对应（卖家的KEY）

            string inputCharset = "utf-8"; //页面输入的值 ("GB2312");

            Int32 i;
            // The notify_id is appended exactly as posted, without URL encoding.
            partner = partner + "&partner=" + partner_id + "&notify_id=" + Request.Form["notify_id"];
            // 120000 ms gives the gateway two minutes to answer before Get_Http falls back to its
            // error text.
            string responseTxt = Get_Http(partner, 120000);//Page1

            //把所有通知参数存放到字符串myreq中
            NameValueCollection coll;
            coll = Request.Form;
            // 获得NameValueCollection 的所有Key
            String[] requestItem = coll.AllKeys;
            // 对IOS排序
            String[] sortedReqArray = Alipay.BubbleSort(requestItem);
            string myreq = "";
            // Joins key=value pairs in the order returned by Alipay.BubbleSort, leaving out empty
            // values and the sign and sign_type fields. For example, if the sorted keys are a,
            // sign and z with values 1, x and 3, the result is "a=1&z=3".
            for (i = 0; i < sortedReqArray.Length; i++)
            {
                //去掉参数sign和参数sign_type
                if ((Request.Form[sortedReqArray[i]] != "") && (sortedReqArray[i] != "sign") && (sortedReqArray[i] != "sign_type"))
                {
                    if (i == sortedReqArray.Length - 1)
                    {
                        myreq = myreq + sortedReqArray[i] + "=" + Request.Form[sortedReqArray[i]];
                    }
                    else
                    {
                        myreq = myreq + sortedReqArray[i] + "=" + Request.Form[sortedReqArray[i]] + "&";
                    }
                }
            }

            // The key is appended directly after the last pair, with no separator.
            myreq = myreq + key;//key为MD5密钥

            //加密输出值
            string mysign = Alipay.GetMD5(myreq, inputCharset);//Page2
            CartsWriteFile("44:   " + mysign);

            //获取支付宝反馈回来的加密结果
            string strsign = Request.Form["sign"];
            //写日记
            CartsWriteFile("555:   sign=" + strsign + ",responseTxt: " + responseTxt + "   " + Request.Form["trade_status"] + "   " + Request.Form["buyer_email"]);
           
                // All three checks must pass, and the sign comparison ignores case; when any check
                // fails, nothing is written to the response.
                if (responseTxt == "true" && strsign != null && String.Equals(mysign, strsign, StringComparison.OrdinalIgnoreCase))   //判断返回的字符串是否为true，且签名一致
                {
                    bool result = false; 
                    // The posted trade_status selects the reply, and each recognised value answers
                    // "success".
                    if (Request.Form["trade_status"] == "WAIT_BUYER_PAY")
                    {
                        string out_trade_no = Request.Form["out_trade_no"];
                        string price = Request.Form["price"];
                        
                        Response.Write("success");	//如果打印success，支付宝系统就会认为你已经收到成功的信息了
                    }
                    else if (Request.Form["trade_status"] == "WAIT_SELLER_SEND_GOODS")
                    {
                        Response.Write("success");	//如果打印success，支付宝系统就会认为你已经收到成功的信息了
                        // ToString throws here if out_trade_no was not posted, after "success" has
                        // already been written.
                        string out_trade_no = Request.Form["out_trade_no"].ToString(); //商户订单号
                        CartsWriteFile(out_trade_no);
                        // This is the only status that changes stored data.
                        CompanyDBUtil.UpdateAlipayInfo(out_trade_no);
                    }
                    else if (Request.Form["trade_status"] == "WAIT_BUYER_CONFIRM_GOODS")
                    {

                        Response.Write("success");	//如果打印success，支付宝系统就会认为你已经收到成功的信息了
                    }
                    else if (Request.Form["trade_status"] == "TRADE_FINISHED")
                    {
                        Response.Write("success");	//如果打印success，支付宝系统就会认为你已经收到成功的信息了
                    }
                    else
                    {
                        Response.Write("fail");
                    }
                }
            
        }

        private void CartsWriteFile(string s)
        {
            string s1 = "<html><body><pre>" + s + "</pre></body></html>";
            string path = s;
        }
    }
}
