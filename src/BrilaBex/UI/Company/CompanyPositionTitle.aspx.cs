/*
 * Lets a company user name a job position, pick its job matrix (business function, level,
 * management function, industry) and location, and save it before moving to the next menu step. On
 * first load it reloads the position whose id is held in the company session, prefills the title
 * and matrix control from it, and fills a list of the user's earlier job specs that can be copied.
 * A postback from the copy button redirects to the closed-positions page with the chosen position
 * id. The Session flag "NewJobPosition", set by GetPositionObj, later tells Save whether to insert
 * a new position or update the stored one. After a save, the position's company record, industry
 * and city are written and cached under "POSITION_COMPANY".
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Entity;
using BrilaBex.BusinessRules;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

using BrilaBex.UI.Templates;

namespace BrilaBex.UI.Company
{
	/// <summary>
	/// Summary description for CompanyPositionTitle.
	/// </summary>
	public class CompanyPositionTitle : BaseCompany
	{
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.Image imgQuestion;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		/// <summary>
		/// Filled by BindDataToDropDownBox; each item's value is an earlier position id, which the
		/// copy postback sends on in the redirect URL.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlSelect jobLibrary;
		protected System.Web.UI.WebControls.Button buttonCopy;
		protected System.Web.UI.WebControls.Button btnNext;
		protected Brilabex.UserControls.Common.JobMatrixSelect JobMatrixSelect1;
		protected System.Web.UI.WebControls.TextBox txtJobTitle;
		/// <summary>
		/// Hidden when the loaded position already has a job matrix, or when the user has no
		/// earlier job specs to copy.
		/// </summary>
		protected System.Web.UI.WebControls.Panel pnlCopy;
		/// <summary>
		/// Fails when the matrix selection does not resolve to a job matrix id (see
		/// CustomValidator_ServerValidate).
		/// </summary>
		protected System.Web.UI.WebControls.CustomValidator CustomValidator;
		protected System.Web.UI.WebControls.RegularExpressionValidator valJobPoints1;
		protected System.Web.UI.WebControls.TextBox txtJobPoints;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
            //------
            // create a hidden field to indicate which button is pressed
            // current implementation: detecting which button is pressed is impossible when the select box is enabled on the client side

            this.Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");
            // Loads the help entry for this page; the key must match the stored help topic.
            ShowHelp("COMPANY_POSITION_TITLE", this);

            // The copy postback must get through even when the title or matrix is still empty, so
            // this button skips validation.
            buttonCopy.CausesValidation = false;
            Position position;

			if(!IsPostBack)
			{
				position = GetPositionObj();

				// The form is prefilled only for a position that already has a matrix; a saved
				// position without one still shows the copy panel.
				if(position != null && position.JobMatrixSID > 0)
				{
					txtJobTitle.Text = position.positionName;
					BuildJobMatrixUI(position.JobMatrixSID);
					BuildJobMatrixJobLocation(position.Sid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
					pnlCopy.Visible = false;
				}
				
				// Keeps the position id in the company session so that Save and later pages work
				// on the same record; without an id, everything but the login is cleared.
				if(position != null && position.Sid > 0)
				{
					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_SID", Session, position.Sid);
				}
				else
				{
					ClearCompanySession();
				}

                

                BindDataToDropDownBox();

				// An empty history list leaves nothing to copy, so the copy panel is hidden.
				if (jobLibrary.Items.Count == 0)
				{
					pnlCopy.Visible = false;
				}
                
            }
			else
			{
                // Request.Form carries the button's UniqueID only when that button submitted the
                // form, so a non-null value means copy was pressed.
                if (Request.Form[buttonCopy.UniqueID] != null) // the template prefixes the button's name
                {
                    // Passing false lets the response finish without aborting the thread; the
                    // return then skips registering the startup script.
                    Response.Redirect("~/ui/company/closedjob/ClosedPositions.aspx?jobPositionSid=" + HttpUtility.UrlEncode(jobLibrary.Value), false);
                    return;
                }                
			}
			
			// Registered on every load, including postbacks, so the matrix suggestion popup keeps
			// working after a failed validation.
			string startUpCmd = GeneralUtil.createSuggestMatrixPopUp("JobMatrixSelect1");
			this.Page.ClientScript.RegisterStartupScript(this.GetType(), "StartUp", startUpCmd, false);
            
		}

		/// <summary>
		/// Decides between a new and an existing position and records the result in
		/// Session["NewJobPosition"] ("1" new, "0" existing), which Save reads. It returns null for
		/// a new position.
		/// </summary>
		private Position GetPositionObj()
		{
			Position position = null;
			// Defaults to new; it is switched to "0" only when an existing position is actually
			// loaded.
			Session["NewJobPosition"] = "1";
			//appending "1" to the end(the 1 is for new positions)
			if(Request.QueryString["AddNew"] != null && Request.QueryString["AddNew"] =="1")
			{
				//if AddNew is "1" a new position is added to the database
				//because CompanyPosition is read from the session variable
				//CompanyPosition object is set to null
				//every time a new position is create because AddNew is passed from the 
				//left nav to the url,
				//the session "POSITION" is removed to ensure a blank order form is created
				BrilaBexCommonSession.BrilaBexSession.RemoveCompanyItem("POSITION", Session);
			}
			else
			{
				// A missing session value converts to 0, which takes the else branch and starts a
				// blank position.
				int nPositionSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session));
				if(nPositionSid > 0)
				{
					position = CompanyDBUtil.RetrievePosition(nPositionSid, "", this.GetGlobalResourceObject("Resources", "Lingo").ToString());
					Session["NewJobPosition"] = "0";
				}
				else
				{
					BrilaBexCommonSession.BrilaBexSession.RemoveCompanyItem("POSITION", Session);
				}
			}

			return position;
		}
        
		/// <summary>
		/// Loads the position's company record or creates it, then adds the industry and city
		/// chosen in the matrix control and caches the record in the session. The values are passed
		/// as "sid#description"; for example, industry sid 12 with description "Banking" becomes
		/// "12#Banking". Errors are logged and swallowed, so a failure here does not stop Save.
		/// </summary>
		private void SaveLocationAndIndustryInfo(int iPositionSid, string lingo)
		{
			ArrayList alPositionCompany = null;
			try
			{
				PositionCompany positionCompany = null;
				alPositionCompany = CompanyDBUtil.retrievePositionCompany(iPositionSid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
				if(null != alPositionCompany)
				{
					// Only the first record in the list is used.
					positionCompany = (PositionCompany)alPositionCompany[0];
					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_COMPANY", Session, positionCompany);
				}
				else
				{
					positionCompany = new PositionCompany();
					positionCompany.JobPositionSid = iPositionSid;
					// A new record inherits seven profile attributes from the registered company
					// before it is inserted.
					this.GetCompanyRegisterInfo(positionCompany);
					positionCompany = CompanyDBUtil.insertPositionCompany(positionCompany);
				}
			
				// With no matrix output, only the company record is cached, and its industry and
				// province lists are left as they are.
				if(null != JobMatrixSelect1.out_JobMatrix)
				{
					string strIndustryInfo = JobMatrixSelect1.out_JobMatrix.IndustrySid + "#" + JobMatrixSelect1.out_IndustryDesc.ToString();
					ArrayList alPositionCompanyIndustry = null;
					alPositionCompanyIndustry = CompanyDBUtil.InsertPositionCompanyIndustry(strIndustryInfo,positionCompany.Sid, lingo);
					if(null != alPositionCompanyIndustry)
					{
						positionCompany.IndustryList = alPositionCompanyIndustry;
					}
					else
					{
						positionCompany.IndustryList = new ArrayList();
					}

					Brilabex.Admin.Biz.Entity.Common.LocationEntity location = JobMatrixSelect1.out_Location;
					if(null != location)
					{
						string strCityInfo = location.CitySid + "#" + location.CityName;
						ArrayList alPositionCompanyGeographies = null;
						alPositionCompanyGeographies = CompanyDBUtil.InsertPositionCompanyGeographies(strCityInfo, positionCompany.Sid, lingo);
						if(null != alPositionCompanyGeographies)
						{
							positionCompany.ProvinceList = alPositionCompanyGeographies;
						}
						else
						{
							positionCompany.ProvinceList = new ArrayList();
						}
					}
				}
				BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_COMPANY", Session, positionCompany);
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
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
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.CustomValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.CustomValidator_ServerValidate);
            this.Load += new System.EventHandler(this.Page_Load);
            

		}
		#endregion
		/// <summary>
		/// Copies the company's profile attributes from the first company found for the session's
		/// COMPANY_SID. If the id is not positive, or the list is null or empty, the record is left
		/// unchanged.
		/// </summary>
		private void GetCompanyRegisterInfo(PositionCompany positionCompany)
		{
			if(null == positionCompany)
				return;
			int nSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID", Session));
			if(nSid > 0)
			{
				ArrayList alCompany = CompanyDBUtil.RetrieveCompany(nSid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
				if(null != alCompany)
				{
					if(alCompany.Count > 0)
					{
						Brilabex.Admin.Biz.Entity.Company company = (Brilabex.Admin.Biz.Entity.Company)alCompany[0];
						if(null != company)
						{
							positionCompany.MarketSector = company.MarketSector;
							positionCompany.Size = company.Size;
							positionCompany.Stage = company.Stage;
							positionCompany.Style = company.Style;
							positionCompany.TypeOfIndustry = company.TypeOfIndustry;
							positionCompany.Coverage = company.Coverage;
							positionCompany.Environment = company.Environment;
						}
					}
				}
			}
		}

		/// <summary>
		/// Passes the stored matrix to the selector control so that its dropdowns show the saved
		/// choice; a non-positive id or a missing matrix leaves the control untouched.
		/// </summary>
		private void BuildJobMatrixUI(int jobMatrixSID)
		{
			Brilabex.Admin.Biz.Entity.Common.JobMatrix jobMatrix = null;
			if(jobMatrixSID > 0)
			{
				jobMatrix = JobMatrixService.GetJobMatrixDataSet(jobMatrixSID);
			}
			
			if(null != jobMatrix)
			{
				this.JobMatrixSelect1.in_JobMatrix = jobMatrix;
			}
		}

		/// <summary>
		/// Prefills the selector's location from the saved position; nothing is set when there is
		/// no id or no stored location.
		/// </summary>
		private void BuildJobMatrixJobLocation(int jobPositionSID, string lingo)
		{
			if(jobPositionSID > 0)
			{
				Brilabex.Admin.Biz.Entity.Common.LocationEntity location;
				location = CompanyDBUtil.RetrievePositionLocation(jobPositionSID, lingo);
				if(null != location)
				{
					this.JobMatrixSelect1.in_Location = location;
				}
			}
		}
        
		/// <summary>
		/// Saves only when every validator passes: the required title, the points pattern and the
		/// matrix check. An exception rethrown by Save is logged here, so the redirect never
		/// happens after a failed save.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			
			try
			{
				if(this.Page.IsValid)
				{
					this.Save(lingo);
					// The title is stored trimmed for later menu pages, while the position itself
					// is saved with the raw text box value.
					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY_POSITION_TITLE", Session, this.txtJobTitle.Text.Trim());
                    this.Response.Redirect(NavMenu.GetNextMenuUrl(), false);
				}
				
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// Builds the position from the form, then inserts or updates it according to
		/// Session["NewJobPosition"]; a missing flag counts as new. Location and industry are saved
		/// only once the position has a positive id.
		/// </summary>
		private void Save(string lingo)
		{
			try
			{
				Position position;
				if(null == Session["NewJobPosition"] || Session["NewJobPosition"].ToString() == "1")
				{
					position = new Position();
				}
				else
				{
					// Reloads the stored row so that fields the form does not edit keep their
					// values through the update.
					int iPositionSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session));
					position = CompanyDBUtil.RetrievePosition(iPositionSid, "", this.GetGlobalResourceObject("Resources", "Lingo").ToString());
				}

				this.BuildEntityFromGUI(position);
			
				if(null == Session["NewJobPosition"] || Session["NewJobPosition"].ToString() == "1")
				{
					CreateEntity(position);
				}
				else
				{
					UpdateEntity(position);
				}
				
				if(null != position && position.Sid > 0)
				{
					this.SaveLocationAndIndustryInfo(position.Sid, lingo);
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
				// The rethrow lets btnNext_Click skip the redirect.
				throw;
			}
		}

		/// <summary>
		/// Writes the form's values into the given position: the matrix id, the title, the fixed
		/// type "Express" and, when a login is cached, CreatedBy. Errors are logged and not
		/// rethrown.
		/// </summary>
		public void BuildEntityFromGUI(Position objBusinessObject)
		{
			Position obj;
			
			try
			{
				obj = objBusinessObject;
				if(null == obj)
					obj = new Position();
				obj.JobMatrixSID = GetJobMatrixSid();
				obj.positionName = this.txtJobTitle.Text;
				obj.PositionType = "Express";
				object objCompany = null;
				CompanyUsers loginInfo = null;
				try
				{
					objCompany = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
					if(null != objCompany)
					{
						loginInfo = (CompanyUsers)objCompany;
					}
				}
				catch(Exception ex)
				{
					ErrorHandler.HandleError(ex);
				}
				if(null != loginInfo)
				{
					obj.CreatedBy = loginInfo.Sid;
				}

			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// Resolves the four ids chosen in the selector into a job matrix id.
		/// GeneralDBUtil.GetJobMatrixSid fills jobMatrix.Sid, and the method returns 0 when nothing
		/// is selected, which the validator treats as invalid.
		/// </summary>
		private int GetJobMatrixSid()
		{
			int iJobMatrixSid = 0;
			Brilabex.Admin.Biz.Entity.Common.JobMatrix jobMatrix = new Brilabex.Admin.Biz.Entity.Common.JobMatrix();

			if (JobMatrixSelect1 != null && null != JobMatrixSelect1.out_JobMatrix)
			{
				jobMatrix.BusinessFunctionSid = JobMatrixSelect1.out_JobMatrix.BusinessFunctionSid;				
				jobMatrix.LevelSid = JobMatrixSelect1.out_JobMatrix.LevelSid;
				jobMatrix.ManagementFunctionSid = JobMatrixSelect1.out_JobMatrix.ManagementFunctionSid;
				jobMatrix.IndustrySid=JobMatrixSelect1.out_JobMatrix.IndustrySid;

				GeneralDBUtil.GetJobMatrixSid(jobMatrix);
				iJobMatrixSid = jobMatrix.Sid;
			}
			return iJobMatrixSid;
		}

		/// <summary>
		/// Inserts the position with status "Not Posted" under the session company; the id becomes
		/// -1 when the session value cannot be converted. It then caches the returned row's
		/// POSITION, POSITION_SID and CURRENT_POSITION_NAME_SID for the later steps.
		/// </summary>
		public void CreateEntity(Position objBaseBusinessObject)
		{
			Position obj;
			try
			{
				if(objBaseBusinessObject == null)
					return;
				obj = objBaseBusinessObject;
				try
				{
					obj.CompanySid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID", Session));
				}
				catch(Exception e)
				{
					obj.CompanySid = -1;
					ErrorHandler.HandleError(e);
				}
				obj.Status = "Not Posted";
				obj = CompanyDBUtil.InsertPositionForCompanyPostionTitle_B(obj);

				BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION", Session, obj);
                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_SID", Session, obj.Sid);
				BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("CURRENT_POSITION_NAME_SID", Session, obj.CurPositionNameSid);
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
				throw;
			}            
		}

		/// <summary>
		/// Updates the position the same way CreateEntity inserts it, but leaves Status as loaded,
		/// and refreshes the same three session keys from the returned row.
		/// </summary>
		public void UpdateEntity(Position objBaseBusinessObject)
		{
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			Position obj;
			try
			{
				if(objBaseBusinessObject == null)
					return;
				obj = objBaseBusinessObject;
				try
				{
					obj.CompanySid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID", Session));
				}
				catch(Exception e)
				{
					obj.CompanySid = -1;
					ErrorHandler.HandleError(e);
				}
				obj = CompanyDBUtil.updatePosition(obj, lingo);
				BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION", Session, obj);
                BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_SID", Session, obj.Sid);
				BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("CURRENT_POSITION_NAME_SID", Session, obj.CurPositionNameSid);

			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
				throw;
			}            
		}

		/// <summary>
		/// Lists the logged-in user's earlier job specs, looked up by email address. Each item
		/// reads "MMM dd - title", for example "Mar 05 - Sales Manager", and its value is the
		/// position id. Without a cached login the list stays empty.
		/// </summary>
		private void BindDataToDropDownBox()
		{
			try
			{
				object objCompany = null;
				CompanyUsers loginInfo = null;
				try
				{
					objCompany = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
					if(null != objCompany)
					{
						loginInfo = (CompanyUsers)objCompany;
					}
				}
				catch(Exception ex)
				{
					ErrorHandler.HandleError(ex);
				}
				
				if(null != loginInfo)
				{
                    ArrayList l = JobSpecHistoryDBUtils.GetJobSpecHistory(loginInfo.EmailAddress,-1);
					if(null != l)
					{
						if(l.Count > 0)
						{						
							foreach(JobSpecHistoryEntity i in l)
							{
								ListItem item = new ListItem(string.Format("{0} - {1}", i.PostingDate.ToString("MMM dd"), i.PostionTitle) , i.PostionSid.ToString());
								
								this.jobLibrary.Items.Add(item);
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// Clears the whole company cache but keeps the user logged in: the cached login is read
		/// first, then restored together with its COMPANY_SID.
		/// </summary>
		private void ClearCompanySession()
		{
		
		
			object objCompany = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
			CompanyUsers loginInfo = null;
			if(null != objCompany)
			{
				try
				{
					loginInfo = (CompanyUsers)objCompany;
				}
				catch(Exception e)
				{
					ErrorHandler.HandleError(e);
				}
			}
			BrilaBexCommonSession.BrilaBexSession.RemoveCompanyCache(Session);
			if(null != loginInfo)
			{
				BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY", Session, loginInfo);
				BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY_SID", Session, loginInfo.CompanySid);
			}
		}

		/// <summary>
		/// The validator only ever sets IsValid to false; otherwise it keeps the default value of
		/// true.
		/// </summary>
		private void CustomValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			if(this.GetJobMatrixSid() == 0)
			{
				args.IsValid = false;
			}            
		}
		
	}
}
