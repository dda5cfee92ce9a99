namespace BrilaBex.CommonClasses
{
    /// <summary>
    /// Summary description for SearchParamterClass
    /// </summary>
    public class SearchParamterClass
    {
        /// <summary>
        /// Has no members; constructing it sets nothing.
        /// </summary>
        public SearchParamterClass()
        {
        }
    }
}
