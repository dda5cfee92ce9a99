/*
 * Base page for candidate pages: each Load checks the session for a logged-in candidate and
 * redirects to the login form when there is none. Derived pages also get ShowHelp, which attaches
 * help pop-ups to a page's image controls from database records and Global.HelpCollection, and
 * GetCandidateSidFromSession, which reads the candidate id from the candidate session store and
 * seeds it from the login marker when it is absent.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;

namespace BrilaBex.UI.Candidate
{
	/// <summary>
	/// Summary description for BaseCandidate.
	/// </summary>
	public class BaseCandidate : System.Web.UI.Page
	{
		#region Web Form Designer generated code
		/// <summary>
		/// A derived page whose OnInit subscribes its own Load handler before calling base.OnInit,
		/// as WinningAttributesSummary does, has that handler run before checkLoggedIn.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{				InitializeComponent();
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
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			checkLoggedIn();
		}

		#region Public Function

		public void ShowHelp(string pageName, System.Web.UI.Page currentPage)
		{
			if((string.Empty == pageName) || (pageName.Length == 0))
			{
				return;
			}

			help objHelp = null;
			
			ArrayList objHelpCollection = GeneralDBUtil.Retrievehelp(pageName);		

			if(null != objHelpCollection)
			{
				if(objHelpCollection.Count > 0)
				{
					// Each help record names an image control, and the lookup key joins the page
					// name and the component name with a dash, e.g.
					// "CANDIDATE_WINNING_ATTRIBUTES-imgQuestion"; only keys found in
					// Global.HelpCollection get the click and mouse-over scripts.
					for(int intIndex = 0; intIndex <= objHelpCollection.Count -1; intIndex++)
					{
						objHelp = (help) objHelpCollection[intIndex];
						System.Web.UI.WebControls.Image objImage = (System.Web.UI.WebControls.Image)currentPage.FindControl(objHelp.ComponentName);
				
						string strKey = pageName + "-" + objHelp.ComponentName;
					
						if(Global.HelpCollection.ContainsKey(strKey))
						{
							string strbody = Global.HelpCollection[strKey].ToString();
							objImage.Attributes.Add("onClick", "JavaScript:overlib('" + strbody + "', CAPTION, 'Help');");
							objImage.Attributes.Add("onmouseover", "JavaScript:window.status='Click for more information';return true;");
						}
					}
				}
			}
		}
		#endregion

		#region Private Function
		/// <summary>
		/// Check whether the candidate is already logined to this site
		/// </summary>
		private void checkLoggedIn()
		{
			try
			{
				if (Session["CandidateLogined"] == null)
				{
					//the candidate hasn't logged in, redirect to the login page
					Response.Redirect("~/UI/candidate/CandidateLoginForm.aspx", true);
					return;
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				// Response.Redirect with true ends the response by throwing ThreadAbortException,
				// and rethrowing it keeps the general catch below from logging it as an error.
				throw;
			}
			catch (System.Exception ex)
			{				
				ErrorHandler.HandleError(ex);
			}
		}
		#endregion

		#region Public Methods

		public int GetCandidateSidFromSession()
		{
			int iCandidateSid = -1;

			try
			{
				object objCandidateSid = BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session);

                if (null == objCandidateSid)
                {
                    // Falls back to the login marker and stores it under CANDIDATE_SID so later
                    // calls find it there; -1 is returned if neither holds a value or the
                    // conversion fails.
                    objCandidateSid = Session["CandidateLogined"];

                    BrilaBexSession.SetCandidateItem("CANDIDATE_SID", Session, objCandidateSid);
                }
				
				if(null != objCandidateSid)
				{
					iCandidateSid = Convert.ToInt32(objCandidateSid);
				}
			}
			catch(System.Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}

			return iCandidateSid;
		}
		#endregion
	}
}
