using System;
using System.Collections;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;

namespace BrilaBex.DBUtils
{
	/// <summary>Purchases of posting credits: orders (table CompanyOrder), their payment and the credits they grant.</summary>
	public partial class CompanyDBUtil
	{
		public static ArrayList RetrieveAllCompany(int companySid) { return DbAccess.List<Company>("SELECT * FROM Company WHERE companySid = @p0", companySid); }

		/// <summary>True while a manual (bank transfer) order of the company awaits its settling: no new plan until then.</summary>
		public static bool QueryPaid(int companySid)
		{
			return Convert.ToInt32(DbAccess.Scalar("SELECT COUNT(*) FROM CompanyOrder WHERE CompanySid = @p0 AND Method = 'M' AND Settled = 0", companySid)) > 0;
		}

		/// <summary>Records an order; method 'A' Alipay (awaits its notify), 'M' manual, 'B' PayPal verified, 'C' zero total.
		/// Returns the order number.</summary>
		public static string UpdateCompany(int companySid, int postings, bool flash, bool star, bool color, bool bold, char method,
			object unused, string tradeNo, bool confirmed, string custom)
		{
			return Convert.ToString(DbAccess.Scalar(@"INSERT INTO CompanyOrder (CompanySid, Postings, IsFlash, IsStar, IsColor, IsBold, Method, TradeNo, Confirmed, Settled, Custom, OrderDate)
				VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, GETDATE()); SELECT SCOPE_IDENTITY()",
				companySid, postings, flash, star, color, bold, method.ToString(), tradeNo ?? "", confirmed, method == 'B' || method == 'C', custom ?? ""));
		}

		public static void UpdateCompany_isDeleted(int companySid, bool deleted) { DbAccess.Execute("UPDATE Company SET IsDeleted = @p0 WHERE companySid = @p1", deleted, companySid); }

		/// <summary>Sets the bought extras and the number of postings of the plan.</summary>
		public static void UpdateCompanyBoldColor2(int companySid, bool bold, bool color, bool star, bool flash, int postings)
		{
			DbAccess.Execute("UPDATE Company SET IsApplyBold = @p0, IsApplyColor = @p1, IsApplyAvator = @p2, IsApplyFlash = @p3, PostingNo = @p4 WHERE companySid = @p5",
				bold, color, star, flash, postings, companySid);
		}

		/// <summary>Keeps the verified payment (Payment.ToString()) and sets the account's deleted flag.</summary>
		public static void UpdateCompanyPaymentStatus(int companySid, string payment, bool deleted)
		{
			DbAccess.Execute("UPDATE Company SET PaymentInfo = @p0, IsDeleted = @p1 WHERE companySid = @p2", payment, deleted, companySid);
		}

		/// <summary>Alipay confirmed the buyer paid the trade: settles its order once and grants the credits and extras.</summary>
		public static void UpdateAlipayInfo(string outTradeNo)
		{
			object custom = DbAccess.Scalar("SELECT Custom FROM CompanyOrder WHERE TradeNo = @p0 AND Method = 'A' AND Settled = 0", outTradeNo);
			if (custom == null || DbAccess.Execute("UPDATE CompanyOrder SET Settled = 1 WHERE TradeNo = @p0 AND Method = 'A' AND Settled = 0", outTradeNo) == 0) return;
			Payment p = new Payment(custom.ToString());
			p.TransactionId = outTradeNo;
			p.PayDate = DateTime.Now.ToString("dd MMMM yyyy HH:mm");
			insertPostingStatus(new PostingStatus { CompanySid = p.CompanyId, UserName = p.UserName, PlanPurchase = p.Postings }, 1);
			UpdateCompanyBoldColor2(p.CompanyId, p.Bold, p.Color, p.Star, p.Flash, p.Postings);
			UpdateCompanyPaymentStatus(p.CompanyId, p.ToString(), false);
		}
	}
}
