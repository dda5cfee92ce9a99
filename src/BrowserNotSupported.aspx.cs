using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Threading;


public class BrowserNotSupported : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.Image imgLogo;
    protected string lingo = "en-US";
    private void Page_Load(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// "zh" and "zh-cn" in any case become "zh-CN", and "en" becomes "en-US". Any other value goes
    /// to CultureInfo as given, and an unknown name throws there.
    /// </summary>
    protected override void InitializeCulture()
    {

        lingo = Request.QueryString["lingo"];
        // The query value overwrites the field's "en-US" default, so the field is null when the
        // parameter is absent. In that case the thread cultures stay as they were.
        if (!string.IsNullOrEmpty(lingo))
        {
            if (lingo.ToLower() == "zh-cn" || lingo.ToLower() == "zh")
            {
                lingo = "zh-CN";
            }
            else if (lingo.ToLower() == "en-US" || lingo.ToLower() == "en")
            {
                lingo = "en-US";
            }
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(lingo);
            // CurrentCulture gets a specific culture because number and date formatting cannot use
            // a neutral one such as "zh". The UI culture may stay neutral for resource lookup.
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(lingo);
        }
    }


    #region Web Form Designer generated code
    override protected void OnInit(EventArgs e)
    {
        //
        // CODEGEN: This call is required by the ASP.NET Web Form Designer.
        //
        InitializeComponent();
        base.OnInit(e);
    }

    /// <summary>
    ///		Required method for Designer support - do not modify
    ///		the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.Load += new System.EventHandler(this.Page_Load);

    }
    #endregion
}
