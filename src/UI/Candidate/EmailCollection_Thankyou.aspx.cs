/*
 * Code-behind for a thank-you page with no server logic: Page_Load is empty, and
 * InitializeComponent, which OnInit calls before base.OnInit, attaches no handlers.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace UI.Candidate
{
    public partial class EmailCollection_Thankyou : System.Web.UI.Page
    {
        
        private void Page_Load(object sender, System.EventArgs e)
        {
 
        }

        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
