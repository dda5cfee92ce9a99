using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

namespace BrilaBex.UI.Company
{
    /// <summary>
    /// Summary description for DenySearch.
    /// </summary>
    public class DenySearch : BaseCompany
    {
        protected com.brilabex.template.ContentRegion title;
        protected com.brilabex.template.ContentRegion leftpanel;
        protected com.brilabex.template.ContentRegion body;
        protected com.brilabex.template.MasterPage MPContainer;

        /// <summary>
        /// Nothing runs on load. The page adds no server-side behavior of its own.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {            
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #region Web Form Designer generated code
        /// <summary>
        /// Page_Load is called only because InitializeComponent attaches it to Load, and that
        /// attachment happens before base.OnInit.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
        #endregion
    }
}
