namespace BrilaBex.CommonClasses
{
	/// <summary>A person's name parts and the ways the site writes them.</summary>
	public class Person
	{
		readonly string first, middle, last;

		public Person(string firstName, string lastName) : this(firstName, "", lastName) { }

		public Person(string firstName, string middleName, string lastName)
		{
			first = (firstName ?? "").Trim(); middle = (middleName ?? "").Trim(); last = (lastName ?? "").Trim();
		}

		/// <summary>First and last name.</summary>
		public string GetName() { return (first + " " + last).Trim(); }

		/// <summary>First, middle and last name.</summary>
		public string GetLongName() { return middle.Length > 0 ? first + " " + middle + " " + last : GetName(); }

		/// <summary>The name as an e-mail salutation writes it.</summary>
		public string GetEmailName() { return GetLongName(); }
	}
}
