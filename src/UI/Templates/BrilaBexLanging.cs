/*
 * Adds a script tag and a stylesheet tag to the page on load. The script path depends on the Lingo
 * resource, while the stylesheet path is fixed. GeneralUtil turns both app-relative URLs into
 * tags, which are written to two literals.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using com.brilabex.template;
using BrilaBex.CommonClasses;

namespace UI.Templates
{
	/// <summary>
	/// UserControl 的摘要说明。
	/// </summary>
    public class BrilaBexLanging : System.Web.UI.UserControl
    {
        /// <summary>
        /// Content regions from the markup; this code does not touch them.
        /// </summary>
        protected ContentRegion leftpanel;
        protected Literal ltlJavaScript;
        protected Literal ltlStylesheetlink;
        protected ContentRegion body;

        protected string strJavaScriptFile = string.Empty;
        protected string strStyleSheetFile = string.Empty;
        


        private void Page_Load(object sender, System.EventArgs e)
        {
            // The Lingo value becomes a folder name. For example, "en-US" gives
            // "~/UI/JavaScript/en-US/selectboxes.js", which ResolveUrl then resolves against the
            // application root.
            strJavaScriptFile = this.ResolveUrl("~/UI/JavaScript/" + GetGlobalResourceObject("Resources", "Lingo") + "/selectboxes.js");
            strStyleSheetFile = this.ResolveUrl("~/UI/Images/main.css");

            // Both literals are set on every load, postbacks included.
            ltlJavaScript.Text =GeneralUtil.ReturnScriptFilePath(strJavaScriptFile);
            ltlStylesheetlink.Text=GeneralUtil.ReturnStyleSheetPath(strStyleSheetFile);
        }


        #region Web 窗体设计器生成的代码
        /// <summary>
        /// Load must be wired before base.OnInit so that Page_Load runs.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }


        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
