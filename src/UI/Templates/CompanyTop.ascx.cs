/*
 * Header control that shows a company user's sign-in state: a Login or Logout link, the signed-in
 * name and a link to the company home. The choice rests on Session["CompanyLogined"], read on each
 * load, with the name from LOGIN_USERNAME and the company name from the COMPANY company-session
 * item. Any failure, including a CompanyLogined value that is not a boxed int, goes to the error
 * handler and leaves the controls as far as they were set.
 */
namespace UI.Templates
{
    using System;
    using System.ComponentModel;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using com.brilabex.template;
    using System.Web.Security;
    using global::BrilaBex.CommonClasses;
    using Brilabex.Admin.Biz.Entity;

    public class CompanyTop : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Label lblToggleLoginLogout;
        protected System.Web.UI.HtmlControls.HtmlAnchor toggleLoginLogout;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label lblUser;
        protected System.Web.UI.WebControls.HyperLink lnkMyHome;
        protected void Page_Load(object sender, System.EventArgs e)
        {

            try
            {

                int iCandidateSid = -1;
                int iCompanySid = -1;

                object objCandidateLogined = Session["CandidateLogined"];
                object objCompanyLogined = Session["CompanyLogined"];

                // The key being present is what gates the user line below. A value of 0 or less
                // gets the Login link but can still show the user name.
                if (null != objCompanyLogined)
                {
                    iCompanySid = (int)objCompanyLogined;
                    if (iCompanySid > 0)
                    {
                        toggleLoginLogout.HRef = this.ResolveUrl("~/UI/Common/Logout.aspx");
                        lblToggleLoginLogout.Text = GetGlobalResourceObject("Resources", "Logout").ToString();
                    }
                    else
                    {
                        toggleLoginLogout.HRef = this.ResolveUrl("~/UI/Company/EmployersLogin.aspx");
                        lblToggleLoginLogout.Text = GetGlobalResourceObject("Resources", "Login").ToString();

                    }
                    if (null != Session["LOGIN_USERNAME"])
                    {
                        lblUser.Text = GetGlobalResourceObject("Resources", "LoginAs") + (string)Session["LOGIN_USERNAME"];
                        // The home link needs both a user name in session and a COMPANY item.
                        CompanyUsers _Comp = (CompanyUsers)global::BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
                        if (null != _Comp)
                        {
                            lnkMyHome.Text = _Comp.CompanyName + " Home";
                            lnkMyHome.NavigateUrl = "~/UI/Company/EmployersLogin.aspx";

                            int Comsid = _Comp.CompanySid;
                            // The link is hidden only when Actived holds the text false; an absent
                            // key or any other value keeps it visible.
                            if (Session["Actived"] != null && Session["Actived"].ToString().Equals("false"))
                            {
                                lnkMyHome.Visible = false;
                            }
                        }
                    }

                }
                else
                {
                    // With no company sign-in key at all, only the Login link is set, with no user
                    // name or home link.
                    toggleLoginLogout.HRef = this.ResolveUrl("~/UI/Company/EmployersLogin.aspx");
                    lblToggleLoginLogout.Text = GetGlobalResourceObject("Resources", "Login").ToString();
                }
            }
            catch (Exception exception)
            {
                global::BrilaBex.CommonClasses.ErrorHandler.HandleError(exception);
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
