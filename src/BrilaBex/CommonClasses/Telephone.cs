/*
 * Holds the parts of a phone number as strings and formats them for display. The two-argument
 * constructor sets the area code and the extension to empty strings, so ToString can test their
 * lengths. Only those two parts can be changed after construction.
 */
namespace BrilaBex.CommonClasses
{
	/// <summary>
	/// Summary description for Telephone.
	/// </summary>
	public class Telephone
	{
		private string countryCode;
		private string areaCode;
		private string phoneNumber;
		private string phoneExt;

		public Telephone(string countryCode, string areaCode, string phoneNumber, string phoneExt)
		{
			this.countryCode = countryCode;
			this.areaCode = areaCode;
			this.phoneNumber = phoneNumber;
			this.phoneExt = phoneExt;
		}

		public Telephone(string countryCode, string phoneNumber)
		{
			this.countryCode = countryCode;
			this.areaCode = "";
			this.phoneNumber = phoneNumber;
			this.phoneExt = "";
		}

		public string CountryCode
		{
			get
			{
				return this.countryCode;
			}
		}

		public string AreaCode
		{
			get
			{
				return this.areaCode;
			}
			set
			{
				this.areaCode = value;
			}
		}

		public string PhoneNumber
		{
			get
			{
				return this.phoneNumber;
			}
		}

		public string PhoneExt
		{
			get
			{
				return this.phoneExt;
			}
			set
			{
				this.phoneExt = value;
			}
		}

		/// <summary>
		/// Joins the parts with hyphens and puts the extension in parentheses, skipping an empty
		/// area code or extension. For example, ("1", "555", "1234567", "") gives "1-555-1234567".
		/// The area code and extension must not be null, because their Length is read.
		/// </summary>
		public override string ToString()
		{
			string ret = this.countryCode;
			if (this.areaCode.Length > 0)
				ret += "-" + this.areaCode;
			ret += "-" + this.phoneNumber;
			if (this.phoneExt.Length > 0)
				ret += "(" + this.phoneExt + ")";
			return ret;
		}
	}
}
