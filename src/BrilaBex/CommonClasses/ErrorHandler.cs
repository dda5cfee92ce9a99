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
		}
	}
}
