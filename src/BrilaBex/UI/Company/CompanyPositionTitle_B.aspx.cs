/*
 * Lets a company user pick a position name from a radio list while creating a new job, and stores
 * the pick as a position record. The first load looks up position names for the title text in
 * session under COMPANY_POSITION_TITLE and lists them with "sid_index" values. When none match, it
 * stores that title for a generic-position page and redirects there. Back and Next both call Save,
 * which builds a Position from the selection and the session's company user, then creates or
 * updates it and caches it in session. SidFromValue recovers the sid from a radio value.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
using BrilaBex.Interfaces;
using BrilaBex.DBUtils;

namespace BrilaBex.UI.Company
{
	/// <summary>
	/// Summary description for CompanyPositionTitle_B.
	/// </summary>
	public class CompanyPositionTitle_B : BaseCompany, ICompany
	{
		protected System.Web.UI.WebControls.Button btnBack;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		/// <summary>
		/// Item values have the form "sid_index"; SidFromValue turns them back into sids.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButtonList radPositionNameList;
		protected System.Web.UI.WebControls.Image imgQuestion;
		protected System.Web.UI.WebControls.Button btnNext_title_b;
		protected com.brilabex.template.ContentRegion body;

		#region Private Methods

		private void Page_Load(object sender, System.EventArgs e)
		{
            // Registers a hidden field, named by the inherited postEventSourceID, with the value
            // btnNext on every request.
            this.Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");
            ShowHelp("COMPANY_POSITION_TITLE_B", this);

			if(!IsPostBack)
			{
                // Bound only on the first load; postbacks keep the items already in the list.
                BindJobPostionList(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
			}
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			// Back saves too before going to the title page. If validation fails the user stays
			// here, and an exception from Save is logged and skips the redirect.
			try
			{
                if (Page.IsValid)
                {
                    Save();
                    Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx", false);
                }
			}
			catch(Exception error)
			{
				ErrorHandler.HandleError(error);
			}
	
		}

		private void btnNext_title_b_Click(object sender, EventArgs e)
		{
            try
            {
                // Same flow as Back, but the redirect goes forward to the organizational
                // attributes step.
                if (Page.IsValid)
                {
                    Save();
                    Response.Redirect("~/UI/Company/NewJob/OrganizationalAttributes.aspx", false);
                }
              }
            catch (Exception error)
            {
                ErrorHandler.HandleError(error);
            }
		}
		#endregion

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
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnNext_title_b.Click += new System.EventHandler(this.btnNext_title_b_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		#region ICompany Members

		/// <summary>
		/// Selects the radio item whose sid prefix equals CurPositionNameSid, and leaves the
		/// selection alone when that sid is -1. ClearSelection keeps a single choice, and the loop
		/// stops at the first match even if later items share the sid under another index. Errors
		/// are logged.
		/// </summary>
		public void BuildGUIFromEntity(Position objBusinessObject)
		{
			try
			{
                if (null == objBusinessObject) return;
                Position position = (Position)objBusinessObject;
				
                if (position.CurPositionNameSid != -1)
                {
                    foreach (ListItem item in radPositionNameList.Items)
                    {
                        if (SidFromValue(item.Value) == position.CurPositionNameSid)
                        {
                            radPositionNameList.ClearSelection();
                            item.Selected = true;
                            break;
                        }
                    }
                }
			}
			catch(Exception error)
			{
				ErrorHandler.HandleError(error);
			}
		}

		/// <summary>
		/// Fills only the instance passed in. With a non-empty selection, CurPositionNameSid comes
		/// from the value's prefix ("42_3" gives 42), and positionName and session POSITION_NAME
		/// get the item text. CreatedBy is set from the session company user's Sid. If that cast
		/// fails, the error is logged and CreatedBy is left as it was.
		/// </summary>
		public void BuildEntityFromGUI(Position objBusinessObject)
		{
            try
            {
                Position objPosition;
                objPosition = objBusinessObject;
                if (null == objPosition) objPosition = new Position();
                // Get the Position Name
                if (string.Empty != radPositionNameList.SelectedValue)
                {
                    objPosition.CurPositionNameSid = SidFromValue(this.radPositionNameList.SelectedValue);
                    objPosition.positionName = this.radPositionNameList.SelectedItem.Text;
                    string curItem = this.radPositionNameList.SelectedItem.Text;
                    BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_NAME", Session, curItem);
                }

                // Get the creating company user
                object objCompany = null;
                CompanyUsers companyUser = null;
                try
                {
                    objCompany = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
                    companyUser = (CompanyUsers)objCompany;
                }
                catch (Exception error)
                {
                    ErrorHandler.HandleError(error);
                }
                if (null != companyUser)
                {
                    objPosition.CreatedBy = companyUser.Sid;
                }
            }
            catch (Exception error)
            {
                ErrorHandler.HandleError(error);
            }
		}

		/// <summary>
		/// Takes CompanySid from session, or -1 when the read fails, and marks the position "Not
		/// Posted". It inserts the position and caches the returned object, its Sid and its
		/// CurPositionNameSid. Errors are rethrown so Save and the click handler skip their
		/// redirect.
		/// </summary>
		public void CreateEntity(Position objBaseBusinessObject)
		{
            try
            {
                if (null == objBaseBusinessObject) return;
                Position objJobPos = objBaseBusinessObject;

                try
                {
                    objJobPos.CompanySid = System.Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID", Session));
                }
                catch (Exception error)
                {
                    objJobPos.CompanySid = -1;
                    ErrorHandler.HandleError(error);
                }
                objJobPos.Status = "Not Posted";
                objJobPos = CompanyDBUtil.InsertPositionForCompanyPostionTitle_B(objJobPos);
                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION", Session, objJobPos);
                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_SID", Session, objJobPos.Sid);
                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("CURRENT_POSITION_NAME_SID", Session, objJobPos.CurPositionNameSid);
            }
            catch (Exception error)
            {
                ErrorHandler.HandleError(error);
                throw;
            }
		}

		/// <summary>
		/// Uses the same insert call and session writes as CreateEntity but leaves Status
		/// unchanged. It swallows errors, so the caller still redirects after a failure here.
		/// </summary>
		public void UpdateEntity(Position objBaseBusinessObject)
		{
            try
            {
                if (null == objBaseBusinessObject) return;
                Position objJobPos = objBaseBusinessObject;

                try
                {
                    objJobPos.CompanySid = System.Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID", Session));
                }
                catch (Exception error)
                {
                    objJobPos.CompanySid = -1;
                    ErrorHandler.HandleError(error);
                }
                objJobPos = CompanyDBUtil.InsertPositionForCompanyPostionTitle_B(objJobPos);
                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION", Session, objJobPos);
                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_SID", Session, objJobPos.Sid);
                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("CURRENT_POSITION_NAME_SID", Session, objJobPos.CurPositionNameSid);
            }
            catch (Exception error)
            {
                ErrorHandler.HandleError(error);
            }
		}

		/// <summary>
		/// Empty body; the two retrieval members that follow return null.
		/// </summary>
		public void DeleteEntity(int iPrimaryKey)
		{
			
		}

		public System.Collections.ArrayList RetriveEntityByPositionId(int iPositionSid, string lingo)
		{
		    return null;
		}

		public BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey)
		{
		    return null;
		}
		
		#region Methods for Lists Population

        /// <summary>
        /// Names come from the session title via the candidate database utility. The running index
        /// i keeps every value unique even when names share a sid, so sids 12, 12, 30 give "12_0",
        /// "12_1", "30_2". The first item is preselected so a selection always posts. A null result
        /// leaves the list empty and does not redirect.
        /// </summary>
        private void BindJobPostionList(string lingo)
        {
            try
            {
                ArrayList arrPosnList = null;
                object objPosName = null;
                string curPosName = null;

                objPosName = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_POSITION_TITLE", Session);

                try
                {
                    // A null session value stays null. A non-string value throws, is logged, and
                    // leaves curPosName null for the lookup below.
                    curPosName = (string)objPosName;
                }
                catch (NullReferenceException error)
                {
                    ErrorHandler.HandleError(error);
                }
                catch (Exception error)
                {
                    ErrorHandler.HandleError(error);
                }
                arrPosnList = CandidateDBUtil.RetrieveCandidatePositionName(curPosName, lingo);

                if (null != arrPosnList)
                {
                    if (arrPosnList.Count > 0)
                    {
                        int i = 0;
                        foreach (CandidatePositionName posName in arrPosnList)
                        {
                            radPositionNameList.Items.Add(new ListItem(posName.Description, string.Format("{0}_{1}", ((BaseBusinessObject)posName).Sid, i)));
                            i++;
                           
                        }
                        radPositionNameList.SelectedIndex = 0;
                    }
                    else
                    {
                        BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY_GENERIC_POSITION", Session, curPosName);
                        // Passing false lets the rest of the page lifecycle run after the redirect
                        // is issued.
                        Response.Redirect("~/UI/Common/GenericPosition.aspx?OPTION=~/UI/Company/NewJob/CompanyPositionTitle.aspx", false);
                        
                    }
                }
            }
            catch (Exception error)
            {
                ErrorHandler.HandleError(error);
            }
        }
		
		#endregion
		#endregion
       
        /// <summary>
        /// Cuts the value at the first underscore and parses the remainder, so "42_3" becomes "42"
        /// and then 42. A value with no underscore is parsed whole. Non-numeric text throws, and
        /// the exception is passed on to the caller.
        /// </summary>
        private int SidFromValue(string str)
        {
            try
            {
                int indStr = str.IndexOf("_", 0);
                if (-1 == indStr) return int.Parse(str);
                str = str.Remove(indStr, str.Length - indStr);
                return int.Parse(str);
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Each call starts from a new Position and fills it from the form. CreateEntity runs when
        /// Sid is -1 and UpdateEntity otherwise. Errors are logged and rethrown.
        /// </summary>
        private void Save()
        {
            try
            {

                //populate the position name
				Position positionEntity = new Position();
                this.BuildEntityFromGUI(positionEntity);
                if (-1 == positionEntity.Sid)
                {
                  this.CreateEntity(positionEntity);
                }
                else
                {
                    this.UpdateEntity(positionEntity);
                }
            }
            catch (Exception error)
            {
                ErrorHandler.HandleError(error);
                throw;
            }
        }
	}
}
