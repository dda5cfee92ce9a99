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
	}
}
