using System;
using System.Diagnostics;

namespace BrilaBex.CommonClasses
{
	/// <summary>
	/// Records an exception that a page caught and handled; the page goes on.
	/// </summary>
	public class ErrorHandler
	{
		public static void HandleError(Exception ex)
		{
			Trace.WriteLine(DateTime.Now.ToString("u") + " " + ex);
			Console.Error.WriteLine(DateTime.Now.ToString("u") + " " + ex);
			// Response.End/Redirect/Server.Transfer inside a page's try: .NET raises the abort again at the
			// end of the catch, Mono does not; raising it here ends the page as on .NET.
			if (ex is System.Threading.ThreadAbortException abort)
				System.Threading.Thread.CurrentThread.Abort(abort.ExceptionState);
		}

		/// <summary>Records the exception with what the page adds about it.</summary>
		public static void HandleError(Exception ex, string additionalInfo)
		{
			HandleError(new Exception(additionalInfo, ex));
		}
	}
}
