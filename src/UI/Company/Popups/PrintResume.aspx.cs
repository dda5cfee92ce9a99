using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace UI.Company.Popups
{
    /// <summary>
    /// Summary description for PrintResume.
    /// </summary>
    public class PrintResume : System.Web.UI.Page
    {
        #region Event's Region
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Put user code to initialize the page here
        }
        /// <summary>
        /// InitializeComponent attaches Page_Load to Load before base.OnInit runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Method to set culture. Override the parent class function to set the culture
        /// </summary>
        protected override void InitializeCulture()
        {
            // Culture comes from the "lingo2" query value. When it is missing or empty, the thread
            // keeps its current culture.
            string lingo = "";

            // Get the lingo from query string & assign it to lingo string variable.
            lingo = Request.QueryString["lingo2"];

            // If it is not empty, set the culture of the webpage.
            if (!string.IsNullOrEmpty(lingo))
            {
                // "zh" and "zh-cn" in any case map to zh-CN, and "en" maps to en-US. Any other
                // value is passed as it is.
                if (lingo.ToLower() == "zh-cn" || lingo.ToLower() == "zh")
                {
                    lingo = "zh-CN";
                }
                else if (lingo.ToLower() == "en-US" || lingo.ToLower() == "en")
                {
                    lingo = "en-US";
                }
                // A name CultureInfo does not know throws CultureNotFoundException here.
                // CreateSpecificCulture turns a neutral name such as "fr" into a specific one for
                // number and date formatting.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(lingo);
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(lingo);
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
