using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using BrilaBex.CommonClasses;

/// <summary>
/// Summary description for _default.
/// </summary>
public class _default : System.Web.UI.Page
{


      protected void Page_Load(object sender, System.EventArgs e)
      {
            // Every visit here discards all session state before redirecting.
            Session.RemoveAll();
            System.String lingo = Request.QueryString["lingo"];
            System.String toURL = "~/UI/LandingPage.aspx";

            // Only "zh"/"zh-cn" and "en"/"en-us", in any letter case, are passed on as full
            // culture names. Any other or missing value redirects without lingo. Example: lingo=EN
            // goes to LandingPage.aspx?lingo=en-US.
            if (!System.String.IsNullOrEmpty(lingo))
            {
                  if (lingo.ToLower() == "zh-cn" || lingo.ToLower() == "zh")
                        toURL = "~/UI/LandingPage.aspx?lingo=zh-CN";
                  else if (lingo.ToLower() == "en-us" || lingo.ToLower() == "en")
                        toURL = "~/UI/LandingPage.aspx?lingo=en-US";

            }

            Response.Redirect(toURL);
      }

      private void Page_UnLoad(object sender, System.EventArgs e)
      {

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
            this.Unload += new System.EventHandler(this.Page_UnLoad);
      }
      #endregion
}
