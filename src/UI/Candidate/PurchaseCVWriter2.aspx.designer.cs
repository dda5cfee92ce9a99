namespace UI.Candidate
{
    public partial class PurchaseCVWriter2
    {
        protected global::System.Web.UI.WebControls.Localize lingo;
        protected global::System.Web.UI.WebControls.Localize resources2t1x;
        protected global::System.Web.UI.WebControls.Localize resources2t1;
        protected global::System.Web.UI.WebControls.Localize resources2t1a;
        protected global::System.Web.UI.WebControls.Localize resources2t1b;
        protected global::System.Web.UI.WebControls.Localize resources2t1c;
        protected global::System.Web.UI.WebControls.Localize resources2t1d;
        protected global::System.Web.UI.WebControls.Localize resources2t1e;
        protected global::System.Web.UI.WebControls.Localize resources2t1f;
        protected global::System.Web.UI.WebControls.Localize resources2t1g;
        protected global::System.Web.UI.WebControls.Localize resources2t1h;
        protected global::System.Web.UI.WebControls.Localize resources2t1i;
        protected global::System.Web.UI.WebControls.Localize resources2t1j;
        protected global::System.Web.UI.WebControls.Localize resources2t1k;
        protected global::System.Web.UI.WebControls.Localize resources2t1m;
        protected global::System.Web.UI.WebControls.Localize resources2t1n;
        protected global::System.Web.UI.WebControls.Localize resources2t1o;
        protected global::System.Web.UI.WebControls.Localize resources2t1p;
        protected global::System.Web.UI.WebControls.Localize resources21p2;
        protected global::System.Web.UI.WebControls.Localize resources2t1q;
        protected global::System.Web.UI.WebControls.Localize resources2e1;
        protected global::System.Web.UI.WebControls.Localize resources2e1a;
        protected global::System.Web.UI.WebControls.Localize resources2e1b;
        protected global::System.Web.UI.WebControls.Localize resources2e1c;
        protected global::System.Web.UI.WebControls.Localize resources2e1d;
        protected global::System.Web.UI.WebControls.Localize resources2e1f;
        protected global::System.Web.UI.WebControls.Localize resources2e1g;
        protected global::System.Web.UI.WebControls.Localize resources2e1h;
        protected global::System.Web.UI.WebControls.Localize resources2e1i;
        protected global::System.Web.UI.WebControls.Localize resources2e1j;
        protected global::System.Web.UI.WebControls.Localize Localize;
        protected global::System.Web.UI.WebControls.Localize Localize1;
        protected global::System.Web.UI.WebControls.Localize Localize2;
        protected global::System.Web.UI.WebControls.Localize Localize3;
        protected global::System.Web.UI.WebControls.Localize Localize4;
        protected global::System.Web.UI.WebControls.Localize Localize5;
        protected global::System.Web.UI.WebControls.Localize Localize6;
        protected global::System.Web.UI.WebControls.Localize Localize7;
        protected global::System.Web.UI.WebControls.Localize Localize8;
        protected global::System.Web.UI.WebControls.Localize Localize9;
        protected global::System.Web.UI.WebControls.Localize Localize15;
        protected global::System.Web.UI.WebControls.Localize Localize10;
        protected global::System.Web.UI.WebControls.Localize Localize16;
        protected global::System.Web.UI.WebControls.Localize Localize11;
        protected global::System.Web.UI.WebControls.Localize Localize17;
        protected global::System.Web.UI.WebControls.Localize Localize12;
        protected global::System.Web.UI.WebControls.Localize Localize18;
        protected global::System.Web.UI.WebControls.Localize Localize13;
        protected global::System.Web.UI.WebControls.Localize Localize19;
        protected global::System.Web.UI.WebControls.Localize Localize14;
        protected global::System.Web.UI.WebControls.Localize Localize20;
        protected global::System.Web.UI.WebControls.Localize Localize21;
        protected global::System.Web.UI.WebControls.Localize Localize22;
        protected global::System.Web.UI.WebControls.Localize Localize23;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.ImageButton imgAlipay;
        protected global::System.Web.UI.WebControls.ImageButton imgFreeTrial;
        protected global::System.Web.UI.WebControls.Localize Localize24;
        protected global::System.Web.UI.WebControls.Localize Localize25;
        protected global::BrilaBex.UI.Templates.Template_Bottom Template_Bottom1;
    }
}
