/*
 * Signs in an employer user. On postback, customLoginValidator's server check looks up the user by
 * the typed email and password and keeps the result in the companyUsers field.
 * btnEmployerLogin_Click depends on that field, so validation has to run earlier in the same
 * request. After a successful lookup, the click clears leftover candidate and status flags and
 * stops on a duplicate login. It then fills the session with user and company identifiers and
 * routes by company status: new or accepted companies go to ManageCompany.aspx, and any other
 * status goes to a local "destination" URL or to CompanyHome.aspx. A visitor who is already signed
 * in is sent to CompanyHome.aspx on load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using BrilaBex.Interfaces;



using BrilaBex.DES;

using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.UI.Company
{
 public class EmployersLogin : System.Web.UI.Page
  {
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
    protected System.Web.UI.WebControls.TextBox txtEmail;
    protected System.Web.UI.WebControls.RequiredFieldValidator requiredEmailValidator;
    protected System.Web.UI.WebControls.RegularExpressionValidator regularExpressionEmail;
    protected System.Web.UI.WebControls.TextBox txtPassword;
    protected System.Web.UI.WebControls.RequiredFieldValidator requiredPasswordValidator;
    protected System.Web.UI.WebControls.Button btnEmployerLogin;
    protected System.Web.UI.WebControls.CustomValidator customLoginValidator;
    protected System.Web.UI.WebControls.LinkButton lnkPswRecovery;

    /// <summary>
    /// This field is set only by customLoginValidator_ServerValidate. Each request gets a new page
    /// instance, so the field is null until the validator runs in that request.
    /// </summary>
    private CompanyUsers companyUsers;
    private Brilabex.Admin.Biz.Entity.Company company;

    protected System.Web.UI.WebControls.Literal ltlStyleSheetLink;
    protected System.Web.UI.WebControls.Label message5;
    private string destinationPage = "";

    private void Page_Load(object sender, System.EventArgs e)
    {
      // The destination is kept for the redirect after login, and message5 is shown whenever it is
      // non-empty.
      destinationPage = Request.QueryString["destination"];
      if (destinationPage != null && destinationPage.Length > 0) message5.Visible = true;

      //Add default value for company position
      Session["CURRENT_JOB_POSITION_NAME"] = "";
      Session.Remove("CandidateLogined");
      // A "CompanyLogined" value in the session means a company user is already signed in on this
      // session.
      if (Session["CompanyLogined"] == null)
      {
        string sStyleSheetPath = ResolveUrl("~/UI/Images/main.css");
        ltlStyleSheetLink.Text = GeneralUtil.ReturnStyleSheetPath(sStyleSheetPath);
      }
			else
			{
				Response.Redirect("~/UI/Company/CompanyHome.aspx", false);
			}
    }


    #region Web Form Designer generated code
    protected override void OnInit(EventArgs e)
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
      this.btnEmployerLogin.Click += new System.EventHandler(this.btnEmployerLogin_Click);
      this.customLoginValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.customLoginValidator_ServerValidate);
      this.Load += new System.EventHandler(this.Page_Load);

    }
    #endregion

    private void btnEmployerLogin_Click(object sender, System.EventArgs e)
    {
      if (Page.IsValid)
      {
        try
        {
					Session.Remove("CandidateLogined");
					Session.Remove("Actived");
					Session.Remove("Accepted");
					Session.Remove("NewRegister");
					BrilaBexCommonSession.BrilaBexSession.RemoveCompanyItem("POSITION_SID", Session);

          //Add code to check if the user is already login by someone else,
          //if so they will be logged out of thier current session.
          bool duplicateLogin = GeneralUtil.CheckDuplicateLogin(txtEmail.Text, Session, Context);

          if (duplicateLogin)
          {
            Response.Redirect("~/UI/Common/DuplicateLogin.aspx", false);
            return;
          }

          // companyUsers is null when the lookup found no match or was skipped. In that case the
          // click does nothing further.
          if (companyUsers != null)
          {
            if (Session["RTP_NAME"] != null) Session.Remove("RTP_NAME");
            Session["loginName"] = txtEmail.Text; 
            Session["CompanyLogined"] =companyUsers.CompanySid;
            Session["companySid"] =companyUsers.CompanySid;
            Session["companyUserSid"] =companyUsers.Sid;
            Session["companyUserType"] = companyUsers.UserType;
            // A deleted user is still signed in, but with "Actived" set to "false".
            Session["Actived"] = companyUsers.Deleted ? "false" : "true";

            companyUsers.EmailAddress = txtEmail.Text.Trim();
            // The trimmed email and password are copied onto the entity before it is stored as the
            // "COMPANY" session item.
            companyUsers.Password = txtPassword.Text.Trim();
						
					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY", Session,companyUsers);
					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY_SID", Session, companyUsers.CompanySid);
          Session["LOGIN_USERNAME"] = companyUsers.FirstName + " " + companyUsers.LastName;

            if (companyUsers.CompanyStatus == Brilabex.Admin.Biz.Entity.Company.STATUS_NEW)
            {
              Response.Redirect("~/UI/Company/ManageCompany.aspx", false);
              // Redirect with false does not end the request, so this session flag is still stored
              // even though it is set after the redirect call.
              Session["NewRegister"] = "true";
            }
            else if (companyUsers.CompanyStatus == Brilabex.Admin.Biz.Entity.Company.STATUS_ACCEPTED)
            {
              Response.Redirect("~/UI/Company/ManageCompany.aspx", false);
              Session["Accepted"] = "true";
            }
            else
            {
							if (IsLocalUrl(destinationPage)) 
							{
								Session["FullFunction"] = "true";
								Response.Redirect(destinationPage, false);
                return;
							}

							Session["FullFunction"] = "true";
              Response.Redirect("~/UI/Company/CompanyHome.aspx", false);
             
              return ;
            }

          }
        }
        catch (Exception ex)
        {
          ErrorHandler.HandleError(ex);
        }
      }
    }

    private static bool IsLocalUrl(string url)
    {
      if (string.IsNullOrEmpty(url)) return false;
      foreach (char c in url)
      {
        if (char.IsControl(c) || c == '\\') return false;
      }
      if (url.StartsWith("//")) return false;
      Uri parsed;
      return Uri.TryCreate(url, UriKind.Relative, out parsed);
    }

    private void customLoginValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
    {
      // The lookup runs only when both fields have text. Otherwise args.IsValid stays true and
      // companyUsers stays null.
      if (txtEmail.Text.Length > 0 && txtPassword.Text.Length > 0)
      {
				companyUsers = CompanyDBUtil.RetrieveCompanySid(txtEmail.Text, txtPassword.Text);
        if (companyUsers == null)
        {
          args.IsValid = false;
        }
				else
				{
					// The company name is stored in the session as soon as validation succeeds,
					// before the click handler runs.
					Session["CompanyName"] = companyUsers.CompanyName;
				}
      }
    }
	}
}
