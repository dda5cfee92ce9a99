/*
 * Shows a read-only summary of one job position (title, reporting lines, organization, objectives,
 * qualifications, languages, compensation and winning attributes) with checkboxes that mark some
 * of those facts as required search filters. Page_Load reads the position and company ids from the
 * company session, wires two pairs of print links, and then calls showCompanySummary. Its bind
 * methods copy session data into placeholders, repeaters and panels. Page_Load then restores the
 * checkbox states from stored filter records, which needs the repeaters already bound. save reads
 * the checkboxes back and writes filter records, using fields filled during Load of the same
 * request.
 */
namespace BrilaBex.UI.Company
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// A new instance is built for every request, so every private field below starts at its
	/// initializer each time and only what view state keeps survives a post-back.
	/// </summary>
	public class positionSummary : System.Web.UI.UserControl
	{
		#region designer instantiated webcontrol tags  设计器生成的控件
		protected System.Web.UI.WebControls.Panel pnlOrgDetails;
		protected System.Web.UI.WebControls.Panel pnlPeportingStrct;
        protected System.Web.UI.WebControls.Panel pnlObjectives;
        protected System.Web.UI.WebControls.Panel pnlQualifications; 
        protected System.Web.UI.WebControls.Panel pnlPersonalCharacters;
		
		protected System.Web.UI.WebControls.Panel pnlProgressionProspects;
	    protected System.Web.UI.WebControls.Label lblPositionTitle; 
        protected System.Web.UI.WebControls.Label lblHiringDeptSize;
        protected System.Web.UI.WebControls.Label lblOrgEnvironment;
        protected System.Web.UI.WebControls.Label lblOrgStage;
        protected System.Web.UI.WebControls.Label lblOrgStyle;
		protected System.Web.UI.WebControls.Label lblOperaionsCoverage;
        protected System.Web.UI.WebControls.Label lblIndustryType;
        protected System.Web.UI.WebControls.Label LblMarketSector;
		protected System.Web.UI.WebControls.Repeater rptProfessionalQualification;
		protected System.Web.UI.WebControls.Repeater rptPersonalCharater;
		protected System.Web.UI.WebControls.Repeater rptFormalQualification;
		protected System.Web.UI.WebControls.Repeater rptProgressionProspect;
		
		protected System.Web.UI.WebControls.Panel pnlPosition;
		protected System.Web.UI.WebControls.Panel panCertification;
		protected System.Web.UI.WebControls.Panel panPrefMajor;
		
		protected System.Web.UI.WebControls.Label lblHiringCompany;
        /// <summary>
        /// Defaults to false. Page_Load copies it to lblTopPrint, lblMessage and lblBottomImage on
        /// the first request only, so it has to be set before Load, and a change made on a
        /// post-back does not reach those labels.
        /// </summary>
        private bool _showHidePrintButton = false;
        public bool ShowHidePrintButton
        {
            get
            {
                return _showHidePrintButton;
            }
            set
            {
                _showHidePrintButton = value;
            }
        }
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Panel pnlHCompensation;
        protected System.Web.UI.WebControls.Repeater rptObjectiveResponsiblity;
        protected System.Web.UI.HtmlControls.HtmlTableCell tdSuperVisor;
		protected System.Web.UI.HtmlControls.HtmlTableCell firstLineReport;
		protected System.Web.UI.WebControls.Label lbldirectFirstLine;
		protected System.Web.UI.WebControls.Label lblnoOfTotalRpt;
        protected System.Web.UI.HtmlControls.HtmlTableCell tdFristLine;
        protected System.Web.UI.HtmlControls.HtmlTableCell tdfirstLineReport;
		protected System.Web.UI.WebControls.Label lblProgressionProspect;
		protected System.Web.UI.WebControls.Repeater rptGeographicalCoverage;
		protected System.Web.UI.WebControls.Repeater rptIndustires;
		protected System.Web.UI.WebControls.Label lblSalaryRang;
		protected System.Web.UI.WebControls.Label lblCurrencyName;
		protected System.Web.UI.WebControls.Label lblOverMonths;
		protected System.Web.UI.WebControls.Label lblFixedBonus;
		protected System.Web.UI.WebControls.Label lblBonusVariable;
		protected System.Web.UI.WebControls.Label lblHousing;
		protected System.Web.UI.WebControls.Label lblCashAllowance;
		protected System.Web.UI.WebControls.Label lblCashAllowVariable;
		protected System.Web.UI.WebControls.Label lblHousingAllowance;
		protected System.Web.UI.WebControls.Label lblStockOptionPlan;
		
		protected System.Web.UI.WebControls.Label lblVariableBonusBasisName;
		
		protected System.Web.UI.WebControls.Label lblMedical;
		protected System.Web.UI.WebControls.Label lblDental;
		protected System.Web.UI.WebControls.Label lblLife;
		protected System.Web.UI.WebControls.Label lblDisability;
        protected System.Web.UI.WebControls.Repeater rptWinningAttrib;
        protected System.Web.UI.WebControls.Panel pnlWinningAttrib;
        protected System.Web.UI.HtmlControls.HtmlAnchor lnkTopImage;
        protected System.Web.UI.HtmlControls.HtmlAnchor lnkBottomImage;
        protected System.Web.UI.HtmlControls.HtmlAnchor lnkTopImage2;
        protected System.Web.UI.HtmlControls.HtmlAnchor lnkBottomImage2;
        protected System.Web.UI.WebControls.Label lblBottomImage;
        protected System.Web.UI.WebControls.Label lblTopPrint;
		protected System.Web.UI.WebControls.Label txtOtherbenefits;
		protected System.Web.UI.WebControls.PlaceHolder phdMedical;
		protected System.Web.UI.WebControls.PlaceHolder phdDental;
		protected System.Web.UI.WebControls.PlaceHolder phdLife;
		protected System.Web.UI.WebControls.PlaceHolder phdDisability;
		protected System.Web.UI.WebControls.PlaceHolder phdOtherbenefits;
		
		protected System.Web.UI.WebControls.Label headerMessage;
        
		protected System.Web.UI.WebControls.Label lblotherdirectFirstLine;
        protected System.Web.UI.HtmlControls.HtmlTableCell otherKeyRelationships;
        /// <summary>
        /// 是否可见
        /// </summary>
        public bool HeaderMessageVisible
        {
            // Write-only. The null check lets a host set it before the child label exists; in that
            // case the value is dropped rather than stored for later.
            set
            {
                if(headerMessage!=null)
                    headerMessage.Visible=value;
            }
        }

		protected System.Web.UI.WebControls.PlaceHolder phdOrganizationDetail;
        protected System.Web.UI.WebControls.PlaceHolder phdPeporting;
        protected System.Web.UI.WebControls.PlaceHolder phdResponsibility;
        protected System.Web.UI.WebControls.PlaceHolder phdWinningAttr;
        protected System.Web.UI.WebControls.PlaceHolder phdPersonalCharater;
        protected System.Web.UI.WebControls.PlaceHolder phdProgressionProspect;
        protected System.Web.UI.WebControls.PlaceHolder phdFormalQualification;
        protected System.Web.UI.WebControls.PlaceHolder phdLanguages;
		protected System.Web.UI.WebControls.PlaceHolder phdCompensation;
        protected System.Web.UI.WebControls.Panel pnlLanguage;
        protected System.Web.UI.WebControls.Panel pnlAcademic;
        protected System.Web.UI.WebControls.Panel pnlPositionDetails;
        /// <summary>
        /// chkPositionLocation and chkUsEquivalent are declared as markup controls but are
        /// re-parented at run time. bindOrganizationDetails and buildHCompensation add them into
        /// their placeholders next to the location and salary lines, and BuildEntityFromGUI reads
        /// their Checked state.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox chkPositionLocation;
        protected System.Web.UI.WebControls.CheckBox chkUsEquivalent;
        protected System.Web.UI.WebControls.CheckBox chkLanguage;
        protected System.Web.UI.WebControls.Repeater rptLanguage; 
        protected System.Web.UI.WebControls.CheckBox chkPrefMajor;
        protected System.Web.UI.WebControls.CheckBox chkDegree;
        protected System.Web.UI.WebControls.CheckBox chkCertification;
        protected System.Web.UI.WebControls.Repeater rptQualificationFormal;
        protected System.Web.UI.WebControls.Panel pnlQualificaton;
        protected System.Web.UI.WebControls.Label lblCompanyName;
        protected System.Web.UI.WebControls.Image imgCompany;
        protected System.Web.UI.WebControls.Label lblPositionID;
        protected System.Web.UI.WebControls.Label lblPositionType;
		#endregion

        /// <summary>
        /// Created anew in showCompanySummary on each call. It is used only to load the full
        /// position for the POSITION_SID held in the session.
        /// </summary>
        protected BrilaBex.CommonClasses.RetrieveCompanyInfo companyInfoObj = null;
		/// <summary>
		/// Holds the COMPANY_COMPENSATION session list. buildHCompensation reads only its first
		/// element.
		/// </summary>
		private System.Collections.ArrayList arrayCompensation = null;
        public string BackColor = string.Empty;
        /// <summary>
        /// The full language list from GeneralDBUtil.Language, set in BindLanguage and kept
        /// unfiltered. UpdatePositionFilterLanguage indexes it with rptLanguage row positions,
        /// while the repeater itself is bound to filtered copies.
        /// </summary>
        public System.Collections.ArrayList language = null;

        /// <summary>
        /// Stays -1 until Page_Load reads POSITION_SID. save, RetriveEntityByPositionId and
        /// UpdatePositionWinningAttributesFilters all use this field, so they depend on Page_Load
        /// having run earlier in the same request.
        /// </summary>
        private int jobPositionSid = -1;
        /// <summary>
        /// The PositionFilters records found for the position. Page_Load uses the first element to
        /// restore the qualification checkboxes.
        /// </summary>
        private System.Collections.ArrayList arrList = null;

        /// <summary>
        /// These four entity fields are filled by the bind methods during Load and read back by
        /// save, BuildEntityFromGUI and QualificationRetrieveSelectCheck. When a bind method finds
        /// no session data, its field stays null for the rest of the request.
        /// </summary>
        private Brilabex.Admin.Biz.Entity.PositionCompany objPositionCompany = null;
        private Brilabex.Admin.Biz.Entity.PositionBenefits objPositionBenefits = null;
        private Brilabex.Admin.Biz.Entity.PositionQualifications objPositionQualifications = null;
        private Brilabex.Admin.Biz.Entity.PositionFilters objPositionFiltersRetrieve = null;


		#region web form designer generated code web

		#region Web Form 设计器生成的代码

		///实例化控件
		override protected void OnInit(EventArgs e)
		{
			//
			// 设计器支持所必需的
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
        ///     其为部分初始化方法  
		/// </summary>
		/// 
		private void InitializeComponent()
		{    
            this.rptWinningAttrib.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.rptWinningAttrib_ItemDataBound);
		this.rptQualificationFormal.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.rptQualificationFormal_ItemDataBound);

		this.rptLanguage.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.rptLanguage_ItemDataBound);

			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		#endregion

	
		//初始数据填充
        #region page methods
		private void Page_Load(object sender, System.EventArgs e)
		{
            int companySid=0;
            Brilabex.Admin.Biz.Entity.Company objCompanyEntity = null;
            // Lingo is the language code taken from the global Resources file. It is passed to
            // every DB call below and compared, case-insensitively, with "zh-cn" to decide which
            // link pair prints in Chinese.
            string Lingo=GetGlobalResourceObject("Resources","Lingo").ToString();
            try
            {
                // Convert.ToInt32 on a missing session value gives 0. The next check treats 0 like
                // -1 and returns without rendering anything or restoring any checkbox.
                jobPositionSid = Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", this.Session));

                if (jobPositionSid != -1 && jobPositionSid != 0)
                {
                    // With a Chinese UI, lnkTopImage and lnkBottomImage open the print page with
                    // lingo2=zh-CN and the numbered links open it with en-US. The else branch
                    // swaps the pairs, so the plain pair prints in Chinese when the UI is Chinese
                    // and in English otherwise, and the numbered pair always takes the other
                    // language.
                    if (Lingo.ToString().ToLower() == "zh-cn")
                    {
                        // Both branches register the same two startup scripts under the keys
                        // openWindow and openWindow2, and the onclick strings call the functions
                        // those scripts define. ClientScript accepts each type and key pair only
                        // once per page, so a second registration is ignored.
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindow", BrilaBex.CommonClasses.GeneralUtil.createOpenWindowJavascriptWithMenuBar("PrintResume"), false);
                        // The trailing return false stops the browser from following the anchor's
                        // own href after the popup opens. The numeric arguments are passed to the
                        // openWindow script as they stand.
                        string line = "openWindow( '" +
                               ResolveUrl("~/UI/Company/Popups/PrintResume.aspx?lingo2=zh-CN") +
                             "', 650, 790, 100, 0, 1, 0,1);return false;";
                        this.lnkTopImage.Attributes.Add("OnClick", line);
                        this.lnkBottomImage.Attributes.Add("OnClick", line);

                        Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindow2", BrilaBex.CommonClasses.GeneralUtil.createOpenWindowJavascriptWithMenuBar2("PrintResume2"), false);
                        string line2 = "openWindow2( '" +
                               ResolveUrl("~/UI/Company/Popups/PrintResume.aspx?lingo2=en-US") +
                             "', 650, 790, 200, 200, 1, 0,1);return false;";
                        this.lnkBottomImage2.Attributes.Add("OnClick", line2);
                        this.lnkTopImage2.Attributes.Add("OnClick", line2);
                    }
                    else
                    {
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindow", BrilaBex.CommonClasses.GeneralUtil.createOpenWindowJavascriptWithMenuBar("PrintResume"), false);
                        string line = "openWindow( '" +
                               ResolveUrl("~/UI/Company/Popups/PrintResume.aspx?lingo2=zh-CN") +
                             "', 650, 790, 100, 0, 1, 0,1);return false;";
                        this.lnkTopImage2.Attributes.Add("OnClick", line);
                        this.lnkBottomImage2.Attributes.Add("OnClick", line);

                        Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindow2", BrilaBex.CommonClasses.GeneralUtil.createOpenWindowJavascriptWithMenuBar2("PrintResume2"), false);
                        string line2 = "openWindow2( '" +
                               ResolveUrl("~/UI/Company/Popups/PrintResume.aspx?lingo2=en-US") +
                             "', 650, 790, 200, 200, 1, 0,1);return false;";
                        this.lnkBottomImage.Attributes.Add("OnClick", line2);
                        this.lnkTopImage.Attributes.Add("OnClick", line2);
                    }

                    this.lblPositionID.Text = jobPositionSid.ToString();
                    // Company details are looked up only for a positive COMPANY_SID. Otherwise the
                    // company name label and the logo image keep whatever the markup gave them.
                    companySid = Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID", this.Session));
                    System.Collections.ArrayList arrCompany;
                    if (companySid > 0)
                    {
                        arrCompany = BrilaBex.DBUtils.CompanyDBUtil.RetrieveCompany(companySid, Lingo);
                        if (arrCompany != null)
                        {
                            if (arrCompany.Count > 0)
                            {
                                // Only the first company record is used. The logo is served by
                                // ViewImage.aspx keyed by the company id, and the company name
                                // doubles as the image's alternate text.
                                objCompanyEntity = (Brilabex.Admin.Biz.Entity.Company)arrCompany[0];
                                if (objCompanyEntity != null)
                                {
                                    lblCompanyName.Text = objCompanyEntity.Name;
                                    imgCompany.ImageUrl = "~/UI/Common/ViewImage.aspx?compSid=" + companySid.ToString();
                                    imgCompany.AlternateText = objCompanyEntity.Name;
                                }
                            }
                        }
                    }
                    // These visibility settings are applied on the first request only. On
                    // post-backs the labels keep the Visible state restored from view state, and
                    // lblPositionType stays hidden even though bindPositionObject fills in its
                    // text.
                    if (!IsPostBack)
                    {
                        lblTopPrint.Visible = ShowHidePrintButton;
                        lblMessage.Visible = ShowHidePrintButton;
                        lblBottomImage.Visible = ShowHidePrintButton;
                        lblPositionType.Visible = false;
                    }

                    // showCompanySummary runs on every request, post-backs included, because
                    // labels added to placeholders at run time are not kept and must be rebuilt.
                    // It also has to come before the three checkbox-restore steps below: it binds
                    // rptQualificationFormal, rptLanguage and rptWinningAttrib, and those steps
                    // look up controls inside the repeater rows.
                    showCompanySummary();

                    // Only the first PositionFilters record is used to find the saved
                    // qualification filters. An empty list skips that restore.
                    arrList = RetriveEntityByPositionId(jobPositionSid, Lingo);
                    if (arrList.Count != 0)
                    {
                        objPositionFiltersRetrieve = (Brilabex.Admin.Biz.Entity.PositionFilters)arrList[0];
                        RetrievePositionQualificationFilters(objPositionFiltersRetrieve);
                    }
                    System.Collections.ArrayList arrLanguageDialectInfo = BrilaBex.DBUtils.CompanyDBUtil.RetrievePositionFilters(jobPositionSid, Lingo);
                    if (!IsPostBack) BindSelectUSEquivalentCheckBox(arrLanguageDialectInfo); // on a post-back the two boxes keep what was posted

                    // The language and winning-attribute checkboxes are reset from the database on
                    // every request, post-backs included. The location and salary boxes are
                    // handled differently: they are restored only on the first request.
                    System.Collections.ArrayList arrlanguageAndDialectDropDown = BrilaBex.DBUtils.PositionFiltersDBUtil.SelectPositionFiltersLanguageAndDialectInfo(jobPositionSid, Lingo);
                    BindSelectLanguageDialectCheckBox(arrlanguageAndDialectDropDown);

                    System.Collections.ArrayList arrWinningAttributesFilters = BrilaBex.DBUtils.PositionFiltersDBUtil.RetrievePositionWinningAttributesFilters(jobPositionSid, Lingo);
                    BindSelectWinningAttributesCheckBox(arrWinningAttributesFilters);
                }
                else
                    return;
            }
            catch (Exception ex)
            {
				// Any exception above is handed to ErrorHandler and the remaining steps are
				// skipped. A failure partway through can therefore leave later sections unrendered
				// or their checkboxes unrestored.
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		#endregion

        //核心页面装载函数
		public void showCompanySummary()
		{
			object objStrDinSid;
			int intDinLSid;

				try 
				{
					//------------------初始化------------------
				companyInfoObj = new BrilaBex.CommonClasses.RetrieveCompanyInfo(this.Session);

					objStrDinSid =null;
					//------------------初始化 int intDinLSid-------------------------------
					intDinLSid = -1;
                    // The id is read from the session here rather than from the jobPositionSid
                    // field, so a direct call to this public method works on the same position
                    // without Page_Load's field.
                    intDinLSid = Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", this.Session));
					if(null != objStrDinSid)
					{
						try
						{
							intDinLSid = Convert.ToInt32(objStrDinSid); 
						}
						catch(Exception ex) 
						{
							BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
						}
					}

					// For any id other than -1, the id is written back to the session and the
					// whole position is retrieved for the current Lingo. The bind calls that
					// follow read session entries such as POSITION, POSITION_COMPANY and
					// COMPANY_COMPENSATION, so they come after RetrieveEntirePosition.
					if(-1 != intDinLSid)
					{
						BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_SID", this.Session, intDinLSid);
                        companyInfoObj.RetrieveEntirePosition(intDinLSid, GetGlobalResourceObject("Resources", "Lingo").ToString());
						bindPositionObject();
						bindOrganizationDetails();
                        bindObjectivesResponsiblity(); 
                        bindProfessionalQualification();
                        buildPersonalCharacters();
                        buildFormalQualification();
						BindLanguage();
                        buildHCompensation();
                        bindWinningAttributes();
                        // showHeader is called last because it reads the Visible flags that the
                        // earlier bind methods set on their panels.
                        showHeader();
					}
				}
				catch (Exception ex) 
				{
					BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
				}
			}
        #region bind position object

        /// <summary>
        /// Derives the two heading panels from the section panels. The academic heading follows the
        /// qualification panel. The position-details heading stays visible only while all five of
        /// the reporting, objectives, winning-attribute, personal-character and progression panels
        /// are visible, so hiding any one of them hides it.
        /// </summary>
        private void showHeader()
        {
            pnlAcademic.Visible = pnlQualificaton.Visible;
            pnlPositionDetails.Visible = (pnlPeportingStrct.Visible && pnlObjectives.Visible && pnlWinningAttrib.Visible && pnlPersonalCharacters.Visible && pnlProgressionProspects.Visible);
        }

        /// <summary>
        /// Reads the Position from the POSITION session entry. When that entry is absent, the whole
        /// position panel is hidden and the reporting and progression sections are never built.
        /// Errors are reported and swallowed.
        /// </summary>
        public void bindPositionObject()
        {
            Brilabex.Admin.Biz.Entity.Position objPosition = null;
            try
            {
                if (BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION", this.Session) != null)
                {
                    objPosition = (Brilabex.Admin.Biz.Entity.Position)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION", this.Session);
                }
                if (null != objPosition)
                {

                    // The title falls back in three steps: the position's own name when it has
                    // text, else the COMPANY_GENERIC_POSITION session value, else the empty name
                    // itself.
                    if (objPosition.positionName.Length > 0)
                    {
                        lblPositionTitle.Text = objPosition.positionName;
                    }
                    else if (Session["COMPANY_GENERIC_POSITION"] != null)
                    {
                        lblPositionTitle.Text = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_GENERIC_POSITION", this.Session).ToString();
                    }
                    else
                    {
                        lblPositionTitle.Text = objPosition.positionName;
                    }

                    lblPositionType.Text = objPosition.PositionType;

                    // The reporting and progression sections are built from this same Position
                    // object, so they render only when POSITION is present.
                    bindReportingStructure(objPosition);
                }
                 else
                {
                    pnlPosition.Visible = false;
                }
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
            finally
            {
            }
        }

		/// <summary>
		/// Fills phdOrganizationDetail from the POSITION_COMPANY session entry and caches that
		/// entity in objPositionCompany. BuildEntityFromGUI later needs it for the location filter,
		/// and QualificationRetrieveSelectCheck needs it before recording a degree filter.
		/// </summary>
		public void bindOrganizationDetails()
		{
			System.Collections.ArrayList arrProvinceList =null;
			System.Collections.ArrayList arrIndustryList =null;
			
			
			try 
			{
				if(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_COMPANY", this.Session) != null)
				{
					objPositionCompany = (Brilabex.Admin.Biz.Entity.PositionCompany)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_COMPANY", this.Session);
				}

				if(null != objPositionCompany)
				{

					
					arrProvinceList = objPositionCompany.ProvinceList;
					arrIndustryList = objPositionCompany.IndustryList;

					if(arrProvinceList != null)
					{
						// The location heading is written once. Each province is then listed as a
						// bold item followed by a help icon, the location checkbox and the
						// key-selection text.
						if(arrProvinceList.Count > 0)
						{
                            phdOrganizationDetail.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl(this.GetLocalResourceObject("location.Text").ToString()));
                            foreach (Brilabex.Admin.Biz.Entity.PositionCompanyGeographies objProvinceList in arrProvinceList)
							{

                                phdOrganizationDetail.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("&nbsp;&nbsp;&nbsp;<LI><b>" + objProvinceList.Province + "</b></LI>"));
                                phdOrganizationDetail.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("&nbsp;-&nbsp;<img src=\"/en/UI/images/question14x14.gif\"  alt='You can select Location of Position as a required field. If you select, only candidates who wish to work in this location will be searched.'>"));
                                // The same checkbox instance is added on every pass, and adding a
                                // control that already has a parent moves it. With several
                                // provinces it therefore ends up only after the last one, while
                                // the key-selection text repeats for each province.
                                phdOrganizationDetail.Controls.Add(chkPositionLocation);
                                phdOrganizationDetail.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl(this.GetLocalResourceObject("KeySelectionCS.Text").ToString()));
                                
							}
						}
					}
					
					if(arrIndustryList != null)
					{
						if(arrIndustryList.Count > 0)
						{
                            phdOrganizationDetail.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl(this.GetLocalResourceObject("Industry.Text").ToString()));
                            foreach (Brilabex.Admin.Biz.Entity.PositionCompanyIndustry objIndustryList in arrIndustryList)
							{
                                phdOrganizationDetail.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("&nbsp;&nbsp;&nbsp;<LI><b>" + objIndustryList.IndustryName + "</b></LI>"));
							}
						}
					}
				
				
					string typeOfIndustry;

					// Maps the stored industry-type code to English text. Any code outside the
					// three listed values gives an empty string and so no Industry Type line.
					switch(objPositionCompany.TypeOfIndustry)
					{
						case (int)BrilaBex.CommonClasses.TYPE_OF_INDUSTRY.PRODUCT : typeOfIndustry="Product";
							break;
						case (int)BrilaBex.CommonClasses.TYPE_OF_INDUSTRY.SERVICE: typeOfIndustry="Service";
							break;
						case (int)BrilaBex.CommonClasses.TYPE_OF_INDUSTRY.PRODUCTION_SERVICE: typeOfIndustry="Product and Service";
							break;
						default :  typeOfIndustry=string.Empty;
							break;
					}

					if(typeOfIndustry.Length > 0)
					{
                        phdOrganizationDetail.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<br>Industry Type:"));
                        phdOrganizationDetail.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<b>&nbsp;" + typeOfIndustry + "</b>"));
					}
					
				}
                else
                {
                    // Without POSITION_COMPANY the panel is hidden and objPositionCompany stays
                    // null. Later, BuildEntityFromGUI and QualificationRetrieveSelectCheck then
                    // skip the location and degree filters even when their boxes are checked.
                    pnlOrgDetails.Visible = false;
                }
			}
			catch(Exception ex) 
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
			finally
			{
			}
		}


		/// <summary>
		/// Writes the reporting structure into phdPeporting and the next position into
		/// phdProgressionProspect. bShowSection tracks only supervisors and first-line reports:
		/// when neither is present, the reporting panel is hidden even if total reports or other
		/// key relationships were added to the same placeholder.
		/// </summary>
		public void bindReportingStructure(Brilabex.Admin.Biz.Entity.Position objPosition)
		{
			try
			{
                bool bShowSection = false;

				if(objPosition.DirectSupervisor.ToString().Length > 0)
				{
                    bShowSection = true;
                    phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("Direct Supervisor:"));
                    phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<b>&nbsp;" + HttpUtility.HtmlEncode(objPosition.DirectSupervisor.ToString()) + "</b>"));
				}

				if(objPosition.OtherDirectSupervisor.ToString().Length > 0)
				{
                    bShowSection = true;
                    phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<br>Other Direct Supervisor:"));
                    phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<b>&nbsp;" + HttpUtility.HtmlEncode(objPosition.OtherDirectSupervisor.ToString()) + "</b>"));
				}

				// The heading is added once if any of the ten slots has text. Each non-empty slot
				// then gets its own indented, HTML-encoded line. For example, if only slots 2 and
				// 5 are filled, the output is the heading followed by those two lines in slot
				// order.
				if(objPosition.FirstLineReports1.ToString().Length > 0 ||
                   objPosition.FirstLineReports2.ToString().Length > 0 ||
                   objPosition.FirstLineReports3.ToString().Length > 0 ||
                   objPosition.FirstLineReports4.ToString().Length > 0 ||
                   objPosition.FirstLineReports5.ToString().Length > 0 ||
                   objPosition.FirstLineReports6.ToString().Length > 0 ||
                   objPosition.FirstLineReports7.ToString().Length > 0 ||
                   objPosition.FirstLineReports8.ToString().Length > 0 ||
                   objPosition.FirstLineReports9.ToString().Length > 0 ||
                   objPosition.FirstLineReports10.ToString().Length > 0)
				{
                    bShowSection = true;
                    phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<br>Direct First-Line Reports:"));
				}
                
                if (string.Empty != objPosition.FirstLineReports1)
				{
                    phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<br><b>&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(objPosition.FirstLineReports1.ToString()) + "</b>"));
				}
				if (string.Empty != objPosition.FirstLineReports2)
				{
                    phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<br><b>&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(objPosition.FirstLineReports2.ToString()) + "</b>"));
				}
				if (string.Empty != objPosition.FirstLineReports3)
				{
                    phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<br><b>&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(objPosition.FirstLineReports3.ToString()) + "</b>"));
				}
				if (string.Empty != objPosition.FirstLineReports4)
				{
                    phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<br><b>&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(objPosition.FirstLineReports4.ToString()) + "</b>"));
				}
				if (string.Empty != objPosition.FirstLineReports5)
				{
                    phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<br><b>&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(objPosition.FirstLineReports5.ToString()) + "</b>"));
				}
				if (string.Empty != objPosition.FirstLineReports6)
				{
                    phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<br><b>&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(objPosition.FirstLineReports6.ToString()) + "</b>"));
				}
				if (string.Empty != objPosition.FirstLineReports7)
				{
                    phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<br><b>&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(objPosition.FirstLineReports7.ToString()) + "</b>"));
				}
				if (string.Empty != objPosition.FirstLineReports8)
				{
                    phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<br><b>&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(objPosition.FirstLineReports8.ToString()) + "</b>"));
				}
				if (string.Empty != objPosition.FirstLineReports9)
				{
                    phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<br><b>&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(objPosition.FirstLineReports9.ToString()) + "</b>"));
				}
				if (string.Empty != objPosition.FirstLineReports10)
				{
                    phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<br><b>&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(objPosition.FirstLineReports10.ToString()) + "</b>"));
				}

				// The total-report count is shown only when it is greater than zero.
				if(objPosition.NumTotalReports.ToString().Length > 0 && objPosition.NumTotalReports > 0)
				{
                    phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<br># of total reports, including first-line staff:"));
                    phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<b>&nbsp;" + objPosition.NumTotalReports.ToString() + "</b>"));
				}
                if (!(bShowSection))
                {
                        pnlPeportingStrct.Visible = false;
                }

                // An empty NextPositionName hides the progression panel. Otherwise the name is
                // shown HTML-encoded under a Position label.
                if (string.Empty != objPosition.NextPositionName)
                {
                    phdProgressionProspect.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("Position:"));
                    phdProgressionProspect.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<b>&nbsp;" + HttpUtility.HtmlEncode(objPosition.NextPositionName.ToString()) + "</b>"));
                }
                else
                {
                    pnlProgressionProspects.Visible = false;
                }

                // Other key relationships are fetched from the database by the position's Sid, not
                // from the session.
                BuildGUIOfOtherKeyRelationships(objPosition.Sid);
			}
			catch(Exception ex) 
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
			finally
			{
			}
		}

        /// <summary>
        /// Adds an Other Key Relationships heading when the list has any rows, then one encoded,
        /// indented line for each row with non-empty text. A list that holds only blank entries
        /// still produces the heading on its own.
        /// </summary>
        private void BuildGUIOfOtherKeyRelationships(int jobPositionSid)
		{
			System.Collections.ArrayList arrOtherKeyRelationships = BrilaBex.DBUtils.CompanyDBUtil.RetrievePositionOtherKeyRelationships(jobPositionSid);
			
			if(arrOtherKeyRelationships.Count > 0)
			{
                phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<br>Other Key Relationships:"));
			}

			foreach(Brilabex.Admin.Biz.Entity.PositionOtherKeyRelationships objOtherKeyRelationship in arrOtherKeyRelationships)
			{
				if(objOtherKeyRelationship.KeyRelationships.ToString().Length > 0)
				{
                    phdPeporting.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<br><b>&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(objOtherKeyRelationship.KeyRelationships.ToString()) + "</b>"));
				}
			}
		}

        /// <summary>
        /// Lists objectives from COMPANY_OBJECTIVE_RESPONSIBILITY between an opening and a closing
        /// OL label. Each achievement is added as HTML-encoded text. A null achievement adds an
        /// empty label, and an empty string adds nothing. A missing or empty list hides
        /// pnlObjectives.
        /// </summary>
        public void bindObjectivesResponsiblity()
        {
            try
            {

                System.Collections.ArrayList arrPositionObjectiveRespons = null;
                if (BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_OBJECTIVE_RESPONSIBILITY", this.Session) != null)
                {
                    arrPositionObjectiveRespons = (System.Collections.ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_OBJECTIVE_RESPONSIBILITY", this.Session);
                }

                string strAchievement = null;

                if (arrPositionObjectiveRespons != null && arrPositionObjectiveRespons.Count > 0)
                {
                    phdResponsibility.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<OL>"));

                    foreach (Brilabex.Admin.Biz.Entity.PositionObjectives obj in arrPositionObjectiveRespons)
                    {
                        if (obj.ObjectiveSidAchievement != null)
                        {
                            if (obj.ObjectiveSidAchievement.ToString().Length > 0)
                            {
                                strAchievement = obj.ObjectiveSidAchievement.ToString();
                                phdResponsibility.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl(HttpUtility.HtmlEncode(strAchievement)));
                            }
                        }
                        else
                        {
                            phdResponsibility.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl(""));
                        }

                    }
                    phdResponsibility.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("</OL>"));
                }
                else
                {
                    pnlObjectives.Visible = false;
                }

            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
            finally
            {
            }

        }

		public void bindProfessionalQualification()
		{
		}

        /// <summary>
        /// Binds rptWinningAttrib directly to COMPANY_WINNING_ATTRIBUTES. Each row's ItemDataBound
        /// stores the attribute id in its checkbox's Value attribute, which
        /// BindSelectWinningAttributesCheckBox and UpdatePositionWinningAttributesFilters later
        /// match and read. With no data, pnlWinningAttrib is hidden and the repeater has no rows,
        /// so saving then writes no winning-attribute filters.
        /// </summary>
        public void bindWinningAttributes()
        {
            System.Collections.ArrayList arrWinningAttributes = null;
            try
            {
                if(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_WINNING_ATTRIBUTES", this.Session)!=null)
                {
                    arrWinningAttributes = (System.Collections.ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_WINNING_ATTRIBUTES", this.Session);
                }

                if(arrWinningAttributes!=null && arrWinningAttributes.Count > 0)
                {
                    rptWinningAttrib.DataSource =arrWinningAttributes;
                    rptWinningAttrib.DataBind();
                }
                else
                {
                    pnlWinningAttrib.Visible=false;
                }
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
            finally
            {
            }
        }

		/// <summary>
		/// Lists the non-empty strengths from POSITIONCHARACTER as encoded LI items inside an OL. A
		/// missing or empty list hides pnlPersonalCharacters.
		/// </summary>
		public void buildPersonalCharacters()
		{
            try
            {
                System.Collections.ArrayList arrPositionCharacter = null;
                if(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITIONCHARACTER", this.Session)!=null)
                {
                    arrPositionCharacter = (System.Collections.ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITIONCHARACTER", this.Session);
                }

                if(arrPositionCharacter!=null && arrPositionCharacter.Count > 0)
                {
                    phdPersonalCharater.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<OL>"));
                    foreach(Brilabex.Admin.Biz.Entity.PositionCharacter objPositionCharacter in arrPositionCharacter)
                    {
                        if (objPositionCharacter.strength.ToString().Length > 0)
                        {
                            phdPersonalCharater.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<li>" + HttpUtility.HtmlEncode(objPositionCharacter.strength.ToString()) + "</li>"));
                        }
                    }
                    phdPersonalCharater.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("</OL>"));
                }
                else
                {
                   pnlPersonalCharacters.Visible=false;
                }
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
            finally
            {
            }

		}

        /// <summary>
        /// Binds rptQualificationFormal to the POSITION_QUALIFICATIONS entries that have a degree
        /// name. objPositionQualifications starts as the first entry and is reassigned to each
        /// entry with a degree, so it ends as the last such entry. QualificationRetrieveSelectCheck
        /// takes the degree, certificate and major values from it for every row.
        /// </summary>
        public void buildFormalQualification()
        {
            bool bDegreeFlag = true;
            bool bPrefMajorFlag = true;

            try
            {
                System.Collections.ArrayList arrQualifications = null;

                if (BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_QUALIFICATIONS", this.Session) != null)
                {
                    arrQualifications = (System.Collections.ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_QUALIFICATIONS", this.Session);
                }

                if (arrQualifications != null && arrQualifications.Count > 0)
                {
                    System.Collections.ArrayList arrFormalQualification = new System.Collections.ArrayList();
                    
                    objPositionQualifications = ((Brilabex.Admin.Biz.Entity.PositionQualifications)arrQualifications[0]);
                    foreach (Brilabex.Admin.Biz.Entity.PositionQualifications objQual in arrQualifications)
                    {
                        // Entries without a degree name are skipped entirely. For the kept
                        // entries, an empty certificate clears bDegreeFlag and an empty preferred
                        // major clears bPrefMajorFlag; a single empty value in any kept entry is
                        // enough to clear its flag.
                        if (objQual.DegreeName.ToString().Length > 0)
                        {
                            objPositionQualifications = objQual;
                            objPositionQualifications.DegreeName = objQual.DegreeName.ToString();
                            if (objQual.ProfessionalCertificate.Length != 0)
                            {
                                objPositionQualifications.ProfessionalCertificate = objQual.ProfessionalCertificate.ToString();
                            }
                            else
                            {
                                bDegreeFlag = false;
                            }

                            if (objQual.PrefMajor.Length != 0)
                            {
                                objPositionQualifications.PrefMajor = objQual.PrefMajor.ToString();
                            }
                            else
                            {
                                bPrefMajorFlag = false;
                            }
                            arrFormalQualification.Add(objPositionQualifications);
                        }
                    }

                    // When no entry had a degree name, the repeater is not bound and
                    // pnlQualificaton stays visible. This differs from the missing-session case
                    // below, which hides the panel.
                    if (arrFormalQualification.Count > 0)
                    {
                        rptQualificationFormal.DataSource = arrFormalQualification;
                        rptQualificationFormal.DataBind();
                        // Controls[5] and Controls[7] are positions among the first row's child
                        // controls, literal markup included, so editing the item template shifts
                        // what they point at. The hiding applies to the first row only.
                        if (!bDegreeFlag)
                        {
                            this.rptQualificationFormal.Items[0].Controls[5].Visible = false;
                        }

                        if (!bPrefMajorFlag)
                        {
                            this.rptQualificationFormal.Items[0].Controls[7].Visible = false;
                        }
                    }
                }
                else
                {
                    pnlQualificaton.Visible = false;
                }
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Renders compensation from the first element of COMPANY_COMPENSATION into
        /// phdCompensation, adding a label pair for each non-zero or non-placeholder value. It
        /// caches that element in objPositionBenefits for the salary filter in BuildEntityFromGUI.
        /// A missing list hides pnlHCompensation. A list that is present but empty throws on the
        /// first index; the catch reports it and the panel stays shown with nothing in it.
        /// </summary>
        public void buildHCompensation()
        {
            try
            {
                {
                    if (BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_COMPENSATION", this.Session) != null)
                    {
                        arrayCompensation = (System.Collections.ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_COMPENSATION", this.Session);
                    }

                    if (null != arrayCompensation)
                    {
                        objPositionBenefits = (Brilabex.Admin.Biz.Entity.PositionBenefits)arrayCompensation[0];
                        // A zero base salary leaves out the range line. For example, a base of
                        // 50000 with an upper bound of 80000 renders the SalaryRange label, then
                        // 50000, the to.Text resource and 80000 in bold. The upper bound is
                        // printed even when it is zero.
                        if (0 != objPositionBenefits.AnnualBaseSalary)
                        {
                          
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl(this.GetLocalResourceObject("SalaryRange.Text").ToString()));
                            phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<b>&nbsp;" + Convert.ToString(objPositionBenefits.AnnualBaseSalary) + this.GetLocalResourceObject("to.Text").ToString() + objPositionBenefits.AnnualBaseSalaryTo.ToString() + "</b>"));
                        }

                        if (null != objPositionBenefits.CurrencyName)
                        {
                            // Both the English and the Chinese dropdown placeholder texts count as
                            // no currency; the Chinese one is trimmed before the comparison.
                            if (objPositionBenefits.CurrencyName != "--Select--" && objPositionBenefits.CurrencyName.ToString().Trim() != "--请选择--")
                            {
                                this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<b>&nbsp;" + objPositionBenefits.CurrencyName + "</b>"));
                            }
                        }

                        if (0 != objPositionBenefits.OverMonths)
                        {    
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl(this.GetLocalResourceObject("overCS.Text").ToString() + Convert.ToString(objPositionBenefits.OverMonths) + this.GetLocalResourceObject("monthsCS.Text").ToString()));
                        }
                 
                        // The US-equivalent line is the only one in this section with a filter
                        // checkbox. ToString("c") formats the amount in the current culture's
                        // currency; for example, 12000 under en-US gives $12,000.00, followed by
                        // the USDCS text. chkUsEquivalent is moved into the placeholder only here,
                        // so when usEquivalent is not positive it stays where the markup declared
                        // it.
                        if(objPositionBenefits.usEquivalent > 0)
                        {
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl(this.GetLocalResourceObject("MaximumSalary.Text").ToString()));
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<b>"+ (objPositionBenefits.usEquivalent.ToString("c")) + this.GetLocalResourceObject("USDCS.Text").ToString()));                   
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("&nbsp;-&nbsp;<img src=\"/en/UI/images/question14x14.gif\"  alt='You can select Salary as a required field. If you select, only candidates with equal or lower salary will be searched.'>"));
                            this.phdCompensation.Controls.Add(this.chkUsEquivalent);
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl(this.GetLocalResourceObject("KeySelectionCS.Text").ToString()));
                        
                        }

                        if (0 != objPositionBenefits.FixedBonus)
                        {
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl(this.GetLocalResourceObject("FixedBonus.Text").ToString()));
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<b>&nbsp;" + Convert.ToString(objPositionBenefits.FixedBonus) + "</b>"));
                        }

                        // The variable bonus rate is shown with a percent sign appended; for
                        // example, 15 becomes 15%.
                        if (0 != objPositionBenefits.VariableBonusRate)
                        {
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl(this.GetLocalResourceObject("BonusVariable.Text").ToString()));
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<b>&nbsp;" + Convert.ToString(objPositionBenefits.VariableBonusRate) + "%</b>"));                           
                        }

                        // The bonus basis is shown unless it is null or one of the two dropdown
                        // placeholder texts.
                        if (objPositionBenefits.VariableBonusBasisName != null && objPositionBenefits.VariableBonusBasisName != "--Select--" && objPositionBenefits.VariableBonusBasisName.Trim() != "--请选择--")
                        {
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<b>&nbsp;" + Convert.ToString(objPositionBenefits.VariableBonusBasisName) + "</b>"));
                        }

                        // Housing is free text and is HTML-encoded. The numeric amounts in the
                        // neighbouring blocks are written as plain numbers.
                        if (string.Empty != objPositionBenefits.Housing)
                        {
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl(this.GetLocalResourceObject("Housing.Text").ToString()));
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<b>&nbsp;" + HttpUtility.HtmlEncode(Convert.ToString(objPositionBenefits.Housing)) + "</b>"));
                        }

                        if (0 != objPositionBenefits.FixedCashAllowance)
                        {
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl(this.GetLocalResourceObject("CashAllowanceFixed.Text").ToString()));
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<b>&nbsp;" + Convert.ToString(objPositionBenefits.FixedCashAllowance) + "</b>"));
                        }

                        if (0 != objPositionBenefits.VariableCashAllowance)
                        {
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl(this.GetLocalResourceObject("CashAllowanceVariable.Text").ToString()));
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<b>&nbsp;" + Convert.ToString(objPositionBenefits.VariableCashAllowance) + "</b>"));
                        }

                        if (0 != objPositionBenefits.HousingAllowance)
                        {
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl(this.GetLocalResourceObject("HousingAllowance.Text").ToString()));
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<b>&nbsp;" + Convert.ToString(objPositionBenefits.HousingAllowance) + "</b>"));
                        }

                        // The stock-option placeholders have three dashes, unlike the two-dash
                        // currency and bonus-basis ones. Each comparison uses the exact text, so
                        // an empty string passes this test and is caught by the length check
                        // inside.
                        if ((objPositionBenefits.OptionStockPlan != null) && 
                            objPositionBenefits.OptionStockPlan != "---Select---" && objPositionBenefits.OptionStockPlan.Trim() != "---请选择---")
                        {
                            if (Convert.ToString(objPositionBenefits.OptionStockPlan).Length > 0)
                            {
                                this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl(this.GetLocalResourceObject("StockOptionsPlan.Text").ToString()));
                                this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("<b>&nbsp;" + HttpUtility.HtmlEncode(Convert.ToString(objPositionBenefits.OptionStockPlan)) + "</b>"));
                            }
                        }

                        // The Insurance heading appears when any of the four flags is set or Notes
                        // has text. Each set flag then adds a localized list item, and Notes is
                        // added last, HTML-encoded.
                        if (objPositionBenefits.IsMedInsurance ||
                            objPositionBenefits.IsDentalInsurance ||
                            objPositionBenefits.IsLifeInsurance ||
                            objPositionBenefits.IsDisabilityInsurance ||
                            (objPositionBenefits.Notes != null && objPositionBenefits.Notes.Length > 0))
                        {
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl(this.GetLocalResourceObject("Insurance.Text").ToString()));

                            if (objPositionBenefits.IsMedInsurance)
                            {
                                this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("&nbsp;&nbsp;&nbsp;<li><b>" + (this.GetLocalResourceObject("Medical.Text").ToString()) + "</b></li>"));
                            }

                            if (objPositionBenefits.IsDentalInsurance)
                            {
                                this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("&nbsp;&nbsp;&nbsp;<li><b>" + (this.GetLocalResourceObject("Dental.Text").ToString()) + "</b></li>"));
                            }

                            if (objPositionBenefits.IsLifeInsurance)
                            {
                            this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("&nbsp;&nbsp;&nbsp;<li><b>" + (this.GetLocalResourceObject("Life.Text").ToString()) + "</b></li>"));
                            }

                            if (objPositionBenefits.IsDisabilityInsurance)
                            {
                                this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("&nbsp;&nbsp;&nbsp;<li><b>" + (this.GetLocalResourceObject("Disability.Text").ToString()) + "</b></li>"));
                            }

                            if (null != objPositionBenefits.Notes)
                            {
                                if (objPositionBenefits.Notes.Length > 0)
                                {
                                    this.phdCompensation.Controls.Add(BrilaBex.BusinessRules.Services.BuildLabelControl("&nbsp;&nbsp;&nbsp;<li><b>" + HttpUtility.HtmlEncode(objPositionBenefits.Notes) + "</b></li>"));

                                }
                            }
                        }
                    }
                    else
                    {
                        pnlHCompensation.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Loads the languages for the current company and position into the language field, then
        /// binds rptLanguage to copies that carry only the name, skipping entries whose name is
        /// empty. A null or empty result hides pnlLanguage. A result in which every name is empty
        /// leaves the panel visible with an unbound repeater.
        /// </summary>
        public void BindLanguage()
        {

            object strDinSid = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", this.Session);
            object strCompanySid = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID", this.Session);


            // The ids come straight from the session, so a missing entry converts to 0. The other
            // literal arguments are passed as they stand.
            language = (BrilaBex.DBUtils.GeneralDBUtil.Language(0, 0, Convert.ToInt32(strCompanySid), Convert.ToInt32(strDinSid), 0, 0, true, false, false, 0, GetGlobalResourceObject("Resources", "Lingo").ToString()));
            if (language != null && language.Count > 0)
            {
                bool bIsNotNull = false;

                System.Collections.ArrayList arrLanguage = new System.Collections.ArrayList();

                foreach (Brilabex.Admin.Biz.Entity.Common.LanguageEntity lang in language)
                {
                    if (lang.Language.ToString().Length > 0)
                    {
                        bIsNotNull = true;
                    }
                }
                if (bIsNotNull)
                {
                    foreach (Brilabex.Admin.Biz.Entity.Common.LanguageEntity lang in language)
                    {
                        if (lang.Language.ToString().Length > 0)
                        {
                            // Only the Language text is copied. rptLanguage_ItemDataBound
                            // therefore sees entities with no ids, and
                            // UpdatePositionFilterLanguage takes LanguageDialectSid from the
                            // original language list instead.
                            Brilabex.Admin.Biz.Entity.Common.LanguageEntity obj = new Brilabex.Admin.Biz.Entity.Common.LanguageEntity();
                            obj.Language = lang.Language.ToString();
                            arrLanguage.Add(obj);
                        }
                    }
                }

                if (arrLanguage.Count > 0)
                {
                    rptLanguage.DataSource = arrLanguage;
                    rptLanguage.DataBind();
                }
            }
            else
            {
                pnlLanguage.Visible=false;
            }
        }
        #endregion

        #region save attributes
        /// <summary>
        /// Writes the filter choices for jobPositionSid. It loads the existing PositionFilters or
        /// starts a new one, overwrites the location and salary flags from the GUI, and collects
        /// one qualification filter per qualification row. It then inserts or updates depending on
        /// whether Sid is -1, and finally saves the language and winning-attribute choices. Every
        /// input comes from fields and repeaters that Page_Load fills, so it must run after
        /// Page_Load in the same request.
        /// </summary>
        public void save(string lingo)
        {
            Brilabex.Admin.Biz.Entity.PositionFilters objPositionFilters = null;
            objPositionFilters = new Brilabex.Admin.Biz.Entity.PositionFilters();
            System.Collections.ArrayList arrSelect = new System.Collections.ArrayList();
            arrSelect = BrilaBex.DBUtils.CompanyDBUtil.RetrievePositionFilters(jobPositionSid, lingo);
            if (arrSelect.Count != 0)
            {
                objPositionFilters = (Brilabex.Admin.Biz.Entity.PositionFilters)arrSelect[0];
            }

            BuildEntityFromGUI(objPositionFilters);
            System.Collections.ArrayList arrPositionQualificationFilters = new System.Collections.ArrayList();
            arrPositionQualificationFilters = QualificationRetrieveSelectCheck();

            // A Sid of -1 marks a record that has not been stored yet. The record returned by
            // Insert or Update replaces the local one, so its Sid is the one passed to
            // UpdatePositionFilterLanguage.
            if (objPositionFilters.Sid == -1)
            {
                objPositionFilters = BrilaBex.DBUtils.CompanyDBUtil.InsertPositionFilters(objPositionFilters, arrPositionQualificationFilters);
                if (arrPositionQualificationFilters.Count != 0)
                {
                    Brilabex.Admin.Biz.Entity.PositionQualificationFilters objPositionQualificationFilters = (Brilabex.Admin.Biz.Entity.PositionQualificationFilters)arrPositionQualificationFilters[0];
                    int count = arrPositionQualificationFilters.Count;

                    // After the insert or update, each qualification filter's preferred-major flag
                    // and text are stored by that filter's Sid, with one call per row.
                    for (int index = 0; index <= count - 1; index++)
                    {
                        objPositionQualificationFilters = (Brilabex.Admin.Biz.Entity.PositionQualificationFilters)arrPositionQualificationFilters[index];
                        BrilaBex.DBUtils.PositionQualificationFiltersDBUtil.UpdatePositionQualificationFiltersPrefMajorInfo(objPositionQualificationFilters.Sid, objPositionQualificationFilters.IsPrefMajor, objPositionQualificationFilters.PrefMajor);
                    }
                }
            }
            else
            {
                objPositionFilters = BrilaBex.DBUtils.CompanyDBUtil.UpdatePositionFilters(objPositionFilters, arrPositionQualificationFilters);
                if (arrPositionQualificationFilters.Count != 0)
                {
                    Brilabex.Admin.Biz.Entity.PositionQualificationFilters objPositionQualificationFilters = (Brilabex.Admin.Biz.Entity.PositionQualificationFilters)arrPositionQualificationFilters[0];
                    int count = arrPositionQualificationFilters.Count;

                    for (int index = 0; index <= count - 1; index++)
                    {
                        objPositionQualificationFilters = (Brilabex.Admin.Biz.Entity.PositionQualificationFilters)arrPositionQualificationFilters[index];
                        BrilaBex.DBUtils.PositionQualificationFiltersDBUtil.UpdatePositionQualificationFiltersPrefMajorInfo(objPositionQualificationFilters.Sid, objPositionQualificationFilters.IsPrefMajor, objPositionQualificationFilters.PrefMajor);
                    }
                }
            }

            UpdatePositionFilterLanguage(objPositionFilters.Sid, objPositionFilters);
            UpdatePositionWinningAttributesFilters();
        }

        /// <summary>
        /// Splits the winning-attribute rows into checked and unchecked ids, each joined with
        /// commas. For example, rows with Value 4, 7 and 9, where 4 and 9 are checked, give insert
        /// "4,9" and delete "7" once the trailing comma is cut. The DB call is skipped only when
        /// the repeater has no rows.
        /// </summary>
        private void UpdatePositionWinningAttributesFilters()
        {
            string iWinningAttributesSid_Insert = string.Empty;
            string iWinningAttributesSid_Delete = string.Empty;

            int count = rptWinningAttrib.Items.Count;
            System.Web.UI.WebControls.CheckBox obj;

            for (int index = 0; index < count; index++)
            {
                obj = ((CheckBox)rptWinningAttrib.Items[index].FindControl("chkWinningAttributes"));

                if (obj.Checked)
                {
                    // Value holds the WinningAttributesSid written by
                    // rptWinningAttrib_ItemDataBound.
                    iWinningAttributesSid_Insert = iWinningAttributesSid_Insert + obj.Attributes["Value"] + ",";
                }
                else
                {
                    iWinningAttributesSid_Delete = iWinningAttributesSid_Delete + obj.Attributes["Value"] + ",";
                }

            }

            if (iWinningAttributesSid_Insert.Length > 0)
            {
                iWinningAttributesSid_Insert = iWinningAttributesSid_Insert.Substring(0, (iWinningAttributesSid_Insert.Length - 1));
            }

            if (iWinningAttributesSid_Delete.Length > 0)
            {
                iWinningAttributesSid_Delete = iWinningAttributesSid_Delete.Substring(0, (iWinningAttributesSid_Delete.Length - 1));
            }


            if (iWinningAttributesSid_Insert.Length > 0 || iWinningAttributesSid_Delete.Length > 0)
            {
                BrilaBex.DBUtils.PositionFiltersDBUtil.InsertWinningAttributesFilters(jobPositionSid, iWinningAttributesSid_Insert, iWinningAttributesSid_Delete);
            }
        }

        /// <summary>
        /// Copies the location and salary choices into the filter entity passed in by save. The
        /// hiring-company-size filter is always switched off. Any error is reported and the entity
        /// is left with whatever had been set before the failure.
        /// </summary>
        public void BuildEntityFromGUI(Brilabex.Admin.Biz.Entity.BaseBusinessObject objBusinessObject)
        {
            try
            {
                Brilabex.Admin.Biz.Entity.PositionFilters objPositionFilters = (Brilabex.Admin.Biz.Entity.PositionFilters)objBusinessObject;

                if (null == objPositionFilters)
                {
                    objPositionFilters = new Brilabex.Admin.Biz.Entity.PositionFilters();
                }

                // The filter is always tied to the id read in Page_Load, replacing whatever the
                // loaded record held.
                objPositionFilters.JobPositionSid = this.jobPositionSid;

                objPositionFilters.IsHiringCompanySize = false;
                objPositionFilters.HiringCompanySizeId = 0;

                // Only the first province's coverage id is stored, however many provinces are
                // listed. Without objPositionCompany, a checked box leaves the loaded values
                // untouched.
                if (this.chkPositionLocation.Checked == true)
                {
                    if (null != objPositionCompany)
                    {
                        Brilabex.Admin.Biz.Entity.PositionCompanyGeographies objPositionCompanyGeographies = (Brilabex.Admin.Biz.Entity.PositionCompanyGeographies)objPositionCompany.ProvinceList[0];
                        objPositionFilters.IsGeographicalCoverage1 = true;
                        objPositionFilters.GeographicalCoverageId1 = objPositionCompanyGeographies.GeogCoverageSid;
                    }
                }
                else
                {
                    objPositionFilters.IsGeographicalCoverage1 = false;
                    objPositionFilters.GeographicalCoverageId1 = 0;
                }


                // The salary filter id is the US-equivalent amount converted to int.
                // Convert.ToInt32 rounds a fractional value to the nearest whole number, with
                // halves going to the even number; for example, 12000.5 becomes 12000.
                if (this.chkUsEquivalent.Checked == true)
                {
                    if (null != objPositionCompany)
                    {
                       
                        objPositionFilters.IsSalaryRange = true;

                        objPositionFilters.SalaryRangeId = Convert.ToInt32(objPositionBenefits.usEquivalent);
                    }
                }
                else
                {
                    objPositionFilters.IsSalaryRange = false;
                    objPositionFilters.SalaryRangeId = 0;
                }
            }
            catch (Exception ex)
            {

                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Parses positionSid from the query string. An empty value keeps -1. A non-numeric value
        /// throws inside the try, the error is reported, and -1 is returned.
        /// </summary>
        private int GetPositionSidFromQueryString()
        {
            int jobPositionSid = -1;
            string strJobPositionSid = string.Empty;

            try
            {
                strJobPositionSid = Request.QueryString.Get("positionSid");
                if (string.Empty != strJobPositionSid)
                {
                    jobPositionSid = Convert.ToInt32(strJobPositionSid);
                }
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
            return jobPositionSid;
        }

        /// <summary>
        /// Maps the first three rptLanguage rows to the fixed LanguageSid0, LanguageSid1 and
        /// LanguageSid2 slots. A checked row stores the LanguageDialectSid of the entry at the same
        /// index in the unfiltered language list; an unchecked row stores false and 0. Rows past
        /// the third are ignored, and with fewer than three rows the remaining slots keep what the
        /// entity already held. Ids and flags are then written by two separate DB calls.
        /// </summary>
        private void UpdatePositionFilterLanguage(int sid, Brilabex.Admin.Biz.Entity.PositionFilters objPositionFilters)
        {
            int count = rptLanguage.Items.Count;

            object strDinSid = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", this.Session);
            object strCompanySid = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_SID", this.Session);

            System.Web.UI.WebControls.CheckBox chkLanguage;
            for (int index = 0; index <= count - 1; index++)
            {
                chkLanguage = ((CheckBox)rptLanguage.Items[index].FindControl("chkLanguage"));

                if(index==0)
                {
                   if(chkLanguage.Checked)
                   {
                        objPositionFilters.IsLanguageSid0=true;
                        Brilabex.Admin.Biz.Entity.Common.LanguageEntity objLanguage=new Brilabex.Admin.Biz.Entity.Common.LanguageEntity();
                        objLanguage=(Brilabex.Admin.Biz.Entity.Common.LanguageEntity)language[index];
                        objPositionFilters.LanguageSid0Id=objLanguage.LanguageDialectSid; 
                   }
                   else
                   {
                        objPositionFilters.IsLanguageSid0=false;
                        objPositionFilters.LanguageSid0Id=0;
                   }
                }

                if(index==1)
                {
                   if(chkLanguage.Checked)
                   {
                        objPositionFilters.IsLanguageSid1=true;
                        Brilabex.Admin.Biz.Entity.Common.LanguageEntity objLanguage=new Brilabex.Admin.Biz.Entity.Common.LanguageEntity();
                        objLanguage=(Brilabex.Admin.Biz.Entity.Common.LanguageEntity)language[index];
                        objPositionFilters.LanguageSid1Id=objLanguage.LanguageDialectSid; 
                   }
                   else
                   {
                        objPositionFilters.IsLanguageSid1=false;
                        objPositionFilters.LanguageSid1Id=0;
                   }
                }
                if(index==2)
                {
                   if(chkLanguage.Checked)
                   {
                        objPositionFilters.IsLanguageSid2=true;
                        Brilabex.Admin.Biz.Entity.Common.LanguageEntity objLanguage=new Brilabex.Admin.Biz.Entity.Common.LanguageEntity();
                        objLanguage=(Brilabex.Admin.Biz.Entity.Common.LanguageEntity)language[index];
                        objPositionFilters.LanguageSid2Id=objLanguage.LanguageDialectSid; 
                   }
                   else
                   {
                        objPositionFilters.IsLanguageSid2=false;
                        objPositionFilters.LanguageSid2Id=0;
                   }
                }
            }
			
            BrilaBex.DBUtils.GeneralDBUtil.UpdatePositionFilterLanguage(sid,objPositionFilters.LanguageSid0Id,objPositionFilters.LanguageSid1Id,objPositionFilters.LanguageSid2Id);

            BrilaBex.DBUtils.PositionFiltersDBUtil.UpdatePositionFiltersIsLanguageInfo(sid,objPositionFilters.IsLanguageSid0,objPositionFilters.IsLanguageSid1,objPositionFilters.IsLanguageSid2);
        }

        /// <summary>
        /// Follows the same slot mapping as UpdatePositionFilterLanguage, but for the chkDialect
        /// boxes and DialectId. A checked box whose entry has DialectId 0 is stored as not
        /// selected.
        /// </summary>
        [Obsolete("UpdatePositionFilterDialect method no longer used")]
        private void UpdatePositionFilterDialect(int sid, Brilabex.Admin.Biz.Entity.PositionFilters objPositionFilters)
        {
            int count = rptLanguage.Items.Count;

            System.Web.UI.WebControls.CheckBox chkDialect;

            for (int index = 0; index <= count - 1; index++)
            {
                chkDialect = ((CheckBox)rptLanguage.Items[index].FindControl("chkDialect"));

                if (index == 0)
                {
                    if (chkDialect.Checked)
                    {
                        objPositionFilters.IsDialectSid0 = true;
                        Brilabex.Admin.Biz.Entity.Common.LanguageEntity objLanguage = new Brilabex.Admin.Biz.Entity.Common.LanguageEntity();
                        objLanguage = (Brilabex.Admin.Biz.Entity.Common.LanguageEntity)language[index];
                        objPositionFilters.DialectSid0Id = objLanguage.DialectId;
                        if (objLanguage.DialectId == 0) objPositionFilters.IsDialectSid0 = false;
                    }
                    else
                    {
                        objPositionFilters.IsDialectSid0 = false;
                        objPositionFilters.DialectSid0Id = 0;
                    }
                }

                if (index == 1)
                {
                    if (chkDialect.Checked)
                    {
                        objPositionFilters.IsDialectSid1 = true;
                        Brilabex.Admin.Biz.Entity.Common.LanguageEntity objLanguage = new Brilabex.Admin.Biz.Entity.Common.LanguageEntity();
                        objLanguage = (Brilabex.Admin.Biz.Entity.Common.LanguageEntity)language[index];
                        objPositionFilters.DialectSid1Id = objLanguage.DialectId;
                        if (objLanguage.DialectId == 0) objPositionFilters.IsDialectSid1 = false;
                    }
                    else
                    {
                        objPositionFilters.IsLanguageSid1 = false;
                        objPositionFilters.DialectSid1Id = 0;
                    }
                }
                if (index == 2)
                {
                    if (chkDialect.Checked)
                    {
                        objPositionFilters.IsDialectSid2 = true;
                        Brilabex.Admin.Biz.Entity.Common.LanguageEntity objLanguage = new Brilabex.Admin.Biz.Entity.Common.LanguageEntity();
                        objLanguage = (Brilabex.Admin.Biz.Entity.Common.LanguageEntity)language[index];
                        objPositionFilters.DialectSid2Id = objLanguage.DialectId;
                        if (objLanguage.DialectId == 0) objPositionFilters.IsDialectSid2 = false;
                    }
                    else
                    {
                        objPositionFilters.IsLanguageSid2 = false;
                        objPositionFilters.DialectSid2Id = 0;
                    }
                }
            }
			
            BrilaBex.DBUtils.PositionFiltersDBUtil.UpdatePositionFiltersDialectInfo(sid,objPositionFilters.IsDialectSid0,objPositionFilters.IsDialectSid1,objPositionFilters.IsDialectSid2,objPositionFilters.DialectSid0Id,objPositionFilters.DialectSid1Id,objPositionFilters.DialectSid2Id);
        }

        /// <summary>
        /// Builds one PositionQualificationFilters for each rptQualificationFormal row from its
        /// three checkboxes, taking the ids and major text from objPositionQualifications for every
        /// row. A checked box whose stored value is the "---" placeholder keeps that value but has
        /// its flag cleared. If a row throws, the error is reported and the filters gathered so far
        /// are returned.
        /// </summary>
        private System.Collections.ArrayList QualificationRetrieveSelectCheck()
        {

            Brilabex.Admin.Biz.Entity.PositionQualificationFilters objPositionQF = new Brilabex.Admin.Biz.Entity.PositionQualificationFilters();
            System.Collections.ArrayList arrPositionQualificationFilters = new System.Collections.ArrayList();
            try
            {
                int count = rptQualificationFormal.Items.Count;

                System.Web.UI.WebControls.CheckBox chkDegree;
                System.Web.UI.WebControls.CheckBox chkCertification;
                System.Web.UI.WebControls.CheckBox chkPrefMajor;

                for (int index = 0; index <= count - 1; index++)
                {
                    objPositionQF = new Brilabex.Admin.Biz.Entity.PositionQualificationFilters();
                    chkDegree = ((CheckBox)rptQualificationFormal.Items[index].FindControl("chkDegree"));
                    chkCertification = ((CheckBox)rptQualificationFormal.Items[index].FindControl("chkCertification"));
                    chkPrefMajor = ((CheckBox)rptQualificationFormal.Items[index].FindControl("chkPrefMajor"));

                    // A checked degree box is recorded only when objPositionCompany was loaded.
                    // Otherwise the new entity keeps its default degree values.
                    if (chkDegree.Checked)
                    {
                        if (null != objPositionCompany)
                        {
                            objPositionQF.IsDegree = true;
                            objPositionQF.DegreeSid = objPositionQualifications.DegreeSid;
                        }
                    }
                    else
                    {
                        objPositionQF.IsDegree = false;
                        objPositionQF.DegreeSid = 0;
                    }

                    if (chkPrefMajor.Checked)
                    {
                        objPositionQF.IsPrefMajor = true;
                        objPositionQF.PrefMajor = objPositionQualifications.PrefMajor;
                        if (objPositionQualifications.PrefMajor == "---") objPositionQF.IsPrefMajor = false;
                    }
                    else
                    {
                        objPositionQF.IsPrefMajor = false;
                        objPositionQF.PrefMajor = "";
                    }

                    if (chkCertification.Checked)
                    {
                        objPositionQF.IsProfCert = true;
                        objPositionQF.ProfCertId = objPositionQualifications.ProfCertSid;
                        if (objPositionQualifications.ProfessionalCertificate == "---") objPositionQF.IsProfCert = false;
                    }
                    else
                    {
                        objPositionQF.IsProfCert = false;
                        objPositionQF.ProfCertId = 0;
                    }

                    arrPositionQualificationFilters.Add(objPositionQF);
                }

            }
            catch (Exception ex)
            {

                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }

            return arrPositionQualificationFilters;
        }

        /// <summary>
        /// Header, footer and separator rows carry no data item and are skipped. Item rows get the
        /// language name in the checkbox's Value attribute.
        /// </summary>
        private void rptLanguage_ItemDataBound(Object sender, RepeaterItemEventArgs e)
        {
            object objRptItem = null;
            Brilabex.Admin.Biz.Entity.Common.LanguageEntity objLanguageEntity = null;

            try
            {
                switch (e.Item.ItemType)
                {
                    case ListItemType.Header:
                    case ListItemType.Footer:
                    case ListItemType.Separator:
                        return;
                    default:
                        break;

                }

                objRptItem = e.Item.DataItem;
                System.Web.UI.WebControls.CheckBox chkLanguage = (System.Web.UI.WebControls.CheckBox)e.Item.FindControl("chkLanguage");
                if (null != objRptItem)
                {
                    objLanguageEntity = (Brilabex.Admin.Biz.Entity.Common.LanguageEntity)objRptItem;
                    chkLanguage.Attributes["Value"] = objLanguageEntity.Language.ToString();
                }
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// The i-th stored filter sets the degree, certificate and major boxes of the i-th repeater
        /// row, matched by position alone; the inner loop runs exactly once. More stored filters
        /// than rows would index past Items and throw. With no try here, that exception reaches
        /// Page_Load's catch and skips the remaining restore steps.
        /// </summary>
        private void BindSelectQualificationCheckBox(System.Collections.ArrayList arrPositionQualificationFilters)
        {
            if (rptQualificationFormal.Items.Count != 0)
            {
                Brilabex.Admin.Biz.Entity.PositionQualificationFilters objPositionQualificationFilters = null;
                for (int i = 0; i <= arrPositionQualificationFilters.Count - 1; i++)
                {

                    objPositionQualificationFilters = (Brilabex.Admin.Biz.Entity.PositionQualificationFilters)arrPositionQualificationFilters[i];

                    System.Web.UI.WebControls.CheckBox chkDegree, chkCertification, chkPrefMajor;
                    for (int j = i; j <= i; j++)
                    {

                        chkDegree = ((CheckBox)rptQualificationFormal.Items[j].FindControl("chkDegree"));
                        if (objPositionQualificationFilters.IsDegree)
                        {
                            chkDegree.Checked = true;
                        }
                        else
                        {
                            chkDegree.Checked = false;
                        }

                        chkCertification = ((CheckBox)rptQualificationFormal.Items[j].FindControl("chkCertification"));
                        if (objPositionQualificationFilters.IsProfCert)
                        {
                            chkCertification.Checked = true;
                        }
                        else
                        {
                            chkCertification.Checked = false;
                        }

                        chkPrefMajor = ((CheckBox)rptQualificationFormal.Items[j].FindControl("chkPrefMajor"));
                        if (objPositionQualificationFilters.IsPrefMajor)
                        {
                            chkPrefMajor.Checked = true;
                        }
                        else
                        {
                            chkPrefMajor.Checked = false;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Loads the saved qualification filters for the given PositionFilters Sid. The first loop
        /// leaves the last record in objPositionQualificationFilters, and only that record receives
        /// the preferred-major flag and text from SelectPositionQualificationFiltersPrefMajorInfo,
        /// where the last returned row wins. A non-empty list is then passed to
        /// BindSelectQualificationCheckBox.
        /// </summary>
        private void RetrievePositionQualificationFilters(Brilabex.Admin.Biz.Entity.PositionFilters objPositionFilters)
        {
            System.Collections.ArrayList arrSelectPositionQualificationFilters = null;

            arrSelectPositionQualificationFilters = BrilaBex.DBUtils.CompanyDBUtil.RetrievePositionQualificationFilters(objPositionFilters.Sid);

            if (null != arrSelectPositionQualificationFilters)
            {
                if (arrSelectPositionQualificationFilters.Count > 0)
                {
                    Brilabex.Admin.Biz.Entity.PositionQualificationFilters objPositionQualificationFilters = null;
                    for (int i = 0; i <= arrSelectPositionQualificationFilters.Count - 1; i++)
                    {
                        objPositionQualificationFilters = (Brilabex.Admin.Biz.Entity.PositionQualificationFilters)arrSelectPositionQualificationFilters[i];
                    }

                   Brilabex.Admin.Biz.Entity.PositionQualificationFiltersBizEntity objPositionQualificationFiltersPrefMajor;
                    System.Collections.ArrayList arrPositionQualificationFiltersPrefMajor = BrilaBex.DBUtils.PositionQualificationFiltersDBUtil.SelectPositionQualificationFiltersPrefMajorInfo(objPositionQualificationFilters.Sid);
                     
                    for (int i = 0; i < arrPositionQualificationFiltersPrefMajor.Count; i++)
                    {
                        objPositionQualificationFiltersPrefMajor = (Brilabex.Admin.Biz.Entity.PositionQualificationFiltersBizEntity)arrPositionQualificationFiltersPrefMajor[i];
                        objPositionQualificationFilters.IsPrefMajor = objPositionQualificationFiltersPrefMajor.IsPrefMajor;
                        objPositionQualificationFilters.PrefMajor = objPositionQualificationFiltersPrefMajor.PrefMajor;
                    }
                }
            }

            if (null != arrSelectPositionQualificationFilters)
            {
                if (arrSelectPositionQualificationFilters.Count > 0)
                {
                    BindSelectQualificationCheckBox(arrSelectPositionQualificationFilters);
                }
            }

        }
        
        /// <summary>
        /// Returns the PositionFilters list for the jobPositionSid field. If the DB call throws,
        /// the error is reported and null is returned.
        /// </summary>
        public System.Collections.ArrayList RetriveEntityByPositionId(int iPositionSid, string lingo)
		{
            System.Collections.ArrayList arrPositionEntity = null;

            try
            {
                Brilabex.Admin.Biz.Entity.PositionFilters objPositionFilters = null;

                arrPositionEntity = BrilaBex.DBUtils.CompanyDBUtil.RetrievePositionFilters(jobPositionSid, lingo);

                if (null != arrPositionEntity)
                {
                    if (arrPositionEntity.Count > 0)
                    {
                        objPositionFilters = (Brilabex.Admin.Biz.Entity.PositionFilters)arrPositionEntity[0];
                    }
                }
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }

            return arrPositionEntity;
		}
        #endregion
        
        #region QualificationDataBind

        //call for formalQualificaton
        private void rptQualificationFormal_ItemDataBound(Object sender, RepeaterItemEventArgs e)
        {
            object objRptItem;
            Brilabex.Admin.Biz.Entity.PositionQualifications objPositionQualification = null;
            try
            {
                switch (e.Item.ItemType)
                {
                    case ListItemType.Header:
                    case ListItemType.Footer:
                    case ListItemType.Separator:
                        return;
                    default:
                        break;

                }

                // Stores the degree id, certificate id and preferred-major text in the three
                // checkboxes' Value attributes. A null PrefMajor makes ToString throw; the error
                // is reported and that row keeps the values already set.
                objRptItem = e.Item.DataItem;
                System.Web.UI.WebControls.CheckBox chkDegree = (System.Web.UI.WebControls.CheckBox)e.Item.FindControl("chkDegree");
                System.Web.UI.WebControls.CheckBox chkCertification = (System.Web.UI.WebControls.CheckBox)e.Item.FindControl("chkCertification");
                System.Web.UI.WebControls.CheckBox chkPrefMajor = (System.Web.UI.WebControls.CheckBox)e.Item.FindControl("chkPrefMajor");

                if (null != objRptItem)
                {
                    objPositionQualification = (Brilabex.Admin.Biz.Entity.PositionQualifications)objRptItem;
                    chkDegree.Attributes["Value"] = objPositionQualification.DegreeSid.ToString();
                    chkCertification.Attributes["Value"] = objPositionQualification.ProfCertSid.ToString();
                    chkPrefMajor.Attributes["Value"] = objPositionQualification.PrefMajor.ToString(); 
                }
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
        }
        #endregion
		
        #region Dialect and UsEquivalent BackEnd
		
        /// <summary>
        /// Sets the location and salary boxes from each filter record in turn, so the last record
        /// decides. An empty list leaves both boxes as they are.
        /// </summary>
        private void BindSelectUSEquivalentCheckBox(System.Collections.ArrayList arrFilterScreen)
        {
            Brilabex.Admin.Biz.Entity.PositionFilters objPositionFilters = null;

            for (int count = 0; count <= (arrFilterScreen.Count - 1); count++)
            {
                objPositionFilters = (Brilabex.Admin.Biz.Entity.PositionFilters)arrFilterScreen[count];

                if (objPositionFilters.IsGeographicalCoverage1)
                {
                    chkPositionLocation.Checked = true;
                }
                else
                {
                    chkPositionLocation.Checked = false;
                }

                if (objPositionFilters.IsSalaryRange)
                {
                    chkUsEquivalent.Checked = true;
                }
                else
                {
                    chkUsEquivalent.Checked = false;
                }
            }
        }

        /// <summary>
        /// Each stored record sets the checkboxes of the first three language rows from
        /// IsLanguageSid0, IsLanguageSid1 and IsLanguageSid2. A later record overwrites an earlier
        /// one, and rows beyond the third are never touched. Both checked and unchecked states are
        /// written, so this can also clear boxes.
        /// </summary>
        private void BindSelectLanguageDialectCheckBox(System.Collections.ArrayList arrLanguageDialectInfo)
        {
            Brilabex.Admin.Biz.Entity.PositionFiltersBizEntity objPositionFiltersBizEntity;
            int count = rptLanguage.Items.Count;
            System.Web.UI.WebControls.CheckBox chkLanguage;
            for (int i = 0; i <= arrLanguageDialectInfo.Count - 1; i++)
            {
                objPositionFiltersBizEntity = (Brilabex.Admin.Biz.Entity.PositionFiltersBizEntity)arrLanguageDialectInfo[i];
                for (int k = 0; k < count; k++)
                {
                    chkLanguage = ((CheckBox)rptLanguage.Items[k].FindControl("chkLanguage"));
                    if (k == 0)
                    {
                        if (objPositionFiltersBizEntity.IsLanguageSid0)
                        {
                            chkLanguage.Checked = true;
                        }
                        else
                        {
                            chkLanguage.Checked = false;
                        }
                    }
                    else if (k == 1)
                    {
                        if (objPositionFiltersBizEntity.IsLanguageSid1)
                        {
                            chkLanguage.Checked = true;
                        }
                        else
                        {
                            chkLanguage.Checked = false;
                        }
                    }

                    else if (k == 2)
                    {
                        if (objPositionFiltersBizEntity.IsLanguageSid2)
                        {
                            chkLanguage.Checked = true;
                        }
                        else
                        {
                            chkLanguage.Checked = false;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Checks every winning-attribute row whose Value equals a stored WinningAttributesSid,
        /// stopping at the first match for each record. It only ever sets boxes and never clears
        /// them, so a row missing from the stored list keeps the state it already had.
        /// </summary>
        void BindSelectWinningAttributesCheckBox(System.Collections.ArrayList arrWinningAttributesFilters)
        {
            Brilabex.Admin.Biz.Entity.PositionWinningAttributesFiltersEntity objPositionWinningAttributesFiltersEntity;
            int count = rptWinningAttrib.Items.Count;
            System.Web.UI.WebControls.CheckBox chkWinningAttributesDialect;
            for (int i = 0; i <= arrWinningAttributesFilters.Count - 1; i++)
            {
                objPositionWinningAttributesFiltersEntity = (Brilabex.Admin.Biz.Entity.PositionWinningAttributesFiltersEntity)arrWinningAttributesFilters[i];
                for (int k = 0; k < count; k++)
                {
                    chkWinningAttributesDialect = ((CheckBox)rptWinningAttrib.Items[k].FindControl("chkWinningAttributes"));

                    // The ids are compared as text, so both sides must produce the same string;
                    // for example, "12" matches only "12".
                    if (chkWinningAttributesDialect.Attributes["Value"] == objPositionWinningAttributesFiltersEntity.WinningAttributesSid.ToString())
                    {
                        chkWinningAttributesDialect.Checked = true;
                        break;
                    }
                }

            }

        }
        #endregion

        #region bind methods

        /// <summary>
        /// Stores WinningAttributesSid as text in the checkbox's Value attribute. That text is how
        /// stored filters find their row when restoring and how the save step reads which ids were
        /// chosen.
        /// </summary>
        private void rptWinningAttrib_ItemDataBound(Object sender, RepeaterItemEventArgs e)
        {
            object objRptItem;
            Brilabex.Admin.Biz.Entity.PositionWinningAttributes objPos = null;

            try
            {
                switch (e.Item.ItemType)
                {
                    case ListItemType.Header:
                    case ListItemType.Footer:
                    case ListItemType.Separator:
                        return;
                    default:
                        break;

                }
                
                objRptItem = e.Item.DataItem;
                System.Web.UI.WebControls.CheckBox chkWinningAttributes = (System.Web.UI.WebControls.CheckBox)e.Item.FindControl("chkWinningAttributes");

                if (null != objRptItem)
                {
                    objPos = (Brilabex.Admin.Biz.Entity.PositionWinningAttributes)objRptItem;
                    chkWinningAttributes.Attributes["Value"] = objPos.WinningAttributesSid.ToString();
                }
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
        }
        #endregion
	}
}
