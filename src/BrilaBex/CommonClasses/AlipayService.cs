/*
 * Builds a signed Alipay payment request URL. The constructor stores each request parameter under
 * its Alipay name in a map sorted by ordinal key order. Create_url then keeps what
 * Alipay.FilterMap returns, signs the joined pairs with the partner key, and appends the
 * URL-encoded pairs and the sign to the AlipayGateway setting.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Web;

namespace AlipayClass
{
	/// <summary>An Alipay payment request: its parameters signed with the partner key, as a gateway URL
	/// (the gateway address is the AlipayGateway setting).</summary>
	public class AlipayService
	{
		/// <summary>
		/// Ordinal order gives the signed string and the URL the same parameter order, whatever the
		/// culture.
		/// </summary>
		readonly SortedDictionary<string, string> para = new SortedDictionary<string, string>(System.StringComparer.Ordinal);
		readonly string key, charset, signType;

		public AlipayService(string partner, string sellerEmail, string returnUrl, string notifyUrl, string showUrl, string outTradeNo,
			string service, string body, string subject, string paymentType, string defaultBank, string royaltyType, string royaltyParameters,
			string extraCommonParam, string buyerEmail, string payMethod, string reserved1, string reserved2, string key, string inputCharset, string signType)
		{
			// names[i] pairs with values[i]; inputCharset is sent as _input_charset and also
			// chooses the hash encoding.
			string[] names = { "partner", "seller_email", "return_url", "notify_url", "show_url", "out_trade_no", "service", "body", "subject",
				"payment_type", "defaultbank", "royalty_type", "royalty_parameters", "extra_common_param", "buyer_email", "paymethod", "_input_charset" };
			string[] values = { partner, sellerEmail, returnUrl, notifyUrl, showUrl, outTradeNo, service, body, subject, paymentType, defaultBank,
				royaltyType, royaltyParameters, extraCommonParam, buyerEmail, payMethod, inputCharset };
			for (int i = 0; i < names.Length; i++) para[names[i]] = values[i];
			this.key = key; charset = inputCharset; this.signType = signType;
		}

		public string Create_url()
		{
			var kept = BrilaBex.CommonClasses.Alipay.FilterMap(para);
			var query = new List<string>();
			foreach (var p in kept) query.Add(p.Key + "=" + p.Value);
			// The sign covers the raw values, for example "partner=1&service=x" followed by the
			// key, hashed in the request charset.
			string sign = BrilaBex.CommonClasses.Alipay.GetMD5(string.Join("&", query) + key, charset);
			var url = new List<string>();
			// The values are URL-encoded only here, after signing.
			foreach (var p in kept) url.Add(p.Key + "=" + HttpUtility.UrlEncode(p.Value));
			return ConfigurationManager.AppSettings["AlipayGateway"] + string.Join("&", url) + "&sign=" + sign + "&sign_type=" + signType;
		}
	}
}
