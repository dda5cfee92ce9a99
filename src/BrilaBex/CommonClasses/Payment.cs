using System;

namespace BrilaBex.CommonClasses
{
	/// <summary>A plan of posting credits and extras, carried through the gateways as one string
	/// (PayPal's custom field, Company.PaymentInfo): Bold|Star|Flash|Color|Postings|CompanyId|TransactionId|PayDate|Amount|UserName.</summary>
	public class Payment
	{
		public bool Bold, Star, Flash, Color;
		public int Postings, CompanyId;
		public string UserName = "", TransactionId = "", PayDate = "", Amount = "";

		public Payment(bool bold, bool star, bool flash, bool color, int postings, int companySid, string userName)
		{
			Bold = bold; Star = star; Flash = flash; Color = color; Postings = postings; CompanyId = companySid; UserName = userName ?? "";
		}

		/// <summary>Reads the string ToString() gives; an empty one gives an empty plan.</summary>
		public Payment(string custom)
		{
			string[] f = (custom ?? "").Split(new[] { '|' }, 10);
			if (f.Length < 10) return;
			Bold = bool.Parse(f[0]); Star = bool.Parse(f[1]); Flash = bool.Parse(f[2]); Color = bool.Parse(f[3]);
			Postings = int.Parse(f[4]); CompanyId = int.Parse(f[5]);
			TransactionId = f[6]; PayDate = f[7]; Amount = f[8]; UserName = f[9];
		}

		public override string ToString()
		{
			return string.Join("|", Bold, Star, Flash, Color, Postings, CompanyId, TransactionId, PayDate, Amount, UserName);
		}
	}
}
