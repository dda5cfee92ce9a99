/*
 * Holds one open position as a plain data object: each property reads and writes only its own
 * backing field, with no checks and no shared state, so sets may happen in any order.
 */
namespace BrilaBex.CommonClasses
{
	/// <summary>
	/// An open position posted by a company
	/// </summary>
	public class CompanyOpenPosition
	{
		

		public CompanyOpenPosition()
		{
		}

        /// <summary>
        /// Ints start at 0 and strings at empty, so an unset property never reads as null unless
        /// null is assigned.
        /// </summary>
        int sid=0;
		public int Sid
		{
			get{return sid;}
			set{sid=value;}
		}

        string status="";
		public string Status
		{
			get{return status;}
			set{status=value;}
		}

        string submitter="";
		public string Submitter
		{
			get{return submitter;}
			set{submitter=value;}
		}

        string description="";
		public string Description
		{
			get{return description;}
			set{description=value;}
		}

        int companyUserSid=0;
		public int CompanyUserSid
		{
			get{return companyUserSid;}
			set{companyUserSid=value;}
		}

        int positionNameSid = 0;
		public int PositionNameSid
		{
			get{return positionNameSid;}
			set{positionNameSid=value;}
		}
        int positionCompanySid = 0;
        public int PositionCompanySid
        {
            get { return positionCompanySid; }
            set { positionCompanySid = value; }
        }

        /// <summary>
        /// CreationDate is a string, so no date parsing or format check happens here.
        /// </summary>
        string creationDate="";
		public string CreationDate
		{
			get{return creationDate;}
			set{creationDate=value;}
		}
        /// <summary>
        /// Province and country are kept as text, while the Sid properties hold ints.
        /// </summary>
        string provinceName = "";
        public string ProvinceName
        {
            get { return provinceName; }
            set { provinceName = value; }
        }
        string countryName = "";
        public string CountryName
        {
            get { return countryName; }
            set { countryName = value; }
        }
	}
}
