using System;
using System.Diagnostics;
using System.Web.SessionState;

namespace Brilabex.Admin.Framework
{
	/// <summary>
	/// Writes a line to the trace log: message, severity level, category, code and the session id.
	/// </summary>
	public class Logger
	{
		public void Write(string message, int level, string category, string code, HttpSessionState session)
		{
			Trace.WriteLine(string.Format("{0:u} [{1}] {2} {3} {4}: {5}", DateTime.Now, level, category, code,
				session == null ? "" : session.SessionID, message));
		}
	}
}
