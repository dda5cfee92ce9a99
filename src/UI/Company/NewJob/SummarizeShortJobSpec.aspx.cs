/*
 * Lets a company user review a job position and switch whether it shows a blind ad name or the
 * company name. On first load the position and company are read, and the checkbox state, company
 * name and blind ad name are cached in the session. On a postback the checkbox is compared with
 * the cached state, and the database is written only when they differ; the label is then
 * refreshed. Back and Next redirect to the neighbouring pages, and ShowHelp attaches popup help to
 * images listed for this page.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using Brilabex.Admin.Biz.Entity;

namespace UI.Company.NewJob
{
	/// <summary>
	/// Company User can update some of the short JobSpec fields.
	/// </summary>
	public partial class SummarizeShortJobSpec : System.Web.UI.Page
	{
		private const string OPEN_WINDOW_URL = "~/UI/company/NewJob/SummarizeShortJobPopup.aspx";
		//Session keys
		private const string SSJS_ISBLINDADNAME  =   "SummarizeShortJobSpec_IsBlindAdName"; //System.Boolean
		/// <summary>
		/// Both names are cached by Bind_chkBlindAdName. Bind_BlindAdName reads them to choose the
		/// label text, so it depends on that first-load call.
		/// </summary>
		private const string SSJS_COMPANYNAME    =   "SummarizeShortJobSpec_CompanyName";  //System.String
		private const string SSJS_BLINDADNAME    =   "SummarizeShortJobSpec_BlindAdName";  //System.String

		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected System.Web.UI.WebControls.Image imgeQuestion;
		protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.Button btnNext;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.HyperLink hplnkOpenPos;
		protected System.Web.UI.WebControls.Button btnOpenWin;
		protected com.brilabex.template.MasterPage MPContainer;
		protected System.Web.UI.WebControls.Button btnCopyHTML;
		protected System.Web.UI.WebControls.Label lblCurrentPosition;
		protected System.Web.UI.WebControls.Label lblBlindAdName;
		protected System.Web.UI.WebControls.CheckBox chkBlindAdName;

		private void Page_Load(object sender, System.EventArgs e)
		{
			this.Page.ClientScript.RegisterHiddenField(postEventSourceID , "btnNext");
			
			ShowHelp("COMPANY_SUMMARIZE_JOBSPEC" , this);
			this.Page.ClientScript.RegisterStartupScript(this.GetType() , "openWindow" , GeneralUtil.createOpenWindowJavascript("ShortJobPopup"));
			
			string strUrl  = ResolveUrl(OPEN_WINDOW_URL);
			string strOpen = "openWindow(' " + strUrl + " ',400,600,100,100,1,1);return false;";
			
            hplnkOpenPos.NavigateUrl = "~/UI/Company/OpenJob/OpenPositions.aspx";


			// Convert.ToString turns a missing entry into "" rather than throwing.
			lblCurrentPosition.Text = Convert.ToString(Session["CURRENT_JOB_POSITION_NAME"]);
			int PosSid = this.GetPositionSidFromSession();
			
			if (!IsPostBack)
			{
				// Catches both 0 and the -1 that GetPositionSidFromSession returns on failure.
				// Because the redirect passes false, the rest of the lifecycle still runs.
				if (!(PosSid > 0))
				{
					Response.Redirect ("~/UI/Company/NewJob/CompanyPositionTitle.aspx" , false);
				}
				else
				{
					//Bind chkBlindAdName
					Session[SSJS_ISBLINDADNAME] = Bind_chkBlindAdName(Convert.ToInt32(PosSid));
				}
			}
			else
			{
				Control chkCtrl = chkBlindAdName; // the check box sits inside the template's naming containers
				bool isBlindAdName = false;
				if (chkCtrl != null)
				{
					CheckBox chkBlindAdName = (CheckBox) chkCtrl;
					//Check if the chkBox's checked status is not the same as 
					//the status in the database, then we Save the chkBox to the database.
					if (Session[SSJS_ISBLINDADNAME] != null) 
					{
						// A null cache, for example after the redirect above or a new session,
						// skips saving entirely.
						isBlindAdName = Convert.ToBoolean(Session[SSJS_ISBLINDADNAME]);
						// Comparing with the cached value means each toggle is saved once. The
						// cache is then updated so a repeated postback does not write again.
						if (chkBlindAdName.Checked != isBlindAdName)
						{
							Update_chkBlindAdName(PosSid,chkBlindAdName.Checked);
							Session[SSJS_ISBLINDADNAME] = chkBlindAdName.Checked;
						}	
					}
				}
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			Response.Redirect ("~/UI/Company/NewJob/JobSpecification.aspx" , false);
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			int PosSid = this.GetPositionSidFromSession();

			if (! (-1 == PosSid ))
			{
				string url = "~/UI/Company/NewJob/CompanySummary.aspx?PositionSid=" + PosSid.ToString();
				Response.Redirect(url , false);
			}
		}
		
		/// <summary>
		/// Retrieve blindAdName and Bind to display.
		/// </summary>
		/// <returns>System.Boolean : isBlindAdName</returns>
		private bool Bind_chkBlindAdName(int positionSid)
		{
			// Returns the position's blind-ad flag, or false when the position is not found or an
			// error is logged. The returned value becomes the session cache used for change
			// detection.
			Position objPosition    =   null;
			bool isBlindAdName = false;
			try
			{
				//Get chkBlindAdName Checkbox
				objPosition =   CompanyDBUtil.RetrievePosition(positionSid , "",this.GetGlobalResourceObject("Resources","Lingo").ToString());
				
				if (objPosition != null)
				{
					chkBlindAdName.Checked = objPosition.isBlindAdName;

					//Get CompanyName, BlindAdName for display purpose
					//************************************************
					if (objPosition.CompanySid > 0)
					{
						System.Collections.ArrayList company = CompanyDBUtil.RetrieveCompany(objPosition.CompanySid,this.GetGlobalResourceObject("Resources","Lingo").ToString());
						if ((company != null) && (company.Count > 0))
						{
							Brilabex.Admin.Biz.Entity.Company objCompany = (Brilabex.Admin.Biz.Entity.Company) company[0];
							if (!string.IsNullOrEmpty(objCompany.Name)) Session[SSJS_COMPANYNAME] = objCompany.Name;
							if (objCompany.BlindAdName.Length > 0) Session[SSJS_BLINDADNAME] = objCompany.BlindAdName;
						}
					}				
					// Must run after the session names are stored, since it reads them to build
					// the label.
					Bind_BlindAdName(objPosition.isBlindAdName);
					//************************************************
					isBlindAdName = objPosition.isBlindAdName;
				}										
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}	

			return isBlindAdName;
		}

		/// <summary>
		/// Update chkBlindAdName value.
		/// </summary>
		/// <param name="positionSid"></param>
		/// <param name="isBlindAdName">Value of the CheckBox to Update in the database</param>
		private void Update_chkBlindAdName(int positionSid,bool isBlindAdName)
		{
			// Sids of zero or less do nothing. When the update reports failure, the error is
			// logged and the label keeps its old text.
			try
			{
				if ( positionSid > 0 )	
				{
					bool blnSuccess;
					blnSuccess = CompanyDBUtil.UpdatePosition_isBlindAdName(positionSid , isBlindAdName);
					if (!blnSuccess)
					{
						//Handle db update error
						Exception noUpdateEx = new Exception ("Unable to update Position.isBlindAdName field");
						ErrorHandler.HandleError(noUpdateEx);
					}
					else
						//Update blindAdName Label text
						Bind_BlindAdName(isBlindAdName);
				}
			}
			catch (Exception noUpdateEx)
			{
				//Handle db update error
				ErrorHandler.HandleError(noUpdateEx);
			}
		}
		

		/// <summary>
		/// Shows the blind ad name when the flag is set, otherwise the company name, trimmed and in
		/// brackets. For example, a company name of "Acme " gives "[Acme]", while an empty name
		/// gives "" rather than "[]".
		/// </summary>
		private void Bind_BlindAdName(bool isBlindAdName)
		{
			string Name = "";
			try
			{
				if (!isBlindAdName)  //if false
				{
					if (Session[SSJS_COMPANYNAME] != null) Name = Session[SSJS_COMPANYNAME].ToString().Trim();
				}
				else
				{
					if (Session[SSJS_BLINDADNAME] != null) Name = Session[SSJS_BLINDADNAME].ToString().Trim();
				}
				
				lblBlindAdName.Text = "[" + Name + "]";
				if (Name.Trim().Length == 0)
				{
					lblBlindAdName.Text = "";
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

        	
		/// <summary>
		/// Returns -1 when the session value is missing or not convertible, after logging the
		/// error. Callers treat -1 as "no position".
		/// </summary>
		private int GetPositionSidFromSession()
		{
			int PositionSid = -1;
			
			try
			{
				PositionSid = Convert.ToInt32(BrilaBexSession.GetCompanyItem("POSITION_SID" , this.Session ));
			}

			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}

			return PositionSid;
		}
        
		private int GetCompanySidFromSession()
		{
			int CompanySid = -1;

			try
			{
				CompanySid = Convert.ToInt32(BrilaBexSession.GetCompanyItem("COMPANY_SID" , this.Session ));
			}

			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}

			return CompanySid;
		}
		
		private void btnOpenWin_Click(object sender, System.EventArgs e)
		{		
		}

		/// <summary>
		/// To show the help
		/// </summary>
		/// <param name="pageName"></param>
		/// <param name="currentPage"></param>
		private void ShowHelp(string pageName, Page currentPage)
		{

			// Each help row names a control on the page. Its message is looked up under pageName +
			// "-" + ComponentName, for example "COMPANY_SUMMARIZE_JOBSPEC-imgA", and is shown
			// through overlib when the image is clicked.
			if (string.Empty == pageName)
				return;

			help objHelp = null;

			System.Collections.ArrayList helpArray = new System.Collections.ArrayList();

			helpArray = BrilaBex.DBUtils.GeneralDBUtil.Retrievehelp(pageName);

			if (null == helpArray)
				return;
			
			if ( helpArray.Count > 0 )
			{
				for (int i=0; i <= (helpArray.Count -1) ; i++ )
				{
					objHelp = (help) helpArray[i];
					Image imgHelp = (Image) currentPage.FindControl(objHelp.ComponentName);
				
					string helpKeyName = pageName + "-" + objHelp.ComponentName;
					if (Global.HelpCollection.ContainsKey(helpKeyName))
					{
						string helpMessage = Global.HelpCollection[helpKeyName].ToString();
						imgHelp.Attributes.Add("onClick","JavaScript:overlib('" + helpMessage + "', CAPTION, 'Help');");
						imgHelp.Attributes.Add("onmouseover","JavaScript:window.status='Click for more information';return true;");
						imgHelp.Attributes.Add("onmouseout","JavaScript:window.status='';return true;");
					}
				}
			}
		}
    }
}
