/*
 * Produces the lowercase hex MD5 signature used with Alipay requests. Parameters become name=value
 * strings, are sorted by ordinal comparison and joined with "&". The key is appended with no
 * separator, and the whole string is hashed in the given charset. FilterMap prepares a parameter
 * dictionary for this kind of signing by dropping empty values and the sign fields. CreatUrl runs
 * the whole process over a fixed set of fifteen parameters.
 */
using System.Text;
using System.Security.Cryptography;

namespace BrilaBex.CommonClasses
{
    /// <summary>Alipay signing helpers (formerly UI.Company.AliPay).</summary>
    public class Alipay
    {
        /// <summary>
        /// Hashes the string's bytes in the named encoding and returns 32 lowercase hex characters.
        /// Encoding.GetEncoding throws for an unknown charset name.
        /// </summary>
        public static string GetMD5(string s, string _input_charset)
        {
            System.Security.Cryptography.MD5 md5 = new MD5CryptoServiceProvider();
            byte[] output = md5.ComputeHash(Encoding.GetEncoding(_input_charset).GetBytes(s));
            System.Text.StringBuilder sb = new System.Text.StringBuilder(32);
            for (int i = 0; i < output.Length; i++)
            {
                // ToString("x") gives one digit for bytes under 16, so PadLeft restores two. For
                // example, 0x0A gives "a", which becomes "0a".
                sb.Append(output[i].ToString("x").PadLeft(2, '0'));
            }
            return sb.ToString();
        }
        
        /// <summary>The parameters to sign: without empty values, sign and sign_type.</summary>
        public static System.Collections.Generic.SortedDictionary<string, string> FilterMap(System.Collections.Generic.SortedDictionary<string, string> map)
        {
            // The result is ordered by ordinal comparison whatever the input dictionary's comparer
            // is. Keys stay unique because distinct strings are distinct under ordinal comparison.
            var kept = new System.Collections.Generic.SortedDictionary<string, string>(System.StringComparer.Ordinal);
            foreach (var p in map)
                if (!string.IsNullOrEmpty(p.Value) && p.Key != "sign" && p.Key != "sign_type") kept.Add(p.Key, p.Value);
            return kept;
        }

        /// <summary>
        /// 排序函数,对待签名数组排序
        /// </summary>
        /// <param name="r">待排序的数组</param>
        /// <returns>排序后的数组</returns>
        public static string[] BubbleSort(string[] r)
        {
            // Sorts the array in place and returns the same instance. Each pass walks from the end
            // toward i and moves the smallest remaining string into r[i]. For example,
            // ["b","a","c"] becomes ["a","b","c"] in the first pass, and the second pass swaps
            // nothing and stops.
            for (int i = 0; i < r.Length; i++)
            {
                bool sorted = false;
                for (int j = r.Length - 2; j >= i; j--)
                {
                    if (string.CompareOrdinal(r[j + 1], r[j]) < 0)
                    {
                        string temp;
                        temp = r[j + 1];
                        r[j + 1] = r[j];
                        r[j] = temp;
                        sorted = true;
                    }
                }
                // sorted is set only when a pass made a swap. A pass without swaps means the array
                // is already in order.
                if (!sorted)
                {
                    break;
                }
            }
            return r;
        }
        
        /// <summary>
        /// 构造支付宝支付签名
        /// </summary>
        /// <param name="gateway">网关：https://mapi.alipay.com/gateway.do</param>
        /// <param name="service">接口类型</param>
        /// <param name="partner">支付宝分配客户编</param>
        /// <param name="sign_type">签名类型</param>
        /// <param name="out_trade_no">交易号</param>
        /// <param name="subject">商品名称</param>
        /// <param name="body">商品描述</param>
        /// <param name="total_fee">总价</param>
        /// <param name="show_url">商品展示网站</param>
        /// <param name="seller_email">商家账号</param>
        /// <param name="key">安全校验码</param>
        /// <param name="return_url">返回网址</param>
        /// <param name="_input_charset">字符集</param>
        /// <param name="notify_url">服务器返回网址</param>
        /// <param name="logistics_type">物流配送方式</param>
        /// <param name="logistics_fee">物流配送费用</param>
        /// <param name="logistics_payment">物流支付方式</param>
        /// <param name="quantity">交易数量</param>
        /// <returns>支付宝支付签名</returns>
        public static string CreatUrl(string gateway,//网关网址
                                      string service,//接口类型
                                      string partner,//支付宝分配客户编
                                      string sign_type,//签名类型
                                      string out_trade_no,//交易号
                                      string subject,//商品名称
                                      string body,//商品描述
                                      string total_fee,//总价
                                      string show_url,//商品展示网址
                                      string seller_email,//商家账号
                                      string key,//安全校验码
                                      string return_url,//返回网址
                                      string _input_charset,//字符集
                                      string notify_url,//服务器返回网址
                                      string logistics_type,//物流配送方式
                                      string logistics_fee,//物流配送费用
                                      string logistics_payment,//物流支付方式
                                      string quantity)//交易数量
        {
            // All fifteen entries are always signed. Unlike FilterMap, empty values are kept, so
            // an empty show_url still contributes "show_url=".
            string[] Para = new string[15];
            Para[0] = "service=" + service;
            Para[1] = "partner=" + partner;
            Para[2] = "subject=" + subject;
            Para[3] = "body=" + body;
            Para[4] = "out_trade_no=" + out_trade_no;
            // The total_fee argument is signed under the name price.
            Para[5] = "price=" + total_fee;
            Para[6] = "show_url=" + show_url;
            Para[7] = "payment_type=1";
            Para[8] = "seller_email=" + seller_email;
            Para[9] = "notify_url=" + notify_url;
            Para[10] = "return_url=" + return_url;
            Para[11] = "quantity=" + quantity;
            Para[12] = "logistics_type=" + logistics_type;
            Para[13] = "logistics_fee=" + logistics_fee;
            Para[14] = "logistics_payment=" + logistics_payment;
            // Sign refers to the same array as Para, so sorting reorders Para as well.
            string[] Sign = Para;
            Sign = BubbleSort(Sign);
            StringBuilder stringA = new StringBuilder();
            // Joins with "&" between entries only. For example, sorted ["a=1","b=2"] with key "K"
            // gives "a=1&b=2K".
            for (int i = 0; i < Sign.Length; i++)
            {
                if (i == Sign.Length - 1)
                {
                    stringA.Append(Sign[i]);
                }
                else
                {
                    stringA.Append(Sign[i] + "&");
                }
            }
            stringA.Append(key);//key
            // Values are hashed as given, without URL encoding.
            string Md5 = GetMD5(stringA.ToString(), _input_charset);//加密

            // Returns only the 32-character digest, not a URL.
            return Md5;

        }

    }
}
