/*
 * Serves as the base page for the company-side screens. It supplies a login check on Load and
 * helpers that read ids from session state and the query string. Page_Load is attached in OnInit.
 * A derived page whose own OnInit attaches its Load handler before calling base.OnInit has that
 * handler run ahead of the login check, since handlers fire in the order they were attached. Each
 * id getter returns -1 when the value is absent or cannot be converted, and logs conversion errors
 * through ErrorHandler instead of throwing.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrilaBex.UI.Company
{
    /// <summary>
    /// Summary description for BaseCompany.
    /// </summary>
    public class BaseCompany: System.Web.UI.Page
    {		
        private void Page_Load(object sender, System.EventArgs e)
        {
            //This function is for check user has loged in or not,
            //If user not login, the redirect to loin page.  
            ValidateUserLogin();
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
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        /// <summary>
        /// Looks up the help records for pageName and builds a key for each one as pageName + "-" +
        /// ComponentName, so page "POSITION_COMPANY" with component "imgQuestion" gives
        /// "POSITION_COMPANY-imgQuestion". It reads the text from the Chinese or the default help
        /// collection, chosen by the Lingo resource, and attaches click and hover handlers to the
        /// matching Image. A record whose key is not in the chosen collection leaves its image
        /// untouched.
        /// </summary>
        public void ShowHelp(string pageName,System.Web.UI.Page currentPage)
        {
            // An empty name skips the lookup, but a null name fails this test and goes on to
            // Retrievehelp.
            if(string.Empty == pageName)
            {
                return;
            }
            Brilabex.Admin.Biz.Entity.help help = null;
            System.Collections.ArrayList help_array_list = new System.Collections.ArrayList();
            help_array_list = BrilaBex.DBUtils.GeneralDBUtil.Retrievehelp(pageName);
            if(!(null == help_array_list))
            {
                if(help_array_list.Count > 0)
                {
                    for(int i = 0;i <= help_array_list.Count - 1;i ++)
                    {
                        help = (Brilabex.Admin.Biz.Entity.help)help_array_list[i];
                        // FindControl searches currentPage's naming container, and the result is
                        // cast to Image, so a control of another type makes this cast throw.
                        System.Web.UI.WebControls.Image image_component = (System.Web.UI.WebControls.Image)currentPage.FindControl(help.ComponentName);
                        string element_name = pageName + "-" + help.ComponentName;
                        // "zh-cn" in any letter case selects the Chinese collection and caption;
                        // any other value selects the default ones.
                        if (this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == "zh-cn")
                        {
                           
                            if(Global.HelpCollectionZh_Cn.ContainsKey(element_name))
                            {
                                string help_text_c = Global.HelpCollectionZh_Cn[element_name].ToString();
                                image_component.Attributes.Add("onClick", "JavaScript:overlib('" + help_text_c + "', CAPTION, '帮助');");

                                image_component.Attributes.Add("onmouseover","JavaScript:window.status='Click for more information';return true;");
                                image_component.Attributes.Add("onmouseout","JavaScript:window.status='';return true;");
                            }
                            
                        }
                        else
                        {
                            if (Global.HelpCollection.ContainsKey(element_name))
                            {
                                string help_text = Global.HelpCollection[element_name].ToString();
                                image_component.Attributes.Add("onClick", "JavaScript:overlib('" + help_text + "', CAPTION, 'Help');");

                                image_component.Attributes.Add("onmouseover","JavaScript:window.status='Click for more information';return true;");
                                image_component.Attributes.Add("onmouseout","JavaScript:window.status='';return true;");
                            }                            
                            
                        }
                        
                    }
                }
            }
            
        }
		
        private void ValidateUserLogin()
        {
            try
            {
				if (Session["CompanyLogined"] == null)
                {
					// Passing true ends the response by throwing ThreadAbortException out of this
					// call, so the return below is not reached on this path.
					Response.Redirect("~/UI/Company/EmployersLogin.aspx", true);
                    return;
                }
            }
            catch(System.Threading.ThreadAbortException)
            {
                // The abort is rethrown so that the general handler below does not swallow it and
                // let the page keep running after the redirect.
                throw;
            }
            catch(Exception e)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(e);
            }
        }


        /// <summary>
        /// Redirects to the position-title step when no Position is stored under the company item
        /// POSITION. A stored value of another type fails the cast, is logged, and is treated like
        /// a missing one.
        /// </summary>
        public void ValidateCompanyPosition()
        {
            object position_object = null;
            Brilabex.Admin.Biz.Entity.Position objPosition = null;
            
            try
            {
                position_object = null;
                objPosition = null;

                position_object = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION",Session);
                if(!(null == position_object))
                {
                    try
                    {
                        objPosition =(Brilabex.Admin.Biz.Entity.Position )position_object;
                    }
                    catch(Exception error)
                    {
                        BrilaBex.CommonClasses.ErrorHandler.HandleError(error);
                    }
                }

                if (null == objPosition)
                {
                    // With false the request continues after the redirect is issued, so the
                    // calling page's remaining code still runs; the return only leaves this
                    // method.
                    Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx", false);
                    return;
                }
            }
            catch(Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
        }
		/// <summary>
		/// Reads the candidate item CANDIDATE_SID. A stored 12 or "12" gives 12, while "abc" is
		/// logged and gives -1.
		/// </summary>
		public int GetCandidateSidFromSession()
		{
			object candidate_sid_object = null;
			int candidate_sid = -1;
			
			try
			{
				candidate_sid_object = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session);
				if(!(null == candidate_sid_object))
				{
					candidate_sid = Convert.ToInt32(candidate_sid_object);
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}

			return candidate_sid;
		}

		/// <summary>
		/// Prefers DASHBOARD_POSITION_SID and falls back to POSITION_SID only when the first is
		/// null; with neither set, the result is -1.
		/// </summary>
		public int GetPositionSidFromSession()
		{
			object position_sid_object = null;
			int position_sid = -1;
			
			try
			{
				position_sid_object = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID",Session);
				if (null == position_sid_object)
					position_sid_object = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
				if(!(null == position_sid_object))
				{
					position_sid = Convert.ToInt32(position_sid_object);
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}

			return position_sid;
		}

		/// <summary>
		/// Reads the company item stored under CANDIDATE_SID, whereas GetCandidateSidFromSession
		/// reads the candidate item of that name.
		/// </summary>
		public int GetCompanySidFromSession()
		{
			object sid_object = null;
			int sid = -1;
			
			try
			{
				sid_object = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("CANDIDATE_SID",Session);
				if(!(null == sid_object))
				{
					sid = Convert.ToInt32(sid_object);
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}

			return sid;
		}

		/// <summary>
		/// When canSid holds a comma list, only the part before the first comma is used, so "15,7"
		/// yields 15. If canSid is absent, Get returns null and the ToString call throws; the error
		/// is logged and -1 is returned.
		/// </summary>
		public int GetCandidateSidFromQueryString()
		{
			int iCandidateSid = -1;
			string candidateSid = string.Empty;
			
			try
			{
				candidateSid = Request.QueryString.Get("canSid").ToString();
				if(string.Empty != candidateSid)
				{
					//when click audit in completed page, candidateUserSiHis is also passed ,so we need to split
					int indexOfComma = candidateSid.IndexOf(",");
					if (indexOfComma != -1)
					{
						candidateSid = candidateSid.Substring(0, indexOfComma);
					}
					
					iCandidateSid = Convert.ToInt32(candidateSid);
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}

			return iCandidateSid;
		}

        public int GetDashBoardCandidateSidFromSession()
		{
			object candidate_sid_object = null;
			int candidate_sid = -1;
			
			try
			{
				candidate_sid_object = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_CANDIDATE_SID",Session);
				if(!(null == candidate_sid_object))
				{
					candidate_sid = Convert.ToInt32(candidate_sid_object);
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}

			return candidate_sid;
		}

		public int GetGridItemIndexFromQueryString()
		{
			int gridItemIndex = -1;
			string itemIndex = string.Empty;
			
			try
			{
				itemIndex = Request.QueryString.Get("itemIndex");
				// Both null and empty are tested, so a missing itemIndex gives -1 without an
				// exception. "3" gives 3, while "x" throws FormatException, which is logged and
				// also gives -1.
				if (string.Empty != itemIndex && null != itemIndex)
				{
					gridItemIndex = Convert.ToInt32(itemIndex);
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}

			return gridItemIndex;
		}

    }
}//namespace BrilaBex.UI.Company
