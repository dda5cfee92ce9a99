/*
 * Shows a read-only summary of one job position, chosen by the positionSid query value, and lets
 * the user tick which of its attributes count as matching criteria. Ticked criteria are stored as
 * a position filter record. On the first request the whole position is loaded into the session
 * through RetrieveCompanyInfo. Labels and repeaters are filled from the session items, and any
 * stored filter record is read back to pre-tick the checkboxes and the language choices. On
 * postback the position, company and compensation items are reloaded into this control's fields,
 * because save copies company values from them into the filter. Saving turns checkbox states and
 * the sids held in each repeater row's "Value" attribute into a PositionFilters entity and a list
 * of qualification filters, inserts or updates them through CompanyDBUtil, and then writes the
 * three language values posted in a hidden field.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using com.brilabex.template;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;

namespace UI.UserControls
{
	/// <summary>
	///		Summary description for KeyCriteria.
	/// </summary>
	public class KeyCriteria : System.Web.UI.UserControl
	{
		/// <summary>
		/// Loads the entire position into the session on each request; the Bind methods then read
		/// its parts back through the session helper by key.
		/// </summary>
		protected BrilaBex.CommonClasses.RetrieveCompanyInfo companyInfoObj=null;
		/// <summary>
		/// Position read from the session item "POSITION"; set by BindPositionObject and passed to
		/// BuildReportingStructure.
		/// </summary>
		private Brilabex.Admin.Biz.Entity.Position objPosition = null;
		/// <summary>
		/// Company profile from "POSITION_COMPANY". BuildEntityFromGUI copies its codes into the
		/// filter, so Page_Load must set it on postback before save runs.
		/// </summary>
		private Brilabex.Admin.Biz.Entity.PositionCompany objPositionCompany=null;
		/// <summary>
		/// First compensation entry, set by BindCompensation; BuildEntityFromGUI takes the salary
		/// filter value from its usEquivalent.
		/// </summary>
		private Brilabex.Admin.Biz.Entity.PositionBenefits objPositionBenefits=null;
        /// <summary>
        /// Filter record found on first load; BindLanguage uses its Sid to read the stored language
        /// values. It stays null when no record was found.
        /// </summary>
        private Brilabex.Admin.Biz.Entity.PositionFilters objPositionFiltersRetrieve = null;
		/// <summary>
		/// List returned by RetriveEntityByPositionId on first load; only its first element is
		/// used.
		/// </summary>
		private System.Collections.ArrayList arrList=null;
		/// <summary>
		/// Province and industry lists taken from the company item; they become the data sources of
		/// the geographical and industry repeaters.
		/// </summary>
		private System.Collections.ArrayList arrGeographicalMarket=null;
		private System.Collections.ArrayList arrIndustryList=null;
		/// <summary>
		/// Position id from the query string; stays -1 when the value is empty or not a number (see
		/// GetPositionSidFromQueryString).
		/// </summary>
		private int jobPositionSid=-1;
        /// <summary>
        /// Filled by BindLanguage with the language list for this company and position.
        /// </summary>
        public System.Collections.ArrayList language = null;
        /// <summary>
        /// Three entries: index 0 english, 1 french, 2 chinese. After BindLanguage each holds the
        /// text "checked" or an empty string.
        /// </summary>
        public string[] checkedList = new string[3];

		public const int ZERO=0;
		protected string strChek;
		protected System.Web.UI.WebControls.Label lblCheck;
		protected System.Web.UI.WebControls.Label lblPositiontitle;
		protected System.Web.UI.WebControls.Label lblHiringComopanySize;
		protected System.Web.UI.WebControls.Label lblHiringDeptSize;
		protected System.Web.UI.WebControls.Label lblOrganizationEnvironment;
		protected System.Web.UI.WebControls.Label lblOrganizationSize;
		protected System.Web.UI.WebControls.Label lblOrganizationStyle;
		protected System.Web.UI.WebControls.Label lblOperationsCoverage;
		protected System.Web.UI.WebControls.Repeater rptIndustry;
		protected System.Web.UI.WebControls.Label lblIndustryType;
		protected System.Web.UI.WebControls.Label lblMarketSector;
		protected System.Web.UI.WebControls.Label lblDirectSupervisor;
		protected System.Web.UI.WebControls.Label lblNumberOfTotaReports;
		protected System.Web.UI.WebControls.Repeater rptGoalsResponsiblity;
		protected System.Web.UI.WebControls.Repeater rptQualificationPerChara;
		protected System.Web.UI.WebControls.Label lblProgressionProspect;
		protected System.Web.UI.WebControls.Label lblAnnualBaseSalary;
		protected System.Web.UI.WebControls.Label lblFixedBonus;
		protected System.Web.UI.WebControls.Label lblHousingAllowance;
		protected System.Web.UI.WebControls.Label lblStockOptionsPlan;
		protected System.Web.UI.WebControls.Repeater rptQualificationFormal;
		protected System.Web.UI.WebControls.Repeater rptQuaPerChara;
		protected com.brilabex.template.MasterPage MPContainer;
		protected System.Web.UI.HtmlControls.HtmlTableCell tdSuperVisor;
		protected System.Web.UI.HtmlControls.HtmlTableCell tdDirectFirstLineReport;
		protected System.Web.UI.HtmlControls.HtmlTableCell tdDirectFirstLine;
		protected System.Web.UI.WebControls.CheckBox chkGeo;
		protected System.Web.UI.WebControls.CheckBox chkHiringComopanySize;
		protected System.Web.UI.WebControls.CheckBox chkHiringDeptSize;
		protected System.Web.UI.WebControls.CheckBox chkOrganizationEnvironment;
		protected System.Web.UI.WebControls.CheckBox chkOrganizationStage;
		protected System.Web.UI.WebControls.CheckBox chkOrganizationStyle;
		protected System.Web.UI.WebControls.CheckBox chkOperationCoverage;
		protected System.Web.UI.WebControls.CheckBox chkIindustryType;
		protected System.Web.UI.WebControls.CheckBox chkMarketSector;
		protected System.Web.UI.WebControls.CheckBox chkAnnualBaseSalary;
		protected System.Web.UI.HtmlControls.HtmlTableCell tdGeo;
		protected System.Web.UI.HtmlControls.HtmlTableCell tdGeo1;
		protected System.Web.UI.WebControls.CheckBox chkDegreeName;
		protected System.Web.UI.WebControls.CheckBox chkCertificationName;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected System.Web.UI.WebControls.CheckBox chkGeog;
		protected System.Web.UI.WebControls.Repeater rptGeographicalCoverage;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.CheckBox chkIndustry;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.CheckBox Checkbox1;
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox checkboxLanguage0;
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox checkboxLanguage1;
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox checkboxLanguage2;
        /// <summary>
        /// Hidden field whose posted value lists the language values separated by '@';
        /// UpdatePositionFilterLanguage parses it.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden languageIds;

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the ItemDataBound and Load handlers are
		/// attached before any data binding or Load event happens.
		/// </summary>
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
			this.rptGeographicalCoverage.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.rptGeographicalCoverage_ItemDataBound_1);
			this.rptIndustry.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.rptIndustry_ItemDataBound);
			this.rptQualificationFormal.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.rptQualificationFormal_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region Page_Load
		/// <summary>
		/// Every request first resolves the position id and the resource "Lingo", since both
		/// branches pass them to data loads. The first request builds the display and pre-ticks
		/// saved filters. A postback only reloads the objects that save needs and leaves the
		/// checkboxes as posted.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			jobPositionSid=GetPositionSidFromQueryString();
            string defaultLingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();

			if(!IsPostBack)
			{
				try
				{
					// Must run before the filter record is applied, because the repeaters have to
					// be bound before their rows can be ticked by index.
					RequiredMethodsToBuildGUI();
                    // Null means no list came back. A non-null but empty list makes arrList[0]
                    // throw, which the catch below passes to the error handler, skipping the
                    // remaining steps, BindLanguage included.
                    arrList = RetriveEntityByPositionId(jobPositionSid, defaultLingo);

					if(null!=arrList)
					{
                        objPositionFiltersRetrieve = (Brilabex.Admin.Biz.Entity.PositionFilters)arrList[0];
                        BuildGUIFromEntity(objPositionFiltersRetrieve);
						RetrievePositionQualificationFilters(objPositionFiltersRetrieve);
					}
                    // Runs whether or not a filter record exists; with none, all three language
                    // entries stay empty.
                    BindLanguage();
				}
				catch(Exception ex)
				{
					// Any failure stops first-load setup at that step; the page still renders with
					// whatever was bound before it.
					BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
				}
			}
			else
			{
				// Reloads the position into the session for this request. The repeaters are not
				// rebound here, so their rows, ticks and Value attributes come from the state
				// ASP.NET restores for the posted page.
				companyInfoObj=new BrilaBex.CommonClasses.RetrieveCompanyInfo(Session);
				companyInfoObj.RetrieveEntirePosition(jobPositionSid, defaultLingo);
				// Sets objPosition again and redraws the title and reporting labels.
				BindPositionObject();
				// Needed by BuildEntityFromGUI, which leaves a ticked company criterion untouched
				// when this is null.
				objPositionCompany=(Brilabex.Admin.Biz.Entity.PositionCompany)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_COMPANY", Session);
				// Also sets objPositionBenefits, which the salary criterion reads when saving.
				BindCompensation();
			}
		}
		#endregion

		//This method is to read positionSid from queryString
		#region GetPositionSidFromQueryString
		private int GetPositionSidFromQueryString()
		{
			int sid=-1;
			string pos=string.Empty;
			try
			{
				// Get returns null when positionSid is absent. Null passes the check below, and
				// Convert.ToInt32 turns a null string into 0, so a missing key yields 0 while an
				// empty value keeps -1.
				pos=Request.QueryString.Get("positionSid");
				
				if(string.Empty!=pos)
				{
					// A non-numeric value such as "abc" throws FormatException, which is handled
					// below, leaving sid at -1.
					sid=System.Convert.ToInt32(pos);
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
			return sid;
		}
		#endregion

        #region Required methods to build GUI
        /// <summary>
        /// Order matters. RetrieveEntirePosition fills the session items that every Bind call below
        /// reads. BindOrganizationDetails and BindFormalQualification bind the repeaters that
        /// BuildGUIFromEntity and RetrievePositionQualificationFilters later tick by row index.
        /// </summary>
        private void RequiredMethodsToBuildGUI()
		{
			/*This method will retrieve all the entire 
			Position,Company,Compensation,Company Plan,Doccuement,Goal&Responsibility,Qualification&Competence 
			object which has been created in current company availability*/
			companyInfoObj=new BrilaBex.CommonClasses.RetrieveCompanyInfo(Session);
			companyInfoObj.RetrieveEntirePosition(jobPositionSid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());

			//Based on the entire Company related details, assigning them into corresponding GUI 
			BindPositionObject();
			BindOrganizationDetails();
			BindCompensation();

			// Bind the Goal and Responsibilities from company objects
			BindGoalsAndResponsibility();

			//Bind the Personal character list from company objects
			BindPersonalCharacter();

			//Bind the Formal Qualification from company objects
			BindFormalQualification();
		}
		#endregion

        #region private void  RetrievePositionQualificationFilters (Brilabex.Admin.Biz.Entity.PositionFilters  objPositionFilters)
        /// <summary>
        /// Reads the stored qualification filters for the filter record's Sid and applies them only
        /// when at least one exists; otherwise the degree and certification boxes keep their
        /// default state.
        /// </summary>
        private void  RetrievePositionQualificationFilters (Brilabex.Admin.Biz.Entity.PositionFilters  objPositionFilters)
		{
            System.Collections.ArrayList arrPQ = null;
			arrPQ = BrilaBex.DBUtils.CompanyDBUtil.RetrievePositionQualificationFilters(objPositionFilters.Sid);
			if(null != arrPQ)
			{
				if(arrPQ.Count>0)
				{
					BindSelectQualificationCheckBox(arrPQ);
				}
			}
		}
		#endregion

		#region BindSelectQualificationCheckBox(System.Collections.ArrayList arrQualifi)
        /// <summary>
        /// Applies saved qualification filter i to repeater row i; the inner loop runs exactly
        /// once, with m equal to i. The pairing relies on the rows being bound in the same order as
        /// when QualificationRetrieveSelectCheck built the list on save, one entry per row. More
        /// filters than rows makes Items[m] throw, and the exception reaches the error handler in
        /// Page_Load.
        /// </summary>
        private void BindSelectQualificationCheckBox(System.Collections.ArrayList arrPositionQualificationFilters)
		{
            Brilabex.Admin.Biz.Entity.PositionQualificationFilters objPosition = null;
            for (int i = 0; i <= arrPositionQualificationFilters.Count - 1; i++)
            {
                objPosition = (Brilabex.Admin.Biz.Entity.PositionQualificationFilters)arrPositionQualificationFilters[i];
                int countformal = rptQualificationFormal.Items.Count;
                for (int m = i; m <= i; m++)
                {
                    CheckBox chkDegree = (CheckBox)rptQualificationFormal.Items[m].FindControl("chkDegreeName");
                    // Both boxes are set explicitly in each pass, so an entry with a false flag
                    // clears a box even if it was ticked.
                    if (objPosition.IsDegree)
                    {
                        chkDegree.Checked = true;
                    }
                    else
                    {
                        chkDegree.Checked = false;
                    }
                    CheckBox chkCert = (CheckBox)rptQualificationFormal.Items[m].FindControl("chkCertificationName");
                    if (objPosition.IsProfCert)
                    {
                        chkCert.Checked = true;
                    }
                    else
                    {
                        chkCert.Checked = false;
                    }
                }
            }
		}
		#endregion

        #region BindSelectedGeographicalCheckBox(Brilabex.Admin.Biz.Entity.PositionFilters objPositionFilters)
        /// <summary>
        /// Only rows 0, 1 and 2 map to IsGeographicalCoverage1, 2 and 3; rows past the third are
        /// left as they are. BuildEntityFromGUI writes the same three slots by the same row
        /// positions, so ticks round-trip only while the province list keeps its order.
        /// </summary>
        private void BindSelectedGeographicalCheckBox(Brilabex.Admin.Biz.Entity.PositionFilters objPositionFilters)
		{
			int repGeoCov=rptGeographicalCoverage.Items.Count;
			for(int i=0;i<=repGeoCov-1;i++)
			{
				CheckBox chkgP=(CheckBox)rptGeographicalCoverage.Items[i].FindControl("chkGeog");
				if(i==0)
				{
					if(objPositionFilters.IsGeographicalCoverage1)
					{
						chkgP.Checked=true;
					}
					else
					{
						chkgP.Checked=false;
					}
				}
				if(i==1)
				{
					if(objPositionFilters.IsGeographicalCoverage2)
					{
						chkgP.Checked=true;
					}
					else
					{
						chkgP.Checked=false;
					}
				}
				if(i==2)
				{
					if(objPositionFilters.IsGeographicalCoverage3)
					{
						chkgP.Checked=true;
					}
					else
					{
						chkgP.Checked=false;
					}
				}
			}
		}
		#endregion

        #region BindSelectIndustryCheckBox(Brilabex.Admin.Biz.Entity.PositionFilters objPositionFilters)
        /// <summary>
        /// Same row-to-slot mapping as the geographical method: rows 0 to 2 take IsIndustry1 to 3,
        /// and later rows are left as they are. This must mirror the industry block in
        /// BuildEntityFromGUI.
        /// </summary>
        private void BindSelectIndustryCheckBox(Brilabex.Admin.Biz.Entity.PositionFilters objPositionFilters)
		{
			int repInd=rptIndustry.Items.Count;
			for(int i=0;i<=repInd-1;i++)
			{
				CheckBox chkInd=(CheckBox)rptIndustry.Items[i].FindControl("chkIndustry");
				if(i==0)
				{
					if(objPositionFilters.IsIndustry1)
					{
						chkInd.Checked=true;
					}
					else
					{
						chkInd.Checked=false;
					}
				}
				if(i==1)
				{
					if(objPositionFilters.IsIndustry2)
					{
						chkInd.Checked=true;
					}
					else
					{
						chkInd.Checked=false;
					}
				}
				if(i==2)
				{
					if(objPositionFilters.IsIndustry3)
					{
						chkInd.Checked=true;
					}
					else
					{
						chkInd.Checked=false;
					}
				}
			}
		}
		#endregion

        #region  BindPositionObject
        /// <summary>
        /// The title falls back from SummaryPositionTitle to positionName to empty. For example, an
        /// empty summary title with positionName "Analyst" shows "Analyst".
        /// </summary>
        private void BindPositionObject()
		{
			try
			{
				objPosition=(Brilabex.Admin.Biz.Entity.Position)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION", Session);
				if(null!=objPosition)
				{
					//Position Title
					if(string.Empty!=objPosition.SummaryPositionTitle)
					{
						lblPositiontitle.Text=objPosition.SummaryPositionTitle;
					}
					else if(objPosition.positionName.Length > 0)
					{
						lblPositiontitle.Text=objPosition.positionName;
					}
						else
					{
						lblPositiontitle.Text=string.Empty;
					}
				}
				else
				{
					lblPositiontitle.Text=string.Empty;
				}
					// Called even when objPosition is null; BuildReportingStructure then changes
					// nothing.
					BuildReportingStructure(objPosition);
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		#endregion

        #region BuildReportingStructure(Brilabex.Admin.Biz.Entity.Position objPosition)
        private void BuildReportingStructure(Brilabex.Admin.Biz.Entity.Position objPosition)
		{
			if(null !=objPosition)
			{
				if(string.Empty!=objPosition.DirectSupervisor)
				{
					//Direct Supervisor/Manager
					lblDirectSupervisor.Text=objPosition.DirectSupervisor;
				}
				else
				{
					lblDirectSupervisor.Text=string.Empty;
				}
				// -32768 is treated as no value and blanks the label; any other number, zero
				// included, is shown.
				if(-32768!=objPosition.NumTotalReports )
				{
					//Number of Total Reports
					lblNumberOfTotaReports.Text=objPosition.NumTotalReports.ToString();
				}
				else
				{
					lblNumberOfTotaReports.Text=string.Empty;
				}
				// Looks the cell up by id and stores it in the tdDirectFirstLine field, which the
				// appends below build on.
				tdDirectFirstLine = (HtmlTableCell)FindControl("tdDirectFirstLineReport");
				if(string.Empty!=objPosition.FirstLineReports1)
				{
					// The first report replaces the cell content, and each later non-empty report
					// is HTML-encoded and appended with a <BR>. For example, report 1 "Sales" and
					// report 3 "R&D" with report 2 empty give "Sales<BR>R&amp;D<BR>". When report
					// 1 is empty, the cell keeps its existing content and the others are appended
					// to it.
					tdDirectFirstLine.InnerHtml = Server.HtmlEncode(objPosition.FirstLineReports1)+"<BR>";				
				}
				if(string.Empty!=objPosition.FirstLineReports2)
				{
					tdDirectFirstLine.InnerHtml= tdDirectFirstLine.InnerHtml + Server.HtmlEncode(objPosition.FirstLineReports2)+"<BR>";
				}
				if(string.Empty!=objPosition.FirstLineReports3)
				{
					tdDirectFirstLine.InnerHtml= tdDirectFirstLine.InnerHtml + Server.HtmlEncode(objPosition.FirstLineReports3)+"<BR>";
				}
				if(string.Empty!=objPosition.FirstLineReports4)
				{
					tdDirectFirstLine.InnerHtml= tdDirectFirstLine.InnerHtml + Server.HtmlEncode(objPosition.FirstLineReports4)+"<BR>";
				}
				if(string.Empty!=objPosition.FirstLineReports5)
				{
					tdDirectFirstLine.InnerHtml= tdDirectFirstLine.InnerHtml + Server.HtmlEncode(objPosition.FirstLineReports5)+"<BR>";
				}
				if(string.Empty!=objPosition.FirstLineReports6)
				{
					tdDirectFirstLine.InnerHtml= tdDirectFirstLine.InnerHtml + Server.HtmlEncode(objPosition.FirstLineReports6)+"<BR>";
				}
				if(string.Empty!=objPosition.FirstLineReports7)
				{
					tdDirectFirstLine.InnerHtml= tdDirectFirstLine.InnerHtml + Server.HtmlEncode(objPosition.FirstLineReports7)+"<BR>";
				}
				if(string.Empty!=objPosition.FirstLineReports8)
				{
					tdDirectFirstLine.InnerHtml= tdDirectFirstLine.InnerHtml + Server.HtmlEncode(objPosition.FirstLineReports8)+"<BR>";
				}
				if(string.Empty!=objPosition.FirstLineReports9)
				{
					tdDirectFirstLine.InnerHtml= tdDirectFirstLine.InnerHtml + Server.HtmlEncode(objPosition.FirstLineReports9)+"<BR>";
				}
				if(string.Empty!=objPosition.FirstLineReports10)
				{
					tdDirectFirstLine.InnerHtml= tdDirectFirstLine.InnerHtml + Server.HtmlEncode(objPosition.FirstLineReports10)+"<BR>";
				}

				// Product progression prospects
				if(string.Empty!=objPosition.NextPositionName)
				{
					lblProgressionProspect.Text=objPosition.NextPositionName;
				}
				else
				{
					lblProgressionProspect.Text=string.Empty;
				}
			}
		}
		#endregion

        #region private void BindOrganizationDetails()
        /// <summary>
        /// Reads the company item and turns its numeric codes into display text; codes outside the
        /// listed cases show an empty label. The province and industry lists are bound only when
        /// they have at least one entry. An empty list leaves that repeater without rows, so save
        /// leaves those filter slots unchanged.
        /// </summary>
        private void BindOrganizationDetails()
		{
			objPositionCompany=(Brilabex.Admin.Biz.Entity.PositionCompany)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_COMPANY", Session);

			if(null != objPositionCompany)
			{
				arrGeographicalMarket=objPositionCompany.ProvinceList;
				arrIndustryList=objPositionCompany.IndustryList;
				//transferring the Organization Model details into corresponding labels 
				//Company Size
				lblHiringDeptSize.Text=System.Convert.ToString(objPositionCompany.NumOfEmployees);
				
				//Company Environment
				switch (objPositionCompany.Environment)
				{
					case 1:
						lblOrganizationEnvironment.Text="Complex";
						break;
					
					case 2:
						lblOrganizationEnvironment.Text="Simple";
						break;
					
					default:
						lblOrganizationEnvironment.Text=string.Empty;
						break;
				}

				//Company Size				
				switch (objPositionCompany.Stage)
				{
					case 1:
						lblOrganizationSize.Text="Startup";
						break;
					
					case 2:
						lblOrganizationSize.Text="Growth";
						break;
					
					case 3:
						lblOrganizationSize.Text="Ongoing";
						break;
					
					case 4:
						lblOrganizationSize.Text="Turnarround";
						break;
					
					default:
						lblOrganizationSize.Text=string.Empty;
						break;
				}					

				//Company style
				switch (objPositionCompany.Style)
				{
					case 1:
						lblOrganizationStyle.Text="Stable";
						break;
					
					case 2:
						lblOrganizationStyle.Text="Dynamic";
						break;
					
					default:
						lblOrganizationStyle.Text=string.Empty;
						break;
				}

				//Company Coverage
				switch (objPositionCompany.Coverage)
				{
					case 1:
						lblOperationsCoverage.Text="Multinational (More than one country)";
						break;
					
					case 2:
						lblOperationsCoverage.Text="National";
						break;
					
					case 3:
						lblOperationsCoverage.Text="Regional (Within one country)";
						break;
					
					default:
						lblOperationsCoverage.Text=string.Empty;
						break;
				}

				//Industry type
				switch (objPositionCompany.TypeOfIndustry)
				{
					case 1:
						lblIndustryType.Text="Product";
						break;
					
					case 2:
						lblIndustryType.Text="Service";
						break;
					
					case 3:
						lblIndustryType.Text="Product and Service";
						break;
					
					default:
						lblIndustryType.Text=string.Empty;
						break;
				}

				//Market sector
				switch (objPositionCompany.MarketSector)
				{
					case 1:
						lblMarketSector.Text="Government";
						break;
					
					case 2:
						lblMarketSector.Text="Industrial";
						break;
					
					case 3:
						lblMarketSector.Text="Consumer";
						break;
					
					default:
						lblMarketSector.Text=string.Empty;
						break;
				}
				if(null != arrGeographicalMarket)
				{
					if(arrGeographicalMarket.Count >0)
					{
						// Binding raises rptGeographicalCoverage_ItemDataBound_1 for each row,
						// which stores the row's coverage sid on its checkbox.
						rptGeographicalCoverage.DataSource=arrGeographicalMarket;
						rptGeographicalCoverage.DataBind();
					}
				}
				if(null!=arrIndustryList)
				{
					if(arrIndustryList.Count > 0)
					{
						// Binding raises rptIndustry_ItemDataBound for each row, which stores the
						// row's industry sid on its checkbox.
						rptIndustry.DataSource=arrIndustryList;
						rptIndustry.DataBind();
					}
				}
			}
		}
		#endregion
        
        #region private void BindCompensation()
        /// <summary>
        /// Shows only the first entry of the compensation list and keeps it in objPositionBenefits.
        /// A zero amount or empty stock plan text blanks its label. The salary label tests
        /// AnnualBaseSalary but prints usEquivalent after a "$"; for example, AnnualBaseSalary
        /// 50000 with usEquivalent equal to 37000 shows "$37000".
        /// </summary>
        private void BindCompensation()
		{
			try
			{
				System.Collections.ArrayList compensationList=null;
				compensationList=(System.Collections.ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_COMPENSATION", Session);
				if(null!=compensationList)
				{
					//Fetching the Compensation first model obj out of arraylist
					objPositionBenefits = (Brilabex.Admin.Biz.Entity.PositionBenefits)compensationList[0];
					
					if(0!=objPositionBenefits.AnnualBaseSalary)
					{
						lblAnnualBaseSalary.Text= "$"+objPositionBenefits.usEquivalent.ToString();
					}
					else
					{
						lblAnnualBaseSalary.Text=string.Empty;
					}
					if(0!=objPositionBenefits.FixedBonus)
					{
						lblFixedBonus.Text=objPositionBenefits.FixedBonus.ToString();
					}
					else
					{
						lblFixedBonus.Text=string.Empty;
					}
					if(0!=objPositionBenefits.HousingAllowance)
					{
						lblHousingAllowance.Text=objPositionBenefits.HousingAllowance.ToString();
					}
					else
					{
						lblHousingAllowance.Text=string.Empty;
					}
					if(string.Empty!=objPositionBenefits.OptionStockPlan)
					{
						lblStockOptionsPlan.Text=objPositionBenefits.OptionStockPlan;
					}
					else
					{
						lblStockOptionsPlan.Text=string.Empty;
					}
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		#endregion

        #region private void BindGoalsAndResponsibility()
        /// <summary>
        /// Binds the goals repeater from the session list only when it has entries; a missing or
        /// empty list leaves the repeater without a data source.
        /// </summary>
        private void BindGoalsAndResponsibility()
		{
			System.Collections.ArrayList arrlist=null;
			arrlist=(System.Collections.ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_OBJECTIVE_RESPONSIBILITY", Session);
			if(null!=arrlist)
			{
				if(arrlist.Count>0)
				{
					rptGoalsResponsiblity.DataSource=arrlist;
					rptGoalsResponsiblity.DataBind();
				}
			}
		}
		#endregion

        #region private void BindPersonalCharacter()
        /// <summary>
        /// Same pattern as the goals method, for the personal characteristics list under
        /// "POSITIONCHARACTER".
        /// </summary>
        private void BindPersonalCharacter()
		{
			System.Collections.ArrayList arrlist=null;
			arrlist=(System.Collections.ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITIONCHARACTER", Session);
			if(null!=arrlist)
			{
				if(arrlist.Count>0)
				{
					rptQuaPerChara.DataSource=arrlist;
					rptQuaPerChara.DataBind();
				}
			}
		}
		#endregion

        #region private void BindFormalQualification()
        /// <summary>
        /// Binding raises rptQualificationFormal_ItemDataBound for each row, which stores the
        /// degree and certificate sids that save reads back.
        /// </summary>
        private void BindFormalQualification()
		{

			try
			{
				System.Collections.ArrayList arrFormalList=null;
				arrFormalList=new System.Collections.ArrayList();
				// The cast replaces the list created just above; a null session item leaves the
				// repeater unbound.
				arrFormalList=(System.Collections.ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_QUALIFICATIONS", Session);
				if(null!=arrFormalList)
				{
					if(arrFormalList.Count>0)
					{
						rptQualificationFormal.DataSource=arrFormalList;
						rptQualificationFormal.DataBind();
					}
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		#endregion

        #region private void rptGeographicalCoverage_ItemDataBound_1  ( object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        /// <summary>
        /// Header, footer and separator rows carry no data item and are skipped. For data rows, the
        /// province's GeogCoverageSid goes into the checkbox's "Value" attribute, which
        /// BuildEntityFromGUI converts back to the coverage id on save.
        /// </summary>
        private void rptGeographicalCoverage_ItemDataBound_1  ( object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			object obj=null;
			PositionCompanyGeographies objPCGeographies =null;
			try
			{
				if(e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer && e.Item.ItemType != ListItemType.Separator )
				{
					obj=e.Item.DataItem;
					CheckBox aa=(CheckBox)e.Item.FindControl("chkGeog");
					if(null !=obj)
					{
						objPCGeographies = (Brilabex.Admin.Biz.Entity.PositionCompanyGeographies)obj;
						aa.Attributes["Value"]= objPCGeographies.GeogCoverageSid.ToString();
					}
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		#endregion

        #region private void rptIndustry_ItemDataBound  ( object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        /// <summary>
        /// Same as the geographical handler, but stores IndustrySid on chkIndustry;
        /// BuildEntityFromGUI reads it back as IndustryId1 to 3.
        /// </summary>
        private void rptIndustry_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			object obj=null;
			PositionCompanyIndustry objPCI =null;
			try
			{
				if(e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer && e.Item.ItemType != ListItemType.Separator )
				{
					obj=e.Item.DataItem;
					CheckBox aa=(CheckBox)e.Item.FindControl("chkIndustry");
					if(null !=obj)
					{
                        objPCI = (Brilabex.Admin.Biz.Entity.PositionCompanyIndustry)obj;
						aa.Attributes["Value"]= objPCI.IndustrySid.ToString();
					}
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		#endregion

        #region private void  rptQualificationFormal_ItemDataBound ( object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        /// <summary>
        /// Stores the DegreeSid and ProfCertSid of each qualification row on its two checkboxes;
        /// QualificationRetrieveSelectCheck reads them back as the degree and certificate ids.
        /// </summary>
        private void  rptQualificationFormal_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			object obj;
			Brilabex.Admin.Biz.Entity.PositionQualifications objPQ;
			try
			{
				if(e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer && e.Item.ItemType != ListItemType.Separator )
				{
					obj=e.Item.DataItem;
					CheckBox aa=(CheckBox)e.Item.FindControl("chkDegreeName");
					CheckBox cc=(CheckBox)e.Item.FindControl("chkCertificationName");
					if(null!=obj)
					{
						objPQ = (Brilabex.Admin.Biz.Entity.PositionQualifications)obj;
						aa.Attributes["Value"] = objPQ.DegreeSid.ToString();
						cc.Attributes["Value"] = objPQ.ProfCertSid.ToString();
					}
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		#endregion
		/// <summary>
		/// Saves with the current resource language, then hands the request to the open positions
		/// page with Server.Transfer, which ends processing of this page.
		/// </summary>
		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
            save(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
			Server.Transfer("~/UI/Company/OpenJob/OpenPositions.aspx");
		}

        /// <summary>
        /// Starts from the stored filter record, when one exists, so fields this form does not set
        /// keep their saved values. The record's Sid then decides between insert and update. The
        /// qualification list is rebuilt from the repeater rows on every save. The language values
        /// are written against the Sid returned by the insert or update, so a newly inserted record
        /// gets its languages too.
        /// </summary>
        public void save(string lingo)
		{
            Brilabex.Admin.Biz.Entity.PositionFilters objPositionFilters = null;
            objPositionFilters = new Brilabex.Admin.Biz.Entity.PositionFilters();

			System.Collections.ArrayList arrPC=new System.Collections.ArrayList();
			System.Collections.ArrayList arrPQ=new System.Collections.ArrayList();
            arrPC = BrilaBex.DBUtils.CompanyDBUtil.RetrievePositionFilters(jobPositionSid, lingo);

			if(arrPC!=null)
			{
                // A non-null but empty list makes this index throw, and nothing in save catches
                // it.
                objPositionFilters = (Brilabex.Admin.Biz.Entity.PositionFilters)arrPC[0];
			}
			

			// Build Entity from UI
			BuildEntityFromGUI(objPositionFilters);

			//Retrieve position qualification from UI
			arrPQ=QualificationRetrieveSelectCheck();

			// Decide to construct the Entity based on the existing records
			if (objPositionFilters.Sid == -1)
			{
				objPositionFilters=BrilaBex.DBUtils.CompanyDBUtil.InsertPositionFilters(objPositionFilters,arrPQ);
				
			}
			else
			{
				objPositionFilters=BrilaBex.DBUtils.CompanyDBUtil.UpdatePositionFilters(objPositionFilters,arrPQ);
			}

            UpdatePositionFilterLanguage(objPositionFilters.Sid);
		}


        private void UpdatePositionFilterLanguage(int sid)
        {
            if (languageIds.Value.Length > 0)
            {
                int english = 0;
                int french = 0;
                int chinese = 0;

                string[] lanArr = languageIds.Value.Split(new Char[] { '@' });
                if (lanArr != null)
                {
                    if (lanArr.Length > 0 && lanArr[0] != null && lanArr[0] != "")
                    {
                        english = Convert.ToInt32(lanArr[0]);
                    }

                    if (lanArr.Length > 1 && lanArr[1] != null && lanArr[1] != "")
                    {
                        french = Convert.ToInt32(lanArr[1]);
                    }

                    if (lanArr.Length > 2 && lanArr[2] != null && lanArr[2] != "")
                    {
                        chinese = Convert.ToInt32(lanArr[2]);
                    }

                    BrilaBex.DBUtils.GeneralDBUtil.UpdatePositionFilterLanguage(sid, english, french, chinese);
                }
            }
        }

        
        #region private System.Collections.ArrayList QualificationRetrieveSelectCheck()
        /// <summary>
        /// Builds one PositionQualificationFilters per qualification row, in row order, so entry i
        /// matches row i when BindSelectQualificationCheckBox applies the list later. A ticked box
        /// takes its id from the "Value" attribute set during binding; an unticked box stores false
        /// and 0. If an exception occurs, such as a non-numeric attribute, it is handled and the
        /// entries built so far are returned.
        /// </summary>
        private System.Collections.ArrayList QualificationRetrieveSelectCheck()
		{
            Brilabex.Admin.Biz.Entity.PositionQualificationFilters objPositionQualificationFilters = null;
			System.Collections.ArrayList arrlist=null;
			try
			{
				int countformal=rptQualificationFormal.Items.Count;
				arrlist=new System.Collections.ArrayList();
				for(int i=0;i<=countformal-1;i++)
				{
                    objPositionQualificationFilters = new Brilabex.Admin.Biz.Entity.PositionQualificationFilters();
                    CheckBox chkDegree = (CheckBox)rptQualificationFormal.Items[i].FindControl("chkDegreeName");
					if(chkDegree.Checked)
					{
                        objPositionQualificationFilters.IsDegree = true;
                        objPositionQualificationFilters.DegreeSid = Convert.ToInt32(chkDegree.Attributes["Value"]);
					}
					else
					{
                        objPositionQualificationFilters.IsDegree = false;
                        objPositionQualificationFilters.DegreeSid = 0;
					}
                    CheckBox chkCert = (CheckBox)rptQualificationFormal.Items[i].FindControl("chkCertificationName");
					if(chkCert.Checked)
					{
                        objPositionQualificationFilters.IsProfCert = true;
                        objPositionQualificationFilters.ProfCertId = Convert.ToInt32(chkCert.Attributes["Value"]);
					}
					else
					{
                        objPositionQualificationFilters.IsProfCert = false;
                        objPositionQualificationFilters.ProfCertId = 0;
					}
                    arrlist.Add(objPositionQualificationFilters);
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
			return arrlist;
		}
		#endregion

        #region public void BuildGUIFromEntity(Brilabex.Admin.Biz.Entity.PositionFilters objPositionFilters)
        /// <summary>
        /// Only ticks boxes whose flags are true; a false flag leaves the box as it is, which on
        /// first load is its default state. A null argument returns early, so no geographical or
        /// industry row is ticked. Must run after the repeaters are bound in
        /// RequiredMethodsToBuildGUI, since the row methods tick by index.
        /// </summary>
        public void BuildGUIFromEntity(Brilabex.Admin.Biz.Entity.PositionFilters objPositionFilters)
		{
			try
			{
				if(null == objPositionFilters)
				{
					return;
				}
				
				if(objPositionFilters.IsHiringCompanySize)
				{
					chkHiringComopanySize.Checked=true;
				}
				if(objPositionFilters.IsHiringDepartment)
				{
					chkHiringDeptSize.Checked=true;
				}
				if(objPositionFilters.IsOrganizationEnvironment)
				{
					chkOrganizationEnvironment.Checked=true;
				}
				if(objPositionFilters.IsOrganizationStage)
				{
					chkOrganizationStage.Checked=true;
				}
				if(objPositionFilters.IsOrganizationStyle)
				{
					chkOrganizationStyle.Checked=true;
				}
				if(objPositionFilters.IsOrganizationCoverage)
				{
					chkOperationCoverage.Checked=true;
				}
				if(objPositionFilters.IsIndustryType)
				{
					chkIindustryType.Checked=true;
				}
				if(objPositionFilters.IsMarketSector)
				{
					chkMarketSector.Checked=true;
				}
				if(objPositionFilters.IsSalaryRange)
				{
					chkAnnualBaseSalary.Checked=true;
				}
				BindSelectedGeographicalCheckBox(objPositionFilters);
				BindSelectIndustryCheckBox(objPositionFilters);
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		#endregion
		
        #region public void BuildEntityFromGUI(BaseBusinessObject objBusinessObject)
        /// <summary>
        /// Copies the form state into the PositionFilters passed in. Each ticked company criterion
        /// copies the matching code from objPositionCompany, and the salary criterion copies
        /// usEquivalent from objPositionBenefits. If the source object is null, a ticked criterion
        /// keeps its loaded values. An unticked box always stores false and 0.
        /// </summary>
        public void BuildEntityFromGUI(BaseBusinessObject objBusinessObject)
		{
            // This function is used to set the values from the
			// web form controls to the model properties.
			try
			{
                Brilabex.Admin.Biz.Entity.PositionFilters objPositionFilters = (Brilabex.Admin.Biz.Entity.PositionFilters)objBusinessObject;
				if(null == objPositionFilters)
				{
                    objPositionFilters = new Brilabex.Admin.Biz.Entity.PositionFilters();
				}
				
				// Ties the filter to the position from the query string, overwriting any stored
				// value.
				objPositionFilters.JobPositionSid = jobPositionSid;
				
				// Hiring company Size -- Don't want to implement this concept
				objPositionFilters.IsHiringCompanySize=false;
				// Hiring company size is always stored as off with id 0, whatever
				// chkHiringComopanySize shows.
				objPositionFilters.HiringCompanySizeId=0;
					
				
				if(chkHiringDeptSize.Checked)
				{
					if(null != objPositionCompany)
					{
						objPositionFilters.IsHiringDepartment=true;
						// The department criterion stores the company's employee count as its id.
						objPositionFilters.HiringDepartmentId=objPositionCompany.NumOfEmployees;
					}
				}
				else
				{
					objPositionFilters.IsHiringDepartment=false;
					objPositionFilters.HiringDepartmentId=0;
				}
					
				// Organization Environment
				if(chkOrganizationEnvironment.Checked)
				{
                    if (null != objPositionCompany)
                    {
                        objPositionFilters.IsOrganizationEnvironment = true;
                        objPositionFilters.OrganizationEnvironmentId = (int)objPositionCompany.Environment;
                    }
				}
				else
				{
					objPositionFilters.IsOrganizationEnvironment=false;
					objPositionFilters.OrganizationEnvironmentId=0;
				}
					
				// Organization Stage
				if(chkOrganizationStage.Checked)
				{
					if(null != objPositionCompany)
					{
						objPositionFilters.IsOrganizationStage=true;
						objPositionFilters.OrganizationStageId=(int)objPositionCompany.Stage;
					}
				}
				else
				{
					objPositionFilters.IsOrganizationStage=false;
					objPositionFilters.OrganizationStageId=0;
				}
					
				// Organization style
				if(chkOrganizationStyle.Checked)
				{
					if(null != objPositionCompany)
					{
						objPositionFilters.IsOrganizationStyle=true;
						objPositionFilters.OrganizationStyleId=(int)objPositionCompany.Style;
					}
				}
				else
				{
					objPositionFilters.IsOrganizationStyle=false;
					objPositionFilters.OrganizationStyleId=0;
				}
					
				// Organization Coverage
				if(chkOperationCoverage.Checked)
				{
					if(null != objPositionCompany)
					{
						objPositionFilters.IsOrganizationCoverage=true;
						objPositionFilters.OrganizationCoverageId=(int)objPositionCompany.Coverage;
					}
				}
				else
				{
					objPositionFilters.IsOrganizationCoverage=false;
					objPositionFilters.OrganizationCoverageId=0;
				}
					
				// Industry Type
				if(chkIindustryType.Checked)
				{
					if(null != objPositionCompany)
					{
						objPositionFilters.IsIndustryType=true;
						objPositionFilters.IndustryTypeId=(int)objPositionCompany.TypeOfIndustry;
					}
				}
				else
				{
					objPositionFilters.IsIndustryType=false;
					objPositionFilters.IndustryTypeId=0;
				}
					
				// Market Sector
				if(chkMarketSector.Checked)
				{
					if(null != objPositionCompany)
					{
						objPositionFilters.IsMarketSector=true;
						objPositionFilters.MarketSectorId=(int)objPositionCompany.MarketSector;
					}
				}
				else
				{
					objPositionFilters.IsMarketSector=false;
					objPositionFilters.MarketSectorId=0;
				}
					
				// Salary Range
				if(chkAnnualBaseSalary.Checked)
				{
					if(null != objPositionBenefits)
					{
						objPositionFilters.IsSalaryRange=true;
						// Convert.ToInt32 throws OverflowException for values beyond the int
						// range; the catch below then skips the geographical and industry fields.
						objPositionFilters.SalaryRangeId=System.Convert.ToInt32(objPositionBenefits.usEquivalent);
					}
				}
				else
				{
					objPositionFilters.IsSalaryRange=false;
					objPositionFilters.SalaryRangeId=0;
				}
					
				// Geographical Coverage
				int repGeoCov=rptGeographicalCoverage.Items.Count;
				for(int i=0;i<=repGeoCov-1;i++)
				{
					CheckBox chkgP=(CheckBox)rptGeographicalCoverage.Items[i].FindControl("chkGeog");
					if(i==0)
					{
						if(chkgP.Checked)
						{
							objPositionFilters.IsGeographicalCoverage1=true;
							objPositionFilters.GeographicalCoverageId1=System.Convert.ToInt32(chkgP.Attributes["Value"]);
						}
						else
						{
							objPositionFilters.IsGeographicalCoverage1=false;
							objPositionFilters.GeographicalCoverageId1=0;
						}
					}
					if(i==1)
					{
						if(chkgP.Checked)
						{
							objPositionFilters.IsGeographicalCoverage2=true;
							objPositionFilters.GeographicalCoverageId2=System.Convert.ToInt32(chkgP.Attributes["Value"]);
						}
						else
						{
							objPositionFilters.IsGeographicalCoverage2=false;
							objPositionFilters.GeographicalCoverageId2=0;
						}
					}
					if(i==2)
					{
						if(chkgP.Checked)
						{
							objPositionFilters.IsGeographicalCoverage3=true;
							objPositionFilters.GeographicalCoverageId3=System.Convert.ToInt32(chkgP.Attributes["Value"]);
						}
						else
						{
							objPositionFilters.IsGeographicalCoverage3=false;
							objPositionFilters.GeographicalCoverageId3=0;
						}
					}
				}
					
				// Industry
				int repInd=rptIndustry.Items.Count;
				for(int i=0;i<=repInd-1;i++)
				{
					CheckBox chkInd=(CheckBox)rptIndustry.Items[i].FindControl("chkIndustry");
					if(i==0)
					{
						if(chkInd.Checked)
						{
							objPositionFilters.IsIndustry1=true;
							objPositionFilters.IndustryId1=System.Convert.ToInt32(chkInd.Attributes["Value"]);
						}
						else
						{
							objPositionFilters.IsIndustry1=false;
							objPositionFilters.IndustryId1=0;
						}
					}
					if(i==1)
					{
						if(chkInd.Checked)
						{
							objPositionFilters.IsIndustry2=true;
							objPositionFilters.IndustryId2=System.Convert.ToInt32(chkInd.Attributes["Value"]);
						}
						else
						{
							objPositionFilters.IsIndustry2=false;
							objPositionFilters.IndustryId2=0;
						}
					}
					if(i==2)
					{
						if(chkInd.Checked)
						{
							objPositionFilters.IsIndustry3=true;
							objPositionFilters.IndustryId3=System.Convert.ToInt32(chkInd.Attributes["Value"]);
						}
						else
						{
							objPositionFilters.IsIndustry3=false;
							objPositionFilters.IndustryId3=0;
						}
					}
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		#endregion

        #region Unused Public Methods

        public void CreateEntity(BaseBusinessObject objBusinessObject)
		{
		}

		public void UpdateEntity(BaseBusinessObject objBusinessObject)
		{
		}

		public void DeleteEntity(int iPrimaryKey)
		{
		}
		#endregion

        #region public System.Collections.ArrayList RetriveEntityByPositionId(int iPositionSid)
        /// <summary>
        /// Queries with the jobPositionSid field and returns the list unchanged. The result is null
        /// or possibly empty when no record exists, and it is also null when the query throws,
        /// since the error is handled here.
        /// </summary>
        public System.Collections.ArrayList RetriveEntityByPositionId(int iPositionSid, string lingo)
		{
            System.Collections.ArrayList arrList = null;
			try
			{
                Brilabex.Admin.Biz.Entity.PositionFilters objPositionFilters = null;
                arrList = BrilaBex.DBUtils.CompanyDBUtil.RetrievePositionFilters(jobPositionSid, lingo);

				if(null!=arrList)
				{
					if(arrList.Count>0)
					{
                        objPositionFilters = (Brilabex.Admin.Biz.Entity.PositionFilters)arrList[0];
					}
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
            return arrList;
		}
		#endregion

        #region Unused Public Methods

        public BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey)
		{
			
			return null;
		}
		#endregion




        /// <summary>
        /// Loads the language list for this company and position into the public language field,
        /// and marks which of the three languages the stored filter record has. The company sid
        /// comes from the session item "COMPANY_SID"; Convert.ToInt32 turns a null item into 0.
        /// </summary>
        public void BindLanguage()
        {
            object posSid = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
            object compsid = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID", Session);
            language = BrilaBex.DBUtils.GeneralDBUtil.Language(0, 0, Convert.ToInt32(compsid), Convert.ToInt32(jobPositionSid), 0, 0, true, false, false, 0, this.GetGlobalResourceObject("Resources", "Lingo").ToString());

            int english = 0;
            int french = 0;
            int chinese = 0;
            // Reset first, so an index whose stored value is 0 or less stays empty, and all three
            // stay empty when no filter record was loaded.
            checkedList[0] = "";
            checkedList[1] = "";
            checkedList[2] = "";

            if (objPositionFiltersRetrieve != null)
            {
                // The three values come back through ref parameters; any value above 0 marks its
                // language as "checked".
                BrilaBex.DBUtils.GeneralDBUtil.GetPositionFilterLanguage(objPositionFiltersRetrieve.Sid, ref english, ref french, ref chinese);
                if (english > 0)
                {
                    checkedList[0] = "checked";
                }
                if (french > 0)
                {
                    checkedList[1] = "checked";
                }
                if (chinese > 0)
                {
                    checkedList[2] = "checked";
                }
            }
        }
	}
}
