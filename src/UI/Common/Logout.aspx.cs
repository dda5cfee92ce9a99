/*
 * Logs the user out when the page loads: it deletes a per-session folder under the configured
 * resume-viewed path, clears login-related session and cache entries, empties the session, and
 * redirects to the landing page. Folder deletion errors go to the error handler so the rest of the
 * cleanup still runs.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Biz.Entity;
using System.IO;

namespace UI.Common
{
	public class Logout : System.Web.UI.Page
	{
     
		private void Page_Load(object sender, System.EventArgs e)
		{
          string strViewResumePath=Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["ResumeViewedPath"]);
           // The folder is named after the session ID, so only this session's folder is removed.
           strViewResumePath =strViewResumePath +"\\"+ Session.SessionID;
            
         try
         {
         if (Directory.Exists(strViewResumePath))
         {
            // Passing true deletes the folder's contents too; a non-empty folder would otherwise
            // throw.
            Directory.Delete(strViewResumePath,true);
         }
         }
         catch(Exception ex)
         {
         BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
         }
          Session.Remove("CandidateLogined");
          Session.Remove("CompanyLogined");
          BrilaBexCommonSession.BrilaBexSession.RemoveCandidateItem("CANDIDATE",Session);
          Session["LOGIN_USERNAME"]=null;
          object userID=Session["loginName"];
          if(userID!=null)
          {
           string key=(string)userID;
            System.Web.HttpContext.Current.Cache.Remove(key);
          }
 
         if(null!=Session["UserDetails"])
         {   
          // The session value is the cache key, so it must be read before being removed.
          this.Context.Cache.Remove(Session["UserDetails"].ToString());
          Session.Remove("UserDetails");
          BrilaBexCommonSession.BrilaBexSession.RemoveCandidateCache(Session);
          BrilaBexCommonSession.BrilaBexSession.RemoveCompanyCache(Session);
          Session.RemoveAll();
         }
          // Runs whether or not UserDetails existed, so the session is always emptied.
          Session.RemoveAll();
          // Passing false lets the request finish instead of aborting the thread.
          Response.Redirect(this.ResolveUrl("~/UI/LandingPage.aspx"),false);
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
