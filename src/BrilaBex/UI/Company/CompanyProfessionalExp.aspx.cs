/*
 * Job-posting page where the company picks summarized responsibilities for a position and a years
 * value. On first load it requires POSITION_SID in the company session and otherwise redirects to
 * the position title page. It then binds the available responsibilities, the already chosen ones,
 * the years dropdown, the objectives repeater and the position name. Client script on Back and
 * Next copies the browser-side selection into hdSelectedProfExp before posting. The validator
 * rejects an empty copy, and save() persists the years and the summary string, writes Position
 * back to session, and lets the button handler redirect.
 */
namespace BrilaBex.UI.Company
{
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
	using BrilaBex.DBUtils;
	using System.Resources;
	using System.Web.Services;

	/// <summary>
	///	CompanyProfessionalExp - Page for entering the professional experience required for a position.
	/// </summary>
	public class CompanyProfessionalExp : BaseCompany, BrilaBex.Interfaces.ICompany
	{
		#region controls in template
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected System.Web.UI.WebControls.ListBox lstProfExperience;
		protected System.Web.UI.WebControls.ListBox lstSelectedProfExp;
		#endregion

		protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.WebControls.DropDownList cboYearFrom;
		protected System.Web.UI.WebControls.Image imgQuestion;
		/// <summary>
		/// Filled in the browser by buildHiddenString from lstSelectedProfExp when Back or Next is
		/// clicked; the server reads it in the validator and, raw from Request.Form, in save().
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdSelectedProfExp;
		protected System.Web.UI.WebControls.Repeater ObjectivesResponsibilitiesRepeater;

		#region template
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.Label lblPositionDescription;
		protected System.Web.UI.WebControls.CustomValidator validatelstSelectedProfExp;
		protected com.brilabex.template.MasterPage MPContainer;
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{	
			string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();

			#region "template"
			Page.ClientScript.RegisterHiddenField(postEventSourceID,"btnNext");			
			#endregion

			// Added on every request, so both buttons serialize the current selection before each
			// post; the script finds the list by the literal id 'lstSelectedProfExp'.
			btnBack.Attributes.Add("onclick", "javascript:buildHiddenString(document.getElementById('lstSelectedProfExp'),hdSelectedProfExp);");
			btnNext.Attributes.Add("onclick", "javascript:buildHiddenString(document.getElementById('lstSelectedProfExp'),hdSelectedProfExp);");
			ShowHelp("COMPANY_PROF_EXPERIENCE", this);

			if (Page.IsPostBack == false)
			{

				ValidateCompanyPosition();

				// get position sid
				object posSid = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID",Session);
				// Redirect with endResponse false does not stop the request, so the return is what
				// keeps the rest of the load from running.
				if (null == posSid)
				{
					Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx", false);
					return;
				}
				else
				{
					// The session Position may be null; BuildGUIFromEntity still binds the
					// available list before stopping on null.
					Position position = (Position) BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION", Session);
					BuildGUIFromEntity(position, lingo);
				}
			}
		}
		#region web control events
		#endregion

		#region "ICompany Members"
		/// <summary>
		/// Binds the available list from the database and then stops if position is null. The
		/// selected list comes from the position's own summary list and falls back to the database
		/// only when that list is null. YearsFrom -1 leaves the dropdown unset; any other value is
		/// used as an index.
		/// </summary>
		public void BuildGUIFromEntity(Position objBaseBusinessObject, string lingo)
		{
			try
			{
				Position position = objBaseBusinessObject;
				// Unboxing throws if the session item is missing; the catch below hands it to
				// ErrorHandler and the remaining controls stay unbound.
				int iPositionSid=(int) BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID",Session);
				ArrayList alDesc = CompanyDBUtil.retrievePositionResponsibilities(iPositionSid, lingo);

				// if no data found, instantiate an empty ArrayList!
				if (null == alDesc) 
				{
					// An empty list binds to an empty listbox, so the selected list can still be
					// filled below.
					alDesc = new ArrayList();					
                }

				lstProfExperience.DataSource = alDesc;
				lstProfExperience.DataTextField = "ResponsibilitySidDescription";
				lstProfExperience.DataValueField = "ResponsibilitySid";
				lstProfExperience.DataBind();


				if (position == null) return;

				ArrayList alSummResponsibilities;

				alSummResponsibilities = position.SummarizedResposibilities;
				if (alSummResponsibilities == null)
				{
					alSummResponsibilities = CompanyDBUtil.retrievePositionResponsibilitySummary(iPositionSid, lingo);
				}

				if(alSummResponsibilities != null)
				{
					lstSelectedProfExp.DataSource = alSummResponsibilities;
					lstSelectedProfExp.DataTextField = "Responsibility";
					lstSelectedProfExp.DataValueField = "PosResponsibilitySid";
					lstSelectedProfExp.DataBind();		
				}
			
				// YearsFrom is applied as an index here but saved from SelectedValue in
				// BuildEntityFromGUI, so each dropdown item's value must equal its position for a
				// saved choice to reselect the same item.
				if (position.YearsFrom != -1)
					cboYearFrom.SelectedIndex = position.YearsFrom;


				//Objectives and Responsibilities
				ArrayList alPositionObjResponsibility = CompanyDBUtil.retrieveObjectivesAndResponsibilities(iPositionSid, lingo);
				ObjectivesResponsibilitiesRepeater.DataSource = alPositionObjResponsibility;
				ObjectivesResponsibilitiesRepeater.DataMember = "ObjectiveSidAchievement";
				ObjectivesResponsibilitiesRepeater.DataBind();

				//Position Description 
				string positionName = (string) BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_NAME",Session);
				lblPositionDescription.Text = positionName;
			}
			catch (Exception E)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(E);
			}
		}
		/// <summary>
		/// A non-numeric or empty SelectedValue makes Convert.ToInt32 throw; the catch handles it
		/// here, so YearsFrom keeps its old value and save() carries on.
		/// </summary>
		public void BuildEntityFromGUI(Position objBaseBusinessObject)
		{
			try
			{
				Position position = objBaseBusinessObject;
				position.YearsFrom = Convert.ToInt32(cboYearFrom.SelectedValue);

			}
			catch (Exception E)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(E);
			}
		}
		public void CreateEntity(BaseBusinessObject objBaseBusinessObject)
		{
			try
			{
				if (objBaseBusinessObject == null)
					return;
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}

		public void UpdateEntity(BaseBusinessObject objBaseBusinessObject)
		{
			try
			{
				if (objBaseBusinessObject == null)
					return;
			}
			catch (Exception E)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(E);
			}
		}

		public void DeleteEntity(int iPrimaryKey)
		{
		}

		public ArrayList RetriveEntityByPositionId(int iPositionSid, string lingo)
		{
			ArrayList arrResult = null;
			try
			{
			}
			catch (Exception E)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(E);
			}
			return arrResult;
		}

		public BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey)
		{
			return null;
		}
		#endregion

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent attaches the Load and click handlers before base.OnInit, so they
			// are in place before the Load event fires.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.validatelstSelectedProfExp.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.validatelstSelectedProfExp_ServerValidate);
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Saves without checking Page.IsValid, so Back also stores an empty selection. It then
		/// returns to the last objective's responsibilities page: with 3 objectives in session,
		/// currentIndex is 2; an empty list gives -1. With no list at all, it goes to
		/// JobObjectives.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			try
			{
				save(lingo);


				ArrayList alObjectives = (ArrayList) BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_JOB_OBJECTIVES",Session);
				if (null == alObjectives)
				{
					Response.Redirect("~/UI/Company/NewJob/JobObjectives.aspx", false);
					return;
				}
				else
				{
					int currentIndex = alObjectives.Count - 1;
					Response.Redirect("~/UI/Company/NewJob/JobResponsibilities.aspx?currentIndex="+currentIndex.ToString(), false);
					return;
				}
                
			}
			catch (Exception iBrilaBexEx)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(iBrilaBexEx);
			}
			finally
			{
			}
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			// IsValid is false when the custom validator finds hdSelectedProfExp empty; in that
			// case nothing is saved and the page re-renders.
			if (Page.IsValid) 
			{
				try
				{
					save(lingo);

					Response.Redirect("~/UI/Company/NewJob/WinningAttributes.aspx", false);
				}
				catch(Exception iBrilaBexEx)
				{
					BrilaBex.CommonClasses.ErrorHandler.HandleError(iBrilaBexEx);
					return;
				}
			}
		}

		/// <summary>
		/// Takes Position from session or starts a new one, copies the years into it, and replaces
		/// it with what updatePosition returns. It then stores the summary string posted from the
		/// hidden field. A null result is stored as an empty list, so a later BuildGUIFromEntity
		/// binds it instead of falling back to the database. Exceptions propagate to the calling
		/// click handler's catch.
		/// </summary>
		private void save(string lingo)
		{
			
			Position position = (Position) BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION",Session);
			if (null == position)
			{
				position = new Position();
			}
			
			BuildEntityFromGUI(position);

			position = CompanyDBUtil.updatePosition(position, lingo);	
			
			// save position responsibilitySummary;
			string strPosResponsibilitySummary = Request.Form["hdSelectedProfExp"];
			// Unboxing a missing POSITION_SID throws here; the caller's catch prevents the
			// redirect.
			int iPositionSid=(int) BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID",Session);
			ArrayList alPosResponsibilitySummary = null;
			alPosResponsibilitySummary = CompanyDBUtil.insertPositionResponsibilitySummary(strPosResponsibilitySummary, iPositionSid, lingo);
			if (null != alPosResponsibilitySummary)
			{
				position.SummarizedResposibilities = alPosResponsibilitySummary;                
			}
			else 
			{
				position.SummarizedResposibilities = new ArrayList();   
			}

			BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION",Session,position);
			BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_RESPONSIBILITY_SUMMARY", Session, position.SummarizedResposibilities);						
		}

		private void validatelstSelectedProfExp_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			try
			{				
				// args.IsValid starts true and is cleared only when the hidden copy is empty,
				// which also happens if the client script did not run.
				if (hdSelectedProfExp.Value.Length <= 0)
				{
					args.IsValid = false;
				}
			}
			catch(Exception iBrilaBexEx)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(iBrilaBexEx);
			}	
		}
	}
}
