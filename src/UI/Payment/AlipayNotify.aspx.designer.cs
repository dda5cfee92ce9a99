namespace UI.Payment
{
    public partial class AlipayNotify
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
