/*
 * Lets a company user enter the position a job can lead to next, as one step of the new-job wizard
 * between the qualifications and compensation pages. On first load the page needs a position id in
 * the company session. It loads that position, using the copy cached in session before reading the
 * database, and puts its next-position name in the text box. Both navigation buttons call save
 * before redirecting. save takes the session position, copies the text box into it, inserts or
 * updates it depending on its Sid, and stores it in session again, so later wizard steps read the
 * edited copy.
 */
using System;
using System.Collections;


using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;

namespace BrilaBex.UI.Company
{
	public class ProgressionProspects : BaseCompany , BrilaBex.Interfaces.ICompany
	{
		protected System.Web.UI.WebControls.TextBox txtNextJob;
		protected System.Web.UI.WebControls.Button btnBack;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected System.Web.UI.WebControls.Image imgQuestion;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.WebControls.Label lblCurrentPosition;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request, postback or not, and registers a hidden form field named by
			// postEventSourceID with the value btnNext.
			this.Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");
			//  Set current job name
			lblCurrentPosition.Text = Session["CURRENT_JOB_POSITION_NAME"].ToString();
            ShowHelp(Constants.Preferences.COMPANY_PROGRESSION_PROSPECTS,this);
			if (!IsPostBack)
			{
				ValidateCompanyPosition();

				object objCompanyPositionSid = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem(
					Constants.CompanySessionConstants.POSITION_SID, Session);
				// Without a position id in session there is nothing to edit, so the user goes back
				// to the wizard's title page. Redirect with false does not end the request, which
				// is why an explicit return follows.
				if (null == objCompanyPositionSid)
				{
					Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx", false);
					return;
				}
				// A null list, from a failed lookup or an empty result, leaves the text box blank.
				// Otherwise only the first element is used.
				ArrayList aryFoundItems = RetriveEntityByPositionId((int)objCompanyPositionSid, GetGlobalResourceObject("Resources","Lingo").ToString());
				
				if (aryFoundItems != null)
				{
					Brilabex.Admin.Biz.Entity.Position objPosition = (Brilabex.Admin.Biz.Entity.Position)aryFoundItems[0];
					BuildGUIFromEntity(objPosition);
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Fills the form from the position. An exception is passed to ErrorHandler so a bad value
		/// does not stop the page load.
		/// </summary>
		public void BuildGUIFromEntity(Brilabex.Admin.Biz.Entity.Position objPosition)
		{
			try
			{
				if(objPosition == null) return;

				txtNextJob.Text = objPosition.NextPositionName.ToString();

			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// Copies the trimmed text box value into NextPositionName. A null position is left alone,
		/// so the caller must pass an existing object.
		/// </summary>
		public void BuildEntityFromGUI(Brilabex.Admin.Biz.Entity.Position objPosition)
		{
			try
			{
				if(objPosition == null) return;
				
				if (objPosition == null)
				objPosition = new Brilabex.Admin.Biz.Entity.Position();

				objPosition.NextPositionName	= txtNextJob.Text.ToString().Trim();

			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}
		public void CreateEntity(Brilabex.Admin.Biz.Entity.BaseBusinessObject objBaseBusinessObject){

			try
			{
				if(objBaseBusinessObject == null) return;


			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}
		public void UpdateEntity(Brilabex.Admin.Biz.Entity.BaseBusinessObject objBaseBusinessObject){

			try
			{
				if(objBaseBusinessObject == null) return;

			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}
		public void DeleteEntity(int iPrimaryKey){}

		/// <summary>
		/// A position cached in session wins, and iPositionSid is then ignored. Only when the cache
		/// is empty is the database read, and its first result is cached. The method returns null
		/// when the database returns nothing or any step throws.
		/// </summary>
		public System.Collections.ArrayList RetriveEntityByPositionId(int iPositionSid, string lingo)
		{

			ArrayList retPosition = null;
			try
			{
				Brilabex.Admin.Biz.Entity.Position objCompanyPosition = (Brilabex.Admin.Biz.Entity.Position)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem(
					Constants.CompanySessionConstants.POSITION, Session);
                
				if (null == objCompanyPosition) 
				{
					retPosition = DBUtils.CompanyDBUtil.retrievePosition(
						iPositionSid, lingo);
                    
					if (null != retPosition) 
					{
						// Caching the first result lets later calls and save reuse it without
						// another database read.
						Brilabex.Admin.Biz.Entity.Position position = (Brilabex.Admin.Biz.Entity.Position)retPosition[0];
						BrilaBexCommonSession.BrilaBexSession.SetCompanyItem(Constants.CompanySessionConstants.POSITION, Session, position);
					}
				}
				else
				{
					retPosition = new ArrayList();
					retPosition.Add(objCompanyPosition);
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}

			return retPosition;
		}
		public Brilabex.Admin.Biz.Entity.BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey){return null;}



		private void save(string lingo)
		{
			Brilabex.Admin.Biz.Entity.Position position =(Brilabex.Admin.Biz.Entity.Position)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION",Session);
			if(position==null)position=new Brilabex.Admin.Biz.Entity.Position();
			BuildEntityFromGUI(position);
			// A Sid of -1 marks a position that has never been stored, so it is inserted. Any
			// other Sid is updated in place.
			if (position.Sid == -1)
				CompanyDBUtil.insertPosition(position, lingo);
			else
				CompanyDBUtil.updatePosition(position, lingo);

			// Stores the edited object back under the session key so the next wizard page sees the
			// new value.
			BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION", Session, position);

		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			string lingo = GetGlobalResourceObject("Resources","Lingo").ToString();
			// Saving before the redirect keeps the user's input whichever direction they move in
			// the wizard.
			save(lingo);
			Response.Redirect("~/UI/Company/Newjob/Compensation.aspx", false);		
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			string lingo = GetGlobalResourceObject("Resources","Lingo").ToString();
			save(lingo);
			Response.Redirect("~/UI/Company/NewJob/CompanyQualifications.aspx", false);
		}

	}
}
