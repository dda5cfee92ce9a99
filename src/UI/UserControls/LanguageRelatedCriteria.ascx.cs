/*
 * Edits up to three language rows for one candidate, company and job position, plus a yes/no
 * direct-supervisor answer. Each row is a language drop-down and two level selects, one for
 * writing reports and one for making presentations. BindLanguageRelatedCriteria fills every row
 * from the same lookup lists, then places the saved rows by their stored list position.
 * UpdateLanguageRelatedCriteria walks the rows by index 0 to 2 and saves or clears each one
 * through GeneralDBUtil.LanguageRelatedCriteria, so the row index links reading and writing. Both
 * methods hand errors to ErrorHandler.HandleError instead of rethrowing them.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.DBUtils;
using Priremex.BrilaBex.DataAccess.MainDAL;

using Brilabex.Admin.Biz.Entity.Common;

namespace UI.UserControls
{
	/// <summary>
	///		Summary description for LanguageRelatedCriteria.
	/// </summary>
	public class LanguageRelatedCriteria : System.Web.UI.UserControl
	{
		#region webcontrols

		/// <summary>
		/// The trailing digit is the row index. Both public methods gather these controls into
		/// arrays in the order 0, 1, 2, and that is the index saved for each row.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList lang0;
		protected System.Web.UI.WebControls.DropDownList lang1;
		protected System.Web.UI.WebControls.DropDownList lang2;
		protected System.Web.UI.HtmlControls.HtmlSelect write0;
		protected System.Web.UI.HtmlControls.HtmlSelect write1;
		protected System.Web.UI.HtmlControls.HtmlSelect write2;
		protected System.Web.UI.HtmlControls.HtmlSelect make0;
		protected System.Web.UI.HtmlControls.HtmlSelect make1;
		protected System.Web.UI.HtmlControls.HtmlSelect make2;

		/// <summary>
		/// Properties of 2 RadioButtons are RbDirectYes, RbDirectNo --> accessed in the code hardcoded
		/// </summary>
		protected System.Web.UI.WebControls.RadioButton rbDirectYes;
		protected System.Web.UI.WebControls.RadioButton rbDirectNo;

		#endregion webcontrols
		protected System.Web.UI.WebControls.CustomValidator cvSame;
		protected System.Web.UI.WebControls.CustomValidator cvLessOne;
        private int[] arrLanguageDialectSid = new int[3];

        #region public enum

        public enum DisplayModeType { PARTIAL = 0, FULL };

		#endregion public enum

		#region protected Members

		/// <summary>
		/// Starts at FULL unless a caller sets DisplayMode.
		/// </summary>
		protected DisplayModeType displayModeType = DisplayModeType.FULL;

		#endregion protected Members
	
		#region page events
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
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
		#endregion page events

		#region Candidate actions
		public void BindLanguageRelatedCriteria(int candidateSid, int companySid, 
			int jobPositionSid, string lingo)
		{
			try
			{
			// The master language list is fetched with the global resource value Lingo, not with
			// the lingo argument. The argument is used only for the saved-criteria lookup further
			// down.
			ArrayList arrList = GeneralDBUtil.RetrieveLanguageDialectMaster(GetGlobalResourceObject("Resources","Lingo").ToString());
			if(null != arrList)
			{
				if(arrList.Count > 0)
				{
					DropDownList[] langDDLArray = {this.lang0,this.lang1,this.lang2};
					HtmlSelect[] writeDDLArray = {this.write0,this.write1,this.write2};
					HtmlSelect[] makeDDLArray = {this.make0,this.make1,this.make2};

					CandidateDAL appDal = new CandidateDAL();
					//Call the 2 DAL methods and bind to the respective Dropdownlists
					DataSet dsWriteReport = appDal.GetApplicantWriteReport_All();
					DataSet dsMakePresentation = appDal.GetApplicantMakePresentation_All();

					for(int j=0;j<langDDLArray.Length;j++)
					{

						langDDLArray[j].DataSource = arrList;
						langDDLArray[j].DataTextField = "description";
						langDDLArray[j].DataValueField = "languageDialectSid";
						langDDLArray[j].DataBind();
						//write
						writeDDLArray[j].DataSource = dsWriteReport.Tables[0].DefaultView;
						writeDDLArray[j].DataValueField = "Sid";
						writeDDLArray[j].DataTextField = "writeReport";
						writeDDLArray[j].DataBind();
						//make
						makeDDLArray[j].DataSource = dsMakePresentation.Tables[0].DefaultView;
						makeDDLArray[j].DataValueField = "Sid";
						makeDDLArray[j].DataTextField = "makePresentation";
						makeDDLArray[j].DataBind();
					}

					// This is the read call, with true,false,false as its three flags. The save
					// calls below pass false,true,false and the clearing call passes
					// false,false,true.
					ArrayList arrLang = GeneralDBUtil.LanguageRelatedCriteria(0,candidateSid,companySid,
						jobPositionSid,0,0,0,true,false,false,0,lingo);

					if(null!=arrLang)
					{
						int langIndex = 0;
						foreach(LanguageRelatedCriteriaEntity lEntity in arrLang)
						{
							// An entry with DirectSupervisorSid 0 is a language row, and
							// PlaceInList picks its row; that value must be 0, 1 or 2, or the
							// array access throws into the catch below. Any other entry carries
							// the supervisor answer, where 1 ticks Yes and every other value ticks
							// No.
							if(lEntity.DirectSupervisorSid==0)
							{
							langIndex = lEntity.PlaceInList;
							langDDLArray[langIndex].SelectedValue = lEntity.LanguageSid.ToString();
							writeDDLArray[langIndex].Value = lEntity.WriteReportSid.ToString();
							makeDDLArray[langIndex].Value = lEntity.MakePresentationSid.ToString();

							}
							else
							{
								if(lEntity.DirectSupervisorSid==1)
								{this.rbDirectYes.Checked=true;}
								else
								{this.rbDirectNo.Checked=true;}
							}
						}

						// Rows still on their first item after loading are switched to English.
						// The search compares upper-cased text; if nothing matches, indexPresent
						// stays 0 and nothing changes. Example: with English at item 5, a row with
						// no saved data ends at item 5.
						int indexPresent = 0;
						for(int m=0;m<=lang0.Items.Count-1;m++)
						{
							if(lang0.Items[m].Text.ToUpper() == "English".ToUpper())
							{
								indexPresent = m;
								break;
							}
						}

						for(int k=0;k<=langDDLArray.Length-1;k++)
						{

							if(langDDLArray[k].SelectedIndex==0)
								langDDLArray[k].SelectedIndex = indexPresent; 
						}

					}

				}
			}
			}
			catch(Exception e)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(e);
			}

		}
		public void UpdateLanguageRelatedCriteria(int candidateSid, int companySid, 
			int jobPositionSid, string lingo)
		{
			int languageSid = 0;
			DropDownList[] langDDLArray = {this.lang0,this.lang1,this.lang2};
			HtmlSelect[] writeDDLArray = {this.write0,this.write1,this.write2};
			HtmlSelect[] makeDDLArray = {this.make0,this.make1,this.make2};
				
			try
			{
				for(int j=0;j<langDDLArray.Length;j++)
				{
					languageSid = Convert.ToInt32(langDDLArray[j].SelectedValue);
					//for Insert only one of W or M should be there to avoid duplication this is the main reason for this seemingly big code
					int writeReport = Convert.ToInt32(writeDDLArray[j].Value);
					int makePresent = Convert.ToInt32(makeDDLArray[j].Value);

					// A row counts as empty when its language is 0 or both level selects are 0. It
					// is then cleared by its index and both selects go back to their first item. A
					// row with only one level filled is still saved.
					if(languageSid==0 || (writeReport==0 && makePresent==0))
					{
						//Same as delete
						GeneralDBUtil.LanguageRelatedCriteria(j, candidateSid,companySid,jobPositionSid,
							0,0,0,false,false,true,0,lingo);
						writeDDLArray[j].SelectedIndex = 0;
						makeDDLArray[j].SelectedIndex = 0;
					}
					else
					{
						//Update and Insert
						GeneralDBUtil.LanguageRelatedCriteria(j, candidateSid,companySid,jobPositionSid,
							writeReport,
							makePresent,0,false,true,false,
							languageSid,lingo);
					}
				}

				// The supervisor answer is stored as 1 for Yes and 2 for No; the read side maps 1
				// back to Yes and 2 to No. If both boxes are ticked, No wins. With neither ticked,
				// nothing is saved.
				int directSup = 0;
				if(rbDirectYes.Checked)
					directSup = 1;
				if(rbDirectNo.Checked)
					directSup = 2;

				if(directSup>0)
				{
					GeneralDBUtil.LanguageRelatedCriteria(0, candidateSid,companySid,jobPositionSid,
						0,0,directSup,false,true,false,0,lingo);
				}

			}
			catch(Exception e)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(e);
			}

		}
		#endregion Candidate actions

		#region public properties
		public DisplayModeType DisplayMode
		{
			get { return this.displayModeType; }
			set { displayModeType = value; }
		}
		#endregion public properties

		#region custom validation
		protected void cvLessOne_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// Invalid when the first row's language or either level select is on its first item or
			// has nothing selected. Otherwise args.IsValid keeps its incoming value.
			if(this.lang0.SelectedIndex <= 0 || this.write0.SelectedIndex <= 0 || this.make0.SelectedIndex <= 0 )
			{
				args.IsValid = false;
			}
		}
		#endregion custom validation
	}
}
