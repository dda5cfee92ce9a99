namespace Brilabex.Admin.Framework
{
	public class Utility
	{
		/// <summary>True when the text is a whole number (digits only).</summary>
		public static bool IsNumeric(string text)
		{
			if (string.IsNullOrEmpty(text)) return false;
			foreach (char c in text) if (!char.IsDigit(c)) return false;
			return true;
		}

		/// <summary>True for a person's or a place's name: letters (any script), spaces and . ' - only; empty is allowed.</summary>
		public static bool isValidateName(string text)
		{
			return System.Text.RegularExpressions.Regex.IsMatch(text ?? "", @"^[\p{L}\p{M} .'-]*$");
		}

		/// <summary>True for a company name: letters, digits, spaces and . , & ' ( ) - / only; empty is allowed.</summary>
		public static bool isValidateCompanyName(string text)
		{
			return System.Text.RegularExpressions.Regex.IsMatch(text ?? "", @"^[\p{L}\p{M}\p{N} .,&'()/-]*$");
		}
	}
}
