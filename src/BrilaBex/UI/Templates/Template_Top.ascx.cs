/*
 * Shows the top bar of the site template, with the login state, a logout link and a home link that
 * depend on who is logged in. Page_Load reads the session keys CandidateLogined and
 * CompanyLogined. The candidate branch runs only when the candidate key is set and the company key
 * is not. The company branch runs whenever the company key is set. With neither key, the logout
 * link is hidden. Any exception, such as a failed cast of a session value, goes to
 * ErrorHandler.HandleError.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using System.Data.SqlClient;
using System.Web.UI;
using Gensx.Web.UI;
using BrilaBex.Interfaces;
using Brilabex.Admin.Framework;
using Admin;
using ComponentArt.Web.UI;
using BrilaBex.CommonClasses;



namespace BrilaBex.UI.Templates 
{
	/// <summary>
	/// Summary description for Template_Top.
	/// </summary>
	public class Template_Top : System.Web.UI.UserControl
	{

		#region Controls
		protected System.Web.UI.WebControls.Label lblToggleLoginLogout;
		protected System.Web.UI.HtmlControls.HtmlAnchor toggleLoginLogout;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label lblUser;
		protected System.Web.UI.WebControls.HyperLink lnkMyHome;

		#endregion

		#region Methods
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
                int iCandidateLogined = -1;
                int iCompanyLogined = -1;
                object objCandidateLogined = Session["CandidateLogined"];
                object objCompanyLogined = Session["CompanyLogined"];

                // When both keys are set, the company branch wins.
                if ((null != objCandidateLogined) && (null == objCompanyLogined))
                {
                    iCandidateLogined = (int)objCandidateLogined;
                    // A positive id means a logged-in user. Zero or a negative value hides the
                    // logout link.
                    if (iCandidateLogined > 0)
                    {
                        toggleLoginLogout.HRef = this.ResolveUrl("~/UI/Common/Logout.aspx");
                        lblToggleLoginLogout.Text = "[" + GetGlobalResourceObject("Resources", "Logout").ToString() + "]";
                        lblToggleLoginLogout.Visible = true;
                    }
                    else
                    {
                        toggleLoginLogout.HRef = this.ResolveUrl("#");
                        lblToggleLoginLogout.Text = "";
                        lblToggleLoginLogout.Visible = false;
                    }


                    // The user label and home link are set only when a login name is in the
                    // session. Otherwise they keep their markup values.
                    if (null != Session["LOGIN_USERNAME"])
                    {
                        lblUser.Text = GetGlobalResourceObject("Resources", "LoginAs").ToString() + (string)Session["LOGIN_USERNAME"];
                        lnkMyHome.Text = (string)GetGlobalResourceObject("Resources", "Rx2030");
                        lnkMyHome.NavigateUrl = "~/UI/Candidate/CandidateHome.aspx";
                    }

                }
                else if (null != objCompanyLogined)
                {
                    iCompanyLogined = (int)objCompanyLogined;
                    // Unlike the candidate branch, a positive value here does not set Visible to
                    // true. The label keeps its markup visibility.
                    if (iCompanyLogined > 0)
                    {
                        toggleLoginLogout.HRef = this.ResolveUrl("~/UI/Common/Logout.aspx");
                        lblToggleLoginLogout.Text = "[" + GetGlobalResourceObject("Resources", "Logout").ToString() + "]";
                    }
                    else
                    {
                        toggleLoginLogout.HRef = this.ResolveUrl("#");
                        lblToggleLoginLogout.Text = "";
                        lblToggleLoginLogout.Visible = false;
                    }
                    if (null != Session["LOGIN_USERNAME"])
                    {
                        lblUser.Text = GetGlobalResourceObject("Resources", "LoginAs") + (string)Session["LOGIN_USERNAME"];
                        // The COMPANY session item is cast to CompanyUsers. A different type
                        // throws and is caught below.
                        CompanyUsers user = (CompanyUsers)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
                        if (null != user)
                        {
                            lnkMyHome.Text = user.CompanyName + " Home";
                            lnkMyHome.NavigateUrl = "~/UI/Company/EmployersLogin.aspx";
                            // Hides the home link only when Actived holds exactly "false". The
                            // comparison is case-sensitive, so "False" leaves the link shown.
                            if (Session["Actived"] != null && Session["Actived"].ToString().Equals("false"))
                            {
                                lnkMyHome.Visible = false;
                            }
                        }
                    }

                }
                else
                {
                    toggleLoginLogout.HRef = this.ResolveUrl("#");
                    lblToggleLoginLogout.Text = "";
                    lblToggleLoginLogout.Visible = false;
                }
			}
			catch (Exception Ex) 
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(Ex);
			}
		}
		#endregion

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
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
