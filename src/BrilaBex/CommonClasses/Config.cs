namespace BrilaBex.CommonClasses
{
	/// <summary>
	/// Summary description for Config.
	/// </summary>
	public class Config
	{
        /// <summary>
        /// There is no setter or other assignment, so DefaultLanguage always returns "en-US".
        /// </summary>
        private string defaultLanguage = "en-US";

       public string DefaultLanguage 
		{
			get
			{
                return this.defaultLanguage;
			}
		}
	}
}
