namespace UI.Candidate
{
    public partial class Notify
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
