/*
 * Drives one step of a job-position wizard: it edits a single qualifications record for the
 * current position, covering required degree, preferred major, professional certification and
 * other notes. Every request reads the position and company ids from the company session. On first
 * load the page either clears the form, when ADD_ANOTHER is "true", or loads the first cached or
 * stored qualifications entry and copies it into the controls. RetriveEntityByPositionId caches
 * the list under POSITION_QUALIFICATIONS and its first entry under CURRENT_QUALIFICATION. On Next,
 * save takes that same CURRENT_QUALIFICATION object, fills it from the controls, inserts or
 * updates it, and stores it back; only then does the page move forward.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using ComponentArt.Web.UI;
using System.Web.Security;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using scirecdotnet;
using BrilaBex.CommonClasses;



namespace BrilaBex.UI.Company
{
	/// <summary>
	/// Summary description for CompanyQualifications.
	/// </summary>
	public class CompanyQualifications : BaseCompany
	{
		
		/// <summary>
		/// Page_Load resolves this to an application path and opens it in a popup from the
		/// Summarize button's client-side click.
		/// </summary>
		private const string OPEN_WINDOW_URL = "~/UI/company/NewJob/SummarizeCompanyQualifications.aspx";
		private const string OPEN_HELP_WINDOW = "~/UI/Common/HelpShow.aspx?PageName=CURRENT_QUALIFICATION&ComponentName=imgQuestion";
		
		protected global::com.brilabex.template.ContentRegion title;
		protected global::com.brilabex.template.ContentRegion leftpanel;
		protected global::System.Web.UI.WebControls.TextBox txtPreferredMajor;
		protected global::System.Web.UI.WebControls.TextBox txtOther;
		protected global::System.Web.UI.WebControls.Button btnAddAnother;
		protected global::System.Web.UI.WebControls.Button btnNext;
		protected global::System.Web.UI.WebControls.Label lblDegreeAttained;
		protected global::scirecdotnet.Web.DropDownLists.WebDropDownList_DegreeMaster cboDegreeRequired;
		protected global::System.Web.UI.WebControls.RangeValidator rngValDegree;
		protected global::System.Web.UI.WebControls.Image imgQuestion;
		protected global::System.Web.UI.WebControls.Label lbl;
		protected global::System.Web.UI.WebControls.Button btnDel;
		protected global::System.Web.UI.WebControls.Button btnEditRec;
		protected global::System.Web.UI.WebControls.Button btnSummarize;
		protected global::System.Web.UI.WebControls.Button btnBack;
		protected global::com.brilabex.template.ContentRegion body;
		protected global::com.brilabex.template.MasterPage MPContainer;
		protected global::System.Web.UI.WebControls.Label lblCurrentPosition;
		protected global::UI.UserControls.Language language;
		protected global::System.Web.UI.WebControls.TextBox txtProfessionalCertification;
		protected global::System.Web.UI.WebControls.Label lblOutput;

		/// <summary>
		/// Filled from the company session on every request, postbacks included, so that save can
		/// use it; converted with Convert.ToInt32 or unboxed wherever a number is needed.
		/// </summary>
		private object positionId = null;
		private object companySid = null;
		/// <summary>
		/// Set only in save's catch block; btnNext_Click reads it right after save to decide
		/// whether to leave the page, and it starts false on each request because each request gets
		/// a new page instance.
		/// </summary>
		private bool saveFailed = false;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			
   			// Language key passed to the data lookups and the language control so that localized
   			// rows come back.
   			String lingo = GetGlobalResourceObject("Resources","Lingo").ToString();

    		Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");

			// Requires CURRENT_JOB_POSITION_NAME in the session; when it is missing, ToString
			// throws before any of the later setup runs.
			lblCurrentPosition.Text = Session["CURRENT_JOB_POSITION_NAME"].ToString();

			Page.ClientScript.RegisterStartupScript(this.GetType(),"openWindow",BrilaBex.CommonClasses.GeneralUtil.createOpenWindowJavascript("Qualifications"),false);

			string sRelUrl=ResolveUrl(OPEN_WINDOW_URL);
			// The trailing "return false" cancels the button's own submit, so clicking Summarize
			// opens the popup without posting back.
			string javascriptFunction = "openWindow(' " + sRelUrl + " ',400,600,100,100,1,1);return false;";

			btnSummarize.Attributes.Add("onClick",javascriptFunction);

			ShowHelp("CURRENT_QUALIFICATION",this);

			// Read before the IsPostBack check so that the values exist for event handlers such as
			// btnNext_Click on postback as well.
			positionId = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID",Session);
			companySid = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID",Session);

			if(!IsPostBack)
			{
				ValidateCompanyPosition();
				cboDegreeRequired.Initialize("");
				cboDegreeRequired.RefreshData(GetGlobalResourceObject("Resources","Lingo").ToString());

				// bind Language
				language.BindLanguage(0,Convert.ToInt32(companySid), Convert.ToInt32(positionId),lingo);

				string strAddAnother = null;

				strAddAnother = (string) BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("ADD_ANOTHER",Session);
	
				// Only the exact string "true" selects the blank-form path; a null or any other
				// value loads the stored record instead.
				if("true"==strAddAnother)
				{
					ClearForm();


					ArrayList arraylistPositionList = DBUtils.CompanyDBUtil.retrievePositionQualifications(Convert.ToInt32(positionId), GetGlobalResourceObject("Resources","Lingo").ToString());


					// Resetting the flag means the next plain load of this page shows the stored
					// record again rather than another blank form.
					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("ADD_ANOTHER",Session,"false");
					
				}
				else
				{
					// Without a position the wizard restarts at the title page; passing false lets
					// the request finish instead of aborting, so the return is what stops the rest
					// of the load.
					if (null == positionId)
					{
                     				Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx", false);
						return;
					}

					// The cast unboxes, so the session item must hold a boxed int; a value of any
					// other type throws here.
					ArrayList arraylistMain = RetriveEntityByPositionId((int)positionId); 
					
	
					// A null list, from an empty result or a handled error, leaves the controls at
					// their defaults.
					if(null != arraylistMain)
					{
						PositionQualifications objCurrent = (PositionQualifications)  arraylistMain[0];

						BuildGUIFromEntity(objCurrent);

						BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("CURRENT_QUALIFICATION",Session,objCurrent);

					}
				}

			}
		}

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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnSummarize.Click += new System.EventHandler(this.btnSummarize_Click);
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);

			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


		/// <summary>
		/// Copies the entity into the four controls. A null entity leaves the form untouched. Any
		/// exception is passed to ErrorHandler and not rethrown, so fields after the failing one
		/// stay unfilled.
		/// </summary>
		public void BuildGUIFromEntity(Brilabex.Admin.Biz.Entity.PositionQualifications objBusinessObject)
		{
			try
			{
				if(null == objBusinessObject)
				{
					return;
				}
				else
				{
					PositionQualifications objCurrent = (PositionQualifications) objBusinessObject;

			
					//Degree
					cboDegreeRequired.SelectedValue = Convert.ToString(objCurrent.DegreeSid);

	
					//Major
					txtPreferredMajor.Text = objCurrent.PrefMajor;
	
	
					//Certifications
					txtProfessionalCertification.Text = objCurrent.ProfessionalCertificate;

		
					//Other
					txtOther.Text = objCurrent.Other;

				}

			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}
		
	
		/// <summary>
		/// Fills the caller's entity in place from the controls and the POSITION_SID session value.
		/// Errors go to ErrorHandler and are not rethrown, so save goes on with whatever fields
		/// were set before the failure.
		/// </summary>
		public void BuildEntityFromGUI(Brilabex.Admin.Biz.Entity.PositionQualifications objBusinessObject)
		{
			try
			{


				PositionQualifications objCurrent = (PositionQualifications) objBusinessObject;

		 		// Unboxing cast: the session item must be a boxed int.
		 		objCurrent.JobPositionSid = (int) BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID",Session);

				//Degree
				objCurrent.DegreeSid = Convert.ToInt32(cboDegreeRequired.SelectedValue);

				//Major
				objCurrent.PrefMajor = txtPreferredMajor.Text;

				//Other
				objCurrent.Other = txtOther.Text;

				// set degree name
				objCurrent.DegreeName = cboDegreeRequired.SelectedItem.Text;

				//Prof. Certifications
				objCurrent.ProfessionalCertificate = txtProfessionalCertification.Text;


				
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}
			
       public void CreateEntity(Brilabex.Admin.Biz.Entity.BaseBusinessObject objBusinessObject)
		{
			try
			{
			
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}


		public void UpdateEntity(Brilabex.Admin.Biz.Entity.BaseBusinessObject objBusinessObject)
		{
			
			try
			{

			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}


		}
		
		
		public void DeleteEntity(int iPrimaryKey)
		{
			try
			{
				PositionQualifications qualificationsItem = (PositionQualifications)  BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("CURRENT_QUALIFICATION",Session);

				if(null == qualificationsItem )
				{
					return;
				}

			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}


		/// <summary>
		/// Prefers the list already cached in the session and queries the database only when that
		/// cache is empty. The session key carries no position id, so a cached list is returned for
		/// any iPositionSid. Returns null when neither source yields a list.
		/// </summary>
		public ArrayList RetriveEntityByPositionId(int iPositionSid)
		{
			
			ArrayList PositionArrrayList = null;
			try
			{

				PositionQualifications objCurrent = null;

				PositionArrrayList = (ArrayList) BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_QUALIFICATIONS",Session);

				if(null == PositionArrrayList)
				{
					PositionArrrayList = CompanyDBUtil.retrievePositionQualifications(iPositionSid, GetGlobalResourceObject("Resources","Lingo").ToString());
				}

				if(null != PositionArrrayList)
				{

					// Only index 0 is taken; it becomes CURRENT_QUALIFICATION, the object that
					// save later updates.
					objCurrent = (PositionQualifications) PositionArrrayList[0];

					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("CURRENT_QUALIFICATION",Session,objCurrent);

					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_QUALIFICATIONS",Session,PositionArrrayList);

				}




				

			}

			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}

			return	PositionArrrayList;
		}

		public Brilabex.Admin.Biz.Entity.BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey)
		{
			return null;
		}
		
		/// <summary>
		/// Works on the session's CURRENT_QUALIFICATION, so an already stored record keeps its Sid
		/// and goes down the update path; a new entity is created only when the session has none.
		/// </summary>
		public void save()
		{
			try
			{
				PositionQualifications objCurrent = (PositionQualifications) BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("CURRENT_QUALIFICATION",Session);
				
				if(null == objCurrent)
				{
					objCurrent = new PositionQualifications();
				}

				BuildEntityFromGUI(objCurrent);

				// A Sid of -1 or 0 means not stored yet and triggers an insert; any other value,
				// for example 57, updates that row.
				if(-1==objCurrent.Sid || 0==objCurrent.Sid)
				{
					DBUtils.CompanyDBUtil.insertPositionQualifications(objCurrent);
				}
				else
				{
					DBUtils.CompanyDBUtil.updatePositionQualifications(objCurrent);
				}

				// save language
				language.UpdateLanguage(0,Convert.ToInt32(companySid), Convert.ToInt32(positionId));

				// save professional certifications				
				if (txtProfessionalCertification.Text.Length > 0)
				{
					// The certification is written separately and only when the box has text; an
					// empty box leaves ProfCertSid as it was. The returned id is kept on the
					// entity.
					objCurrent.ProfCertSid = GeneralDBUtil.UpdateProfessionalCertification(objCurrent.Sid , objCurrent.JobPositionSid , txtProfessionalCertification.Text , false , true);
					objCurrent.ProfessionalCertificate = txtProfessionalCertification.Text ;
				}


				// Storing the entity back lets later loads and saves in the session work on the
				// same object.
				BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("CURRENT_QUALIFICATION",Session,objCurrent);


			}
			catch(Exception ex)
			{
				// Marks the failure so that btnNext_Click stays on the page instead of
				// redirecting.
				saveFailed = true;
				ErrorHandler.HandleError(ex);
			}
		}



		private void btnNext_Click(object sender, System.EventArgs e)
		{
			try
			{
				
				// Runs the page's validators, such as the degree range validator, before anything
				// is saved.
				if(Page.IsValid)
				{
					save();
					if(!saveFailed)
					{
						// Passing false lets the request complete normally rather than ending it
						// with a thread abort.
						Response.Redirect(Templates.NavMenu.GetNextMenuUrl(), false);
					}
				}
				
			}
			catch(Exception ex)
			{
			ErrorHandler.HandleError(ex);
			}
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			try
			{
                Response.Redirect(Templates.NavMenu.GetPrevMenuUrl(), false);
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}


		private void ClearForm()
		{
			
			// A SelectedIndex of -1 clears the degree selection.
			cboDegreeRequired.SelectedIndex = -1;

			txtPreferredMajor.Text = "";
			txtOther.Text = "";
		}


		private void btnSummarize_Click(object sender, System.EventArgs e)
		{
	
		}



		//*******************************
		//*******************************
		//*  Professional Certifications
		//*******************************
		//*******************************
		private String RetrieveProfessionalCertificationByPK(int professionalCertificationSid)
		{

			String retStr;

			retStr	= DBUtils.GeneralDBUtil.RetrieveProfessionalCertificationByPK(professionalCertificationSid);

			return retStr;

		}


	}
}
