/*
 * Shows a browser alert by registering a startup script on the page, at most once per key.
 */
using System.Web.UI;
using System.Web;
using System.Web.UI.WebControls;

using BrilaBexExceptionHandler;
using Brilabex.Admin.Biz.Entity;


namespace BrilaBex.CommonClasses
{
	/// <summary>
	/// Summary description for MessageBox.
	/// </summary>
	public class MessageBox
	{
		public MessageBox()
		{
		}

		public static void CreateMessageAlert(System.Web.UI.Page aspxPage, string stringMessage, string stringKey)
		{
			// Backslashes are escaped first so that the escapes added later are not doubled. The
			// characters < and > become \x3c and \x3e so that a message containing </script>
			// cannot end the script block.
			string Script = "<script language=JavaScript>alert('"+(stringMessage ?? "").Replace("\\","\\\\").Replace("'","\\'").Replace("\"","\\\"").Replace("\r","\\r").Replace("\n","\\n").Replace("<","\\x3c").Replace(">","\\x3e")+"')</script>";
			if(!(aspxPage.ClientScript.IsStartupScriptRegistered(stringKey)))
			{
				aspxPage.ClientScript.RegisterStartupScript(aspxPage.GetType(), stringKey, Script, false);
			}
		}

	}
}
