/*
 * Hosts the template's content regions and draws a breadcrumb trail for the current page. Pages
 * put their title in Session["currentPageTitle"]; OnPreRender moves it into currentPageTitle,
 * removes it from the session and keeps a copy in ViewState, so postbacks that set no new title
 * still show it. Because a control's OnPreRender runs before its children's, PlaceHolder1's
 * PreRender handler then adds a NavPath built with that title.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using LoudCarrot.WebControls;

namespace UI.Templates
{
    public class BrilaBex : System.Web.UI.UserControl
    {
        protected com.brilabex.template.ContentRegion leftpanel;
        protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
        protected LoudCarrot.WebControls.NavPath NavPath1;
        protected com.brilabex.template.ContentRegion body;
        public string currentPageTitle;
        private void Page_Load(object sender, EventArgs e)
        {
        }
        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PlaceHolder1.PreRender += new EventHandler(PlaceHolder1_PreRender);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        public void ProcessBreadCrumbs()
        {
            string strPageTitle = "";
            LoudCarrot.WebControls.NavPath _navPath = new LoudCarrot.WebControls.NavPath();
            _navPath.PathSeparator = " > ";
            _navPath.PageTitle = currentPageTitle;
            PlaceHolder1.Controls.Add(_navPath);
        }

        void PlaceHolder1_PreRender(object sender, EventArgs e)
        {
            ProcessBreadCrumbs();
        }

        protected override void OnPreRender(EventArgs e)
        {
            // The session value serves one render only; once taken it is removed, and later
            // requests fall back to the title kept in this control's view state.
            object objCurrTitle = Session["currentPageTitle"];
            if (objCurrTitle != null)
            {
                currentPageTitle = (string)objCurrTitle;
                Session.Remove("currentPageTitle");
                this.ViewState["currentPageTitle"] = objCurrTitle;
            }
            else
            {
                object viewstateOpt = this.ViewState["currentPageTitle"];
                if (viewstateOpt != null)
                    currentPageTitle = (string)viewstateOpt;
            }
            base.OnPreRender(e);
        }

    }
}
