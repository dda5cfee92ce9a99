namespace BrilaBex.UIConstants
{
	/// <summary>Connection settings the pages hand to the stored-procedure wrappers.</summary>
	public static class UIConstants
	{
		/// <summary>The site's connection string (appSettings ConnectionString).</summary>
		public static string CONNECTION_DBBrilaBexNONDTC { get { return Microsoft.ApplicationBlocks.Data.SqlHelper.CONN_STRING_NON_DTC; } }
	}
}
