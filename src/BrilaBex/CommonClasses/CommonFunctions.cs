/*
 * Two small holder classes each keep one name string, set only in the constructor and exposed
 * through a get-only property.
 */
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Mail;


namespace BrilaBex.CommonClasses
{
	public class Characterisitcs
	{
		string _name;
		/// <summary>
		/// The name is stored as given, with no check for null or empty values.
		/// </summary>
		public Characterisitcs(string name)
		{
			_name=name;
		}
		public string Name
		{
			get
			{
				return _name;
			}
		}
	}
	public class WinningAttribute
	{
		string _name;
		public WinningAttribute(string name)
		{
			_name=name;
		}
		public string Name
		{
			get
			{
				return _name;
			}
		}
	}
}
