namespace BrilaBex.CommonClasses
{
	using System;
	using BrilaBex.DBUtils;

	/// <summary>
	/// This class transforms BrilaBexDateTime object into different type of string format.
	/// </summary>
	public class BrilaBexDate
	{
		private DateTime date;
		public BrilaBexDate(DateTime datetime)
		{
			date = datetime;
		}


		/// <summary>
		/// Formats as abbreviated month, two-digit day, four-digit year (e.g. Mar 05, 2021); the
		/// month name follows the current culture.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0:MMM dd, yyyy}", date).ToString();
		}

		public string ToLongString()
		{
			return  string.Format("{0:MMM dd, yyyy}",date).ToString();
		}

		public string ToEmailString()
		{
			return ToString();
		}
	}
}
