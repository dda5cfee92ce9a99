/*
 * Holds display state for open-position columns as plain stored fields: three text values each
 * paired with a URL string, then two boolean flags each paired with a string value. The class has
 * no logic, and nothing ties a value to its partner, so a caller must set both members of each
 * pair.
 */
namespace BrilaBex.CommonClasses
{
    public class OpenPositionColumnStatus
    {
        /// <summary>
        /// Assigns nothing, so every string property starts null and both flags start false.
        /// </summary>
        public OpenPositionColumnStatus()
        {
           
        }

        /// <summary>
        /// Each property reads and writes its backing field directly, with no checks, trimming or
        /// change notice.
        /// </summary>
        private string applicants;

        public string Applicants
        {
            get { return applicants; }
            set { applicants = value; }
        }

        private string applicantsURL;

        public string ApplicantsURL
        {
            get { return applicantsURL; }
            set { applicantsURL = value; }
        }

        private string longList;

        public string LongList
        {
            get { return longList; }
            set { longList = value; }
        }

        private string longListURL;

        public string LongListURL
        {
            get { return longListURL; }
            set { longListURL = value; }
        }   
   

        private string shortList;

        public string ShortList
        {
            get { return shortList; }
            set { shortList = value; }
        }

        private string shortListURL;

        public string ShortListURL
        {
            get { return shortListURL; }
            set { shortListURL = value; }
        }


        /// <summary>
        /// ShowSearch and ShowSearchValue are independent, so setting the flag leaves the value
        /// untouched, and the same holds for the suspend pair.
        /// </summary>
        private bool showSearch;

        public bool ShowSearch
        {
            get { return showSearch; }
            set { showSearch = value; }
        }

        private string showSearchValue;

        public string ShowSearchValue
        {
            get { return showSearchValue; }
            set { showSearchValue = value; }
        }

        private bool showSuspend;

        public bool ShowSuspend
        {
            get { return showSuspend; }
            set { showSuspend = value; }
        }

        private string showSuspendValue;

        public string ShowSuspendValue
        {
            get { return showSuspendValue; }
            set { showSuspendValue = value; }
        }
    }
}
