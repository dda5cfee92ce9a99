/*
 * Job-posting page where the company ranks personality strengths for a position. Each request
 * requires POSITION_SID in session and otherwise redirects. It rebinds three strength lists from
 * the database by sub-category. On first load it binds the strengths already saved for the
 * position and removes them from the three lists, recording their origin in selectedList. Client
 * script on Back and Next copies the selected list into hdRank. Next hands that string to
 * InsertPositionCharacter, keeps the result in session and moves to the next menu URL; Back moves
 * to the previous one without saving.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using System.Resources;
using BrilaBex.BusinessRules;
using ComponentArt.Web.UI;
using System.Data.SqlClient;
using Brilabex.Admin.Framework;

namespace BrilaBex.UI.Company
{
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Framework;

	/// <summary>
	/// Summary description for PersonalCharacters.
	/// </summary>
	public class PersonalCharacters : BaseCompany, BrilaBex.Interfaces.ICompany
	{
		/// <summary>
		/// Resolved to an absolute URL on first load and passed to createPopUp for the startup
		/// script.
		/// </summary>
		private const string COMMON_FREE_FORM = "~/UI/Common/PopupCommonFreeForm.aspx?";

		protected Button btnAddCharacter;
		protected Button btnRemoveCharacter;
		protected ListBox lstSelectedCharacters;
		protected TextBox txtOther;
		protected Button btnAddOther;
		protected Button btnBack;
		protected Label lblCurrentPosition;

		#region controls in template
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		#endregion

		protected scirecdotnet.Web.ListBoxes.WebListBox_PersonalityStrengthsMaster WebListBox_PersonalityStrengthsMaster1;
		/// <summary>
		/// Filled in the browser by buildHiddenString from lstSelectedCharacters on Back or Next;
		/// BuildEntityFromGUI passes its raw value to InsertPositionCharacter.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdRank;
		protected System.Web.UI.WebControls.ListBox lstPersonalityStrengths;
		protected System.Web.UI.WebControls.ListBox lstPersonalityStrengths2;
		protected System.Web.UI.WebControls.ListBox lstPersonalityStrengths3;
		protected System.Web.UI.WebControls.Image imgQuestion;
		
		private string jobRespCurrentIndex=string.Empty;
		protected LinkButton btnNext;
		
		protected System.Web.UI.HtmlControls.HtmlImage Img1;
		protected System.Web.UI.HtmlControls.HtmlImage Img2;
		/// <summary>
		/// Set by RemoveSelectedItems to one "list:value" entry per selected strength, joined by
		/// '*', for example "2:14*0:0".
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden selectedList;

		private void Page_Load(object sender, System.EventArgs e)
		{	
			#region "template"
			Page.ClientScript.RegisterHiddenField(postEventSourceID,"btnNext");
			#endregion

			Object oPositionSid = null;
			oPositionSid = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID",Session);
			// Checked on postbacks too, so any request without a position sid is redirected.
			if (null == oPositionSid)
			{
				Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx", false);
				return;
			}
			else
			{
				BrilaBex.BusinessRules.ToolsClass.SetUpKeyDownFunction(txtOther, "btnAddOther");
				// The position name must be in session; if it is missing, ToString throws outside
				// any try block.
				lblCurrentPosition.Text = Session["CURRENT_JOB_POSITION_NAME"].ToString();
				// Runs on every request, so on postback the three lists are rebuilt with all
				// strengths; the removal of saved ones happens only on first load.
				PopulateStrengthsList();
			
				ShowHelp("COMPANY_PERSONAL_CHARACTERS", this);

				jobRespCurrentIndex = Request.QueryString.Get("currentIndex");

				if (null == jobRespCurrentIndex || jobRespCurrentIndex.Length <= 0)
				{
					jobRespCurrentIndex = "0";
				}
			
				if (Page.IsPostBack == false)
				{

					ValidateCompanyPosition();
					btnBack.Attributes.Add("onclick", "javascript:buildHiddenString(document.getElementById('lstSelectedCharacters'),hdRank);");
					btnNext.Attributes.Add("onclick", "javascript:buildHiddenString(document.getElementById('lstSelectedCharacters'),hdRank);");

					try
					{
						if (!IsPostBack)
						{
							// Must precede RemoveSelectedItems, which matches the source lists
							// against the texts bound into lstSelectedCharacters.
							PopulateCharacterRankList();
							RemoveSelectedItems(lstSelectedCharacters,lstPersonalityStrengths,lstPersonalityStrengths2,lstPersonalityStrengths3);

							String strUrl = ResolveUrl(COMMON_FREE_FORM);   
							String popupScript = BrilaBex.CommonClasses.GeneralUtil.createPopUp(strUrl);   
                                
							// ClientScriptManager ignores a second registration with the same type
							// and key "StartUp".
							Page.ClientScript.RegisterStartupScript(this.GetType(), "StartUp", popupScript, false); 
						}
					}
					catch(Exception E)
					{
						BrilaBex.CommonClasses.ErrorHandler.HandleError(E);
					}
				}
			}
		}
		#region web control events
		#endregion
		#region private methods

		/// <summary>
		/// For each selected item, scans each source list from the end, so RemoveAt does not shift
		/// unvisited items, and compares trimmed texts. A match stores "n:value", with n being 1, 2
		/// or 3 for the list, and removes the item. A later list overwrites an earlier match. Items
		/// found nowhere keep "0:0". Example: selected "Calm" found in list 2 with value 14, and
		/// "Bold" found nowhere, gives "2:14*0:0". No selected items gives "" because the trailing
		/// '*' is trimmed only when the string is non-empty.
		/// </summary>
		private void RemoveSelectedItems(ListBox lstSelected, ListBox lst, ListBox lst2, ListBox lst3)
		{
			string[] selectedArr = new string[lstSelected.Items.Count];
			int i=0;

			for(i=0;i<selectedArr.Length;i++)
				selectedArr[i]="0:0";

			for(int j=0;j<lstSelected.Items.Count;j++)
			{
				for(i=lst.Items.Count-1;i>=0;i--)
				{
					if(lst.Items[i].Text.Trim() == lstSelected.Items[j].Text.Trim())
					{
						selectedArr[j] = "1:" + lst.Items[i].Value;
						lst.Items.RemoveAt(i);
					}
				}
			}
			for(int j=0;j<lstSelected.Items.Count;j++)
			{
				for(i=lst2.Items.Count-1;i>=0;i--)
				{
					if(lst2.Items[i].Text.Trim() == lstSelected.Items[j].Text.Trim())
					{
						selectedArr[j] = "2:" + lst2.Items[i].Value;
						lst2.Items.RemoveAt(i);
					}
				}
			}
			for(int j=0;j<lstSelected.Items.Count;j++)
			{
				for(i=lst3.Items.Count-1;i>=0;i--)
				{
					if(lst3.Items[i].Text.Trim() == lstSelected.Items[j].Text.Trim())
					{
						selectedArr[j] = "3:" + lst3.Items[i].Value;
						lst3.Items.RemoveAt(i);
					}
				}
			}

			string sSelected="";
			for(i=0;i<selectedArr.Length;i++)
				sSelected = sSelected + selectedArr[i] + "*";

			if(sSelected.Length > 0)
				sSelected = sSelected.Substring(0,sSelected.Length-1);
		
			selectedList.Value = sSelected;
		}

		#endregion

		#region "ICompany Members"

		/// <summary>
		/// Ignores its argument and rebinds the saved strengths for the session position.
		/// </summary>
		public void BuildGUIFromEntity(BaseBusinessObject objBusinessObject)
		{
			try
			{
				PopulateCharacterRankList();
			}
			catch(Exception E)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(E);
			}
		}
		/// <summary>
		/// Convert.ToInt32 turns a missing session sid into 0. The method asks whether a search
		/// rating exists for the position, which also fills ratingCount through ref. It then passes
		/// the raw hdRank string, that flag and that count to InsertPositionCharacter, and stores
		/// the returned list in session. Failures are handled here, so the caller still redirects.
		/// </summary>
		public void BuildEntityFromGUI(String lingo)
		{
			try
			{
				ArrayList alCharacter = null;
				int iPositionSid=Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem(Constants.CompanySessionConstants.POSITION_SID,Session));

				int ratingCount=0;
				bool bExists=CompanyDBUtil.PositionCharacterSearchRatingExists(iPositionSid, ref ratingCount);

				alCharacter = CompanyDBUtil.InsertPositionCharacter(hdRank.Value, iPositionSid, bExists, ratingCount, lingo);
				BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem(Constants.CompanySessionConstants.POSITION_CHARACTER,Session,alCharacter);
			}
			catch(Exception E)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(E);
			}
		}

		/// <summary>
		/// Stores the given object in session under "POSITIONCHARACTER"; btnNext passes a newly
		/// constructed PositionCharacter.
		/// </summary>
		public void CreateEntity(PositionCharacter objPositionCharacter)
		{
			try
			{
				if (objPositionCharacter == null)
					return;

				BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITIONCHARACTER",Session,objPositionCharacter);
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// Any object that is not a Candidate fails the cast, and the catch handles it. A missing
		/// CANDIDATE_SID converts to 0.
		/// </summary>
		public void UpdateEntity(BaseBusinessObject objBusinessObject)
		{
			try
			{
				if (objBusinessObject == null)
					return;

				Candidate objCandidate = (Candidate) objBusinessObject;
				objCandidate.Sid = Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("CANDIDATE_SID",Session));
			}
			catch(Exception iBrilaBexEx)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(iBrilaBexEx);
			}	
		}

		public void DeleteEntity(int iPrimaryKey)
		{
			try
			{
				
			}
			catch(Exception iBrilaBexEx)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(iBrilaBexEx);
			}	
		}

		/// <summary>
		/// Returns null when the lookup throws, since the error is handled here.
		/// </summary>
		public ArrayList RetriveEntityByPositionId(int iPositionSid, string lingo)
		{
			ArrayList alCharacter = null;
			try
			{
				alCharacter = CompanyDBUtil.RetrievePositionCharacter(iPositionSid, lingo);
			}
			catch(Exception E)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(E);
			}
			return alCharacter;
		}

		public BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey)
		{
			return null;
		}
		#endregion

		#region Building GUI elements
		private void BuildHiddenString()
		{
			try
			{
				if (lstSelectedCharacters.Items.Count-1 > 0)
				{
					for (int i=0;i < lstSelectedCharacters.Items.Count-1;i++ )
					{						
						hdRank.Value = hdRank.Value +	lstSelectedCharacters.Items[i].Value + "#"	 
							+ lstSelectedCharacters.Items[i].Text + "***";
					}
				}
			}
			catch(Exception E)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(E);
			}
		}

		/// <summary>
		/// Builds three views over the first table, filtered by subCatagorySid 1, 2 and 3 and
		/// sorted by StrengthDesc. Items display StrengthDescZh_Cn when the Lingo resource is
		/// "zh-cn" in any case, but the sort stays on StrengthDesc. Item values are Sid. A null
		/// dataset leaves the lists as they were.
		/// </summary>
		private void PopulateStrengthsList()
		{
			try
			{
				DataSet dsStrengths = CandidateDBUtil.ListPersonalityStrengths();
				if (null!= dsStrengths)
				{
   
					DataView dv = new DataView(dsStrengths.Tables[0]);   
					dv.RowFilter = "subCatagorySid='1'";  
					dv.Sort="StrengthDesc";
  
					DataView dv2 = new DataView(dsStrengths.Tables[0]);  
					dv2.RowFilter = "subCatagorySid='2'";  
					dv2.Sort="StrengthDesc";

					DataView dv3 = new DataView(dsStrengths.Tables[0]);  
					dv3.RowFilter = "subCatagorySid='3'";  
					dv3.Sort="StrengthDesc";

					String sText="StrengthDesc"; 

					if (this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == "zh-cn") 
						sText="StrengthDescZh_Cn"; 
	
					lstPersonalityStrengths.DataSource = dv;
					lstPersonalityStrengths.DataValueField = "Sid";
					lstPersonalityStrengths.DataTextField = sText;
					lstPersonalityStrengths.DataBind();

					lstPersonalityStrengths2.DataSource = dv2;
					lstPersonalityStrengths2.DataValueField = "Sid";
					lstPersonalityStrengths2.DataTextField = sText;
					lstPersonalityStrengths2.DataBind();

					lstPersonalityStrengths3.DataSource = dv3;
					lstPersonalityStrengths3.DataValueField = "Sid";
					lstPersonalityStrengths3.DataTextField = sText;
					lstPersonalityStrengths3.DataBind();
				}
				
			}			
			catch(Exception E)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(E);
			}
		}
		#endregion
		#region Retrieving from DB method

		/// <summary>
		/// Binds strengthSid and strength from each returned item; a null list binds an empty
		/// listbox.
		/// </summary>
		private void PopulateCharacterRankList()
		{
			try
			{
				ArrayList alCharacter = null;
				int iPositionSid=Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID",Session));
			
				alCharacter = CompanyDBUtil.RetrievePositionCharacter(iPositionSid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());

				lstSelectedCharacters.DataSource = alCharacter;
				lstSelectedCharacters.DataValueField = "strengthSid";
				lstSelectedCharacters.DataTextField = "strength";
				lstSelectedCharacters.DataBind();
			}
			catch(Exception E)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(E);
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
		/// Order matters: BuildEntityFromGUI writes to the database and to session before
		/// CreateEntity. Because BuildEntityFromGUI handles its own errors, the redirect happens
		/// even when that save fails.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			try
			{
                if (Page.IsValid) 
				{
					PositionCharacter objPositionCharacter = new PositionCharacter();
					BuildEntityFromGUI(lingo);
					CreateEntity(objPositionCharacter);
                    Response.Redirect(BrilaBex.UI.Templates.NavMenu.GetNextMenuUrl(),false);
                    return;   
                }  
			}
			catch(Exception iBrilaBexEx)
			{            
				BrilaBex.CommonClasses.ErrorHandler.HandleError(iBrilaBexEx);
			}	
		}
		/// <summary>
		/// Navigates back without saving, so changes held in hdRank are dropped.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (Page.IsValid) 
				{
                    Response.Redirect(BrilaBex.UI.Templates.NavMenu.GetPrevMenuUrl(),false);
                    return;   
				}
			}
			catch(Exception iBrilaBexEx)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(iBrilaBexEx);
			}
		}
	}
}
