/*
 * Lets a company user edit the text parts of a job specification and save them for the position
 * held in the session. On the first request, Page_Load reads the saved short job summary through
 * RetriveEntityByPositionId. That method tries the session first and then the database, and caches
 * the result in the session under SHORTJOB_SUMMARY. The form is filled from the summary, or from
 * the company record when no summary exists. Three repeaters list the position's objectives,
 * characteristics and winning attributes. On every request, including postbacks, the job title
 * label is set. btnNext checks the four 1500-character validators, then calls save(), which turns
 * the form into the cached summary, inserts or updates it, and redirects to the summary page.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Brilabex.Admin.Biz.Entity;
using System.IO;
using Brilabex.Admin.Framework;
using System.Web.UI;
using Gensx.Web.UI;
using BrilaBex.Interfaces;
using BrilaBex.UI.Templates;

namespace BrilaBex.UI.Company
{
	public class JobSpecification : BaseCompany, ICompany
	{
		#region members
		Common.KWLLogging log = Common.KWLLogging.GetLogger(typeof(JobSpecification).ToString());
		#endregion
		
		#region Controls
		protected System.Web.UI.WebControls.TextBox companyDescription;
		protected System.Web.UI.WebControls.TextBox goalsAndRequirements;
		protected System.Web.UI.WebControls.TextBox qualifAndRequirements;
		protected System.Web.UI.WebControls.CustomValidator custValCompDesc;
		protected System.Web.UI.WebControls.TextBox txtCompanyDescription;
		protected System.Web.UI.WebControls.TextBox txtQualifAndRequirements;
		protected System.Web.UI.WebControls.TextBox txtOtherInfo;
		protected System.Web.UI.WebControls.CustomValidator cusValQualifAndRequire;
		protected System.Web.UI.WebControls.CustomValidator cusValOtherInfo;
		protected System.Web.UI.WebControls.Button btnNext;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.Image imgQuestion;
		protected System.Web.UI.WebControls.Label lblJobTitle;
		protected System.Web.UI.WebControls.TextBox txtGoalsAndRequirements;
		protected System.Web.UI.WebControls.CustomValidator cusValGoalsAndResponsibilities;
		protected System.Web.UI.WebControls.Repeater ObjectivesResponsibilitiesRepeater;
		protected System.Web.UI.WebControls.Repeater ObjectivesCharactersRepeater;
		protected System.Web.UI.WebControls.Repeater ObjectivesWinningAttributesRepeater;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected System.Web.UI.WebControls.TextBox otherInfo;
		#endregion

		#region Methods
		private void Page_Load(object sender, System.EventArgs e)
		{
            // Language code from the global resources. It is passed to every database call so the
            // lists come back in the page's language.
            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();   
			// Puts the value btnNext in the page's post-event-source hidden field. A form post
			// that does not overwrite this field is then routed to btnNext_Click.
			Page.ClientScript.RegisterHiddenField(postEventSourceID,"btnNext");
			ShowHelp("COMPANY_JOBSPECIFICATION", this);
			if(!IsPostBack)
			{	
				int iPositionSid = -1;
				object objPositionSid = null;
				objPositionSid = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
				if (null == objPositionSid)
				{
					// Passes false so the response is not ended at once. The return below stops
					// the rest of Page_Load, including the title lookup.
					Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx", false);
					return;
				}
				else					
				{
					ArrayList renderList = RetriveEntityByPositionId((int)objPositionSid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
					if (null != renderList)
					{
						// Only the first element is used. A non-null list is assumed to hold at
						// least one ShortJobSummary.
						ShortJobSummary jobSummary = (ShortJobSummary) renderList[0];
						BuildGUIFromEntity(jobSummary);
						// Stores the summary in the session again, so later postbacks and save()
						// work on this same object.
						BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("SHORTJOB_SUMMARY", Session, jobSummary);
					}
					else
					{
						// With no summary, only the company description box is filled. The other
						// three boxes keep their markup text.
						FilledUpCompanyDescription();
					}

					//Populate Goals, Characteristics and Winning Attributes
					//Get position sid from Session
					iPositionSid =(int) BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
					// Each of the three repeaters is bound to its own list for the same position
					// id and language.
					ArrayList listPositionObjectives = BrilaBex.DBUtils.CompanyDBUtil.retrieveObjectivesAndResponsibilities(iPositionSid, lingo);
					ObjectivesResponsibilitiesRepeater.DataSource = listPositionObjectives; 
					ObjectivesResponsibilitiesRepeater.DataMember = "ObjectiveSidAchievement";
					ObjectivesResponsibilitiesRepeater.DataBind();

					ArrayList listPositionCharacteristics = BrilaBex.DBUtils.CompanyDBUtil.RetrievePositionCharacter(iPositionSid, lingo);
					ObjectivesCharactersRepeater.DataSource = listPositionCharacteristics; 
					ObjectivesCharactersRepeater.DataMember = "strength";
					ObjectivesCharactersRepeater.DataBind();

					ArrayList listPositionWinnigAttributes = BrilaBex.DBUtils.CompanyDBUtil.RetrievePositionWinningAttributes(iPositionSid, lingo);
					ObjectivesWinningAttributesRepeater.DataSource = listPositionWinnigAttributes; 
					ObjectivesWinningAttributesRepeater.DataMember = "WinningAttributesSidDescription";
					ObjectivesWinningAttributesRepeater.DataBind();
				}
			}
			// Runs on postbacks too, so the job title is set on every request.
			int iFooterPositionSid = -1;
			// A PositionSid in the query string takes priority over the session value.
			iFooterPositionSid =  GetPositionSid();
			Position position = new Position();
			ArrayList positionList = new ArrayList();
			positionList = BrilaBex.DBUtils.CompanyDBUtil.retrievePosition(iFooterPositionSid, lingo);
			if (null != positionList)
				if (positionList.Count > 0)
				{
					position = (Brilabex.Admin.Biz.Entity.Position)positionList[0];
				}
			// If no position is found, the label shows positionName from a new, unfilled Position.
			lblJobTitle.Text = position.positionName;
		}
		
		/// <summary>
		/// Fill up the form with saved session data or use the company description data.
		/// </summary>
		private void FilledUpCompanyDescription()
		{
			// Sets the description box only when the company lookup returns at least one row.
			// Otherwise the box is left as it is.
			ArrayList rsCompany = new ArrayList();
			Brilabex.Admin.Biz.Entity.Company company = new Brilabex.Admin.Biz.Entity.Company();

			int iCompanySid = -1;
			iCompanySid = GetCompanySid();
			rsCompany = BrilaBex.DBUtils.CompanyDBUtil.RetrieveCompany(iCompanySid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
			if (null != rsCompany)
				if (rsCompany.Count > 0)
				{
					 company = (Brilabex.Admin.Biz.Entity.Company)rsCompany[0];
					 txtCompanyDescription.Text = company.Description; // due to errror tex displays only once - so this moved
				}
		}

		private int GetCompanySid()
		{
			int iCompanySid = -1;
			object objCompanySid = null;
			objCompanySid = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID", Session);
			// Unboxing assumes COMPANY_SID holds an int. A missing or differently typed value
			// throws.
			iCompanySid = (int)objCompanySid;
			return iCompanySid;
		}

		private int GetPositionSid()
		{
			int iPositionSid = -1;
			if (null != Request.QueryString["PositionSid"])
			{
				// Convert.ToInt32 throws FormatException when the query value is not a number.
				iPositionSid = Convert.ToInt32(Request.QueryString["PositionSid"].ToString());
			}
			else
			{
				object objPositionSid = null;
				objPositionSid = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
				iPositionSid = (int)objPositionSid;
			}
			return iPositionSid;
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.custValCompDesc.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.custValCompDesc_ServerValidate);
            this.cusValGoalsAndResponsibilities.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.cusValGoalsAndResponsibilities_ServerValidate);
            this.cusValQualifAndRequire.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.cusValQualifAndRequire_ServerValidate);
            this.cusValOtherInfo.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.cusValOtherInfo_ServerValidate);
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	
		#region ICompanya Members

		/// <summary>
		/// Copies a ShortJobSummary into the four text boxes. A null argument changes nothing.
		/// </summary>
		public void BuildGUIFromEntity(BaseBusinessObject objBusinessObject)
		{
			try
			{
				if (null == objBusinessObject)
					return;
				ShortJobSummary shortJobSummary = (ShortJobSummary) objBusinessObject;
				
				// An empty or null description falls back to the company's own description.
				if ((null != shortJobSummary.CompDescription) && (shortJobSummary.CompDescription.Length > 0))
				{
					txtCompanyDescription.Text = shortJobSummary.CompDescription;
				}
				else
				{
					FilledUpCompanyDescription();
				}


                // The other three fields are written only when non-null, so a null value leaves
                // the box's current text in place.
                if (null != shortJobSummary.GoalsAndRequirements)
                    txtGoalsAndRequirements.Text = shortJobSummary.GoalsAndRequirements;

                if (null != shortJobSummary.QualificationAndRequirement)
                    txtQualifAndRequirements.Text = shortJobSummary.QualificationAndRequirement;

                if (null != shortJobSummary.OtherInfo)
                    txtOtherInfo.Text = shortJobSummary.OtherInfo; 

			}
			catch(Exception Ex)
			{
				// Any exception, including a failed cast, goes to ErrorHandler.HandleError and is
				// not rethrown here.
				BrilaBex.CommonClasses.ErrorHandler.HandleError(Ex);
			}
		}

		/// <summary>
		/// Fills the given summary from the form. It sets PositionId from the session and trims the
		/// whitespace from each of the four texts.
		/// </summary>
		public void BuildEntityFromGUI(BaseBusinessObject objBusinessObject)
		{
			try
			{
                ShortJobSummary shortJobSummary = (ShortJobSummary)objBusinessObject;
                
                
                if (null == shortJobSummary)
                shortJobSummary = new ShortJobSummary();

                shortJobSummary.PositionId = (int)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);

                shortJobSummary.CompDescription = txtCompanyDescription.Text.Trim();
                shortJobSummary.GoalsAndRequirements = txtGoalsAndRequirements.Text.Trim();
                shortJobSummary.QualificationAndRequirement = txtQualifAndRequirements.Text.Trim();
                shortJobSummary.OtherInfo = txtOtherInfo.Text.Trim();
			}
			catch(Exception Ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(Ex);
			}			
        }

		public System.Collections.ArrayList RetriveEntityByCandidateId(int iCandidateSid)
		{
			// Returns null for every candidate id.
			return null;
		}


        private void GenerateGuiFromEntityCode()
        {
            foreach (Control ctlControl in Controls)
            {
                try
                {
                    TextBox ctlTextBox = null;
                    ctlTextBox = (TextBox)ctlControl;
                    string strBuild = ctlTextBox.ID + ".Text = ";
                    string strFile = @"c:\temp\MyTest.txt";
                    if (!File.Exists(strFile))
                    {
                        using (FileStream fs = File.Create(strFile, 1024))
                        {
                            using (StreamWriter sw = new StreamWriter("MyTest.txt"))
                            {
                                sw.WriteLine(strBuild);
                            }
                        }
                    }
                    else
                    {
                        using (StreamWriter sw = new StreamWriter("MyTest.txt"))
                        {
                            sw.WriteLine(strBuild);
                        }
                    }

                }
                catch (Exception Ex) {BrilaBex.CommonClasses.ErrorHandler.HandleError(Ex);}
                try
                {

                }
                catch (Exception Ex) { BrilaBex.CommonClasses.ErrorHandler.HandleError(Ex); }
                try
                {

                }
                catch (Exception Ex) { BrilaBex.CommonClasses.ErrorHandler.HandleError(Ex); }

            }

        }
        #region ICompany Members

        public void CreateEntity(BaseBusinessObject objBusinessObject)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(Ex);
            }

        }

        public void UpdateEntity(BaseBusinessObject objBusinessObject)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(Ex);
            }
        }

        public void DeleteEntity(int iPrimaryKey)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(Ex);
            }
        }

        /// <summary>
        /// Retrieve Short Job Summary
        /// </summary>
        public ArrayList RetriveEntityByPositionId(int iPositionSid, string lingo)
        {
            ArrayList rsJobContent = null;

            try
            {
                ShortJobSummary shortJobSummary = null;
                shortJobSummary = (ShortJobSummary)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("SHORTJOB_SUMMARY", Session);
                if (null == shortJobSummary)
                {
                    rsJobContent = BrilaBex.DBUtils.CompanyDBUtil.retrieveShortJobSummary(iPositionSid, lingo);
                }
                else
                {
                    rsJobContent = new System.Collections.ArrayList();
                    rsJobContent.Add(shortJobSummary);
                }

                if (null != rsJobContent)
                {
                    shortJobSummary = (ShortJobSummary)rsJobContent[0];
                    BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("SHORTJOB_SUMMARY", Session, shortJobSummary);
                }
            }
            catch (Exception Ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(Ex);
            }
            return rsJobContent;
        }

        public BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey)
        {
            return null;
        }
        #endregion


        #endregion

        /// <summary>
        /// Each of the four validators allows up to 1500 characters in its box. For example, 1500
        /// characters pass and 1501 fail.
        /// </summary>
        private void custValCompDesc_ServerValidate(object source, ServerValidateEventArgs args)
        {

            if (txtCompanyDescription.Text.Length > 1500)
                args.IsValid = false;

            else
                args.IsValid = true;
        }

        /// <summary>
        /// Same 1500-character limit, applied to the goals text.
        /// </summary>
        private void cusValGoalsAndResponsibilities_ServerValidate(object source, ServerValidateEventArgs args)
        {
            if (txtGoalsAndRequirements.Text.Length > 1500)
                args.IsValid = false;

            else
                args.IsValid = true;
        }

        /// <summary>
        /// Same 1500-character limit, applied to the qualifications text.
        /// </summary>
        private void cusValQualifAndRequire_ServerValidate(object source, ServerValidateEventArgs args)
        {
            if (txtQualifAndRequirements.Text.Length > 1500)
                args.IsValid = false;

            else
                args.IsValid = true;
        }

        /// <summary>
        /// Same 1500-character limit, applied to the other-information text.
        /// </summary>
        private void cusValOtherInfo_ServerValidate(object source, ServerValidateEventArgs args)
        {
            if (txtOtherInfo.Text.Length > 1500)
                args.IsValid = false;

            else
                args.IsValid = true;
        }

        /// <summary>
        /// Reuses the cached session summary when there is one, so an edit updates that record
        /// rather than creating a new one.
        /// </summary>
        public void save()
        {
            //Save the data.
            ShortJobSummary shortJobSummary = (ShortJobSummary)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("SHORTJOB_SUMMARY", Session);
            if (null == shortJobSummary)
                shortJobSummary = new ShortJobSummary();

            BuildEntityFromGUI(shortJobSummary);

            // A Sid of -1 marks a summary that has not been stored yet. It is inserted; any other
            // Sid is updated.
            if(shortJobSummary.Sid == -1)
                BrilaBex.DBUtils.CompanyDBUtil.insertShortJobSummary(shortJobSummary);
            else
                BrilaBex.DBUtils.CompanyDBUtil.updateShortJobSummary(shortJobSummary);

            // Stores the saved object back in the session so later pages see it.
            BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("SHORTJOB_SUMMARY", Session, shortJobSummary);
        }

        private void btnBack_Click(object sender, System.EventArgs e)
        {
            // Returns to the URL from NavMenu.GetPrevMenuUrl without ending the response.
            Response.Redirect(NavMenu.GetPrevMenuUrl(), false);
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // The ServerValidate handlers have already run for this post. Any failure stops here,
            // before anything is saved.
            if (!Page.IsValid)
                return;
            string urlParams = "";
            save();
            object posSid = null;

            posSid = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
            if (posSid != null)
            {
                // For example, a position id of 42 gives "?positionSid=42&option=company". With no
                // id in the session, the redirect carries no query string.
                urlParams = string.Format("?positionSid={0}&option={1}", Convert.ToString(posSid), "company");
            }   
            Response.Redirect(this.ResolveUrl("~/UI/Company/NewJob/SummarizeShortJobSpec.aspx" + urlParams), false);
        }
    }
}
