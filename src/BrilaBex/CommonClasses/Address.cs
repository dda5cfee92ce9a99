/*
 * Holds up to three address lines and joins them into one string, space-separated for plain text
 * or separated by <br/> for HTML; each line is trimmed, and a null or empty second or third line
 * is skipped.
 */
using System;

namespace BrilaBex.CommonClasses
{
    public class Address
	{
        private string address1;
        private string address2;
        private string address3;

        public Address(string address1, string address2, string address3)
        {
            this.address1 = address1;
            this.address2 = address2;
            this.address3 = address3;
        }

        public override string ToString()
        {
            string s;

            s = this.address1 == null ? "" : this.address1.Trim();

            // Example: "1 Main St ", "Apt 2" and null give "1 Main St Apt 2".
            if (this.address2 != null && this.address2.Length > 0)
                s += " " + this.address2.Trim();

            if (this.address3 != null && this.address3.Length > 0)
                s += " " + this.address3.Trim();

            return s;
        }

        public string ToHtmlString()
        {
            string s;

            s = this.address1 == null ? "" : this.address1.Trim();

            // Same joining rule as ToString with a line-break tag between lines; the lines are
            // inserted without HTML encoding.
            if (this.address2 != null && this.address2.Length > 0)
                s += "<br/>" + this.address2.Trim();

            if (this.address3 != null && this.address3.Length > 0)
                s += "<br/>" + this.address3.Trim();

            return s;
        }
    }
}
