/*
 * A payment selection page assembled from top and bottom template controls and localized text
 * blocks; its load handler has an empty first-request branch and sets no state on any request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrilaBex.UI.Templates;

namespace UI.Payment
{
    public class Selection : System.Web.UI.Page
    {
        protected Localize resources1;
        protected HtmlForm form1;
        protected Template_Top Template_Top1;
        protected Localize Localize2;
        protected Localize Localize1;
        protected Localize Localize3;
        protected Template_Bottom Template_Bottom1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both the first request and postbacks leave the page's controls as declared.
            if (!IsPostBack)
            {
            }
        }
    }
}
