/*
 * Renders a candidate's resume summary as one panel per section, using the candidate id held in
 * the session. Page_Load reads that id and the display language, wires the print links, then calls
 * one loader per section. Most loaders ask a shared RetrieveCandidateInfo to fill a session item,
 * read it back, and then either bind a repeater or append table rows through AddDispInfo, hiding
 * the panel when nothing comes back. A request with a query string is treated as company-side;
 * without an application or invitation for the session's position, the name, personal details,
 * reference values and flagged company names may be replaced by placeholder text. Two image
 * buttons keep or discard items converted from an uploaded resume.
 */
namespace BrilaBex.UI.Candidate
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using Brilabex.Admin.Biz.Entity;
	using BrilaBex.BusinessRules;
	using BrilaBex.CommonClasses;
	using BrilaBex.DBUtils;

	/// <summary>
	///		Summary description for SummaryTest.
	/// </summary>
	public class SummaryTest : System.Web.UI.UserControl
	{
		/// <summary>
		/// Backing field for ShowHidePrintButton. It is false by default, so the print labels stay
		/// hidden unless the hosting page sets the property before Load.
		/// </summary>
		bool _showHidePrintButton=false;
		/// <summary>
		/// Backing field for ShowResumeSamplePart, which decides whether pnlResumeSample is shown
		/// on the first request.
		/// </summary>
		bool _showResumeSamplePart = false;
	
		
		#region Controls
		protected System.Web.UI.WebControls.Label lblStyle;
		protected System.Web.UI.WebControls.Label lblPositiontitle;
		protected System.Web.UI.WebControls.Label lblExpectedsalary;
		protected System.Web.UI.WebControls.Label lblCandidateName;
		protected System.Web.UI.WebControls.Label lblAddressLine1;
		protected System.Web.UI.WebControls.Label lblAddressLine2;
		protected System.Web.UI.WebControls.Label lblEmail;
		protected System.Web.UI.WebControls.Label lblHomephone;
		protected System.Web.UI.WebControls.Label lblMobilePhone;
		protected System.Web.UI.WebControls.Label lblBirthDate;
		protected System.Web.UI.WebControls.Label lblPlaceOfBirth;
		protected System.Web.UI.WebControls.Label lblEthinicity;
		protected System.Web.UI.WebControls.Label lblNationality;
		protected System.Web.UI.WebControls.Panel pnlPersonalDetails;
		protected System.Web.UI.WebControls.Label lblGraduationDate;
		protected System.Web.UI.WebControls.Label lblDegreeLevel;
		protected System.Web.UI.WebControls.Label lblDegreeName;
		protected System.Web.UI.WebControls.Label lblMajor;
		protected System.Web.UI.WebControls.Label lblSchoolProgramName;
		protected System.Web.UI.WebControls.Label lblLocation;
		protected System.Web.UI.WebControls.Label lblDescription;
		protected System.Web.UI.WebControls.Panel pnlQualifications;
		protected System.Web.UI.WebControls.Label lblBaseSalary;
		protected System.Web.UI.WebControls.Label lblBonus;
		protected System.Web.UI.WebControls.Label lblStockPlan;
		protected System.Web.UI.WebControls.Label lblOtherCompensation;
		protected System.Web.UI.WebControls.Panel pnlCompensation;
		protected System.Web.UI.WebControls.Panel pnlProfessionalExp;
		protected System.Web.UI.WebControls.Panel pnlReferences;		
		protected System.Web.UI.WebControls.Panel pnlPersonalityStrengths;
		protected System.Web.UI.WebControls.Panel pnlProfessionalstrengths;
		protected System.Web.UI.WebControls.Panel pnlMasterPanel;
		protected System.Web.UI.WebControls.Repeater rptGeograpicalmarkets;
		protected System.Web.UI.WebControls.Label lblOfficephone;
		protected System.Web.UI.WebControls.Label lblFax;	
		
		protected System.Web.UI.WebControls.Repeater rptQua;
		protected System.Web.UI.WebControls.Repeater rptQualification;
		protected System.Web.UI.WebControls.Repeater rptPersonalitystrengths;			
		protected System.Web.UI.WebControls.Repeater rptReferences;
		protected System.Web.UI.WebControls.Label lblBonusVariable;
		protected System.Web.UI.WebControls.Label lblHousing;
		protected System.Web.UI.WebControls.Label lblHousingAllowance;
		protected System.Web.UI.WebControls.Label lblCashAllowanceFixed;
		protected System.Web.UI.WebControls.Label lblCashAllowanceVariable;
		protected System.Web.UI.WebControls.Label lblIqtestAndScore;
		protected System.Web.UI.WebControls.Label lblEqTestAndScore;
		protected System.Web.UI.WebControls.Label lblPhycoMatricTestAndSc;
		protected System.Web.UI.WebControls.Label lblLangtestAndScore;
		protected System.Web.UI.WebControls.Label lblOtherTestAndScore;
		protected System.Web.UI.WebControls.Panel pnlProfessinalAchievements;
		protected System.Web.UI.WebControls.Repeater rptAchievementSummary;
		protected System.Web.UI.WebControls.Label lblStage;		
		protected System.Web.UI.WebControls.Label lblExpFirstResonforLeaving;
		
		protected System.Web.UI.WebControls.Repeater rptProfessionalExp;
		protected System.Web.UI.WebControls.Repeater rptProExpAchievements;
		protected System.Web.UI.WebControls.Repeater rptProExpResponsibilites;
		protected System.Web.UI.WebControls.Label lblBonusvarableBasis;
		protected System.Web.UI.WebControls.Label lblLifeInsurance;
		protected System.Web.UI.WebControls.Label lblDesablityInsurance;
		protected System.Web.UI.WebControls.Label lblDentalinsurance;
		protected System.Web.UI.WebControls.Label lblMedicalinsurance;
		protected System.Web.UI.WebControls.Label lblPhone1;		
		protected System.Web.UI.WebControls.Label lblPhone2;
		protected System.Web.UI.WebControls.Label lblPhone3;
		protected System.Web.UI.WebControls.Label lblPhoe4;
		protected System.Web.UI.HtmlControls.HtmlTableCell proExperience;
		protected System.Web.UI.HtmlControls.HtmlTableCell totalNumbers;

		protected System.Web.UI.HtmlControls.HtmlTableCell tdQualification;
		protected System.Web.UI.HtmlControls.HtmlTableCell tdReferences;
		/// <summary>
		/// Declared in the item template of rptProfessionalExp, so each repeater item carries its
		/// own instance; rptProfessionalExp_ItemDataBound_1 finds it there by id.
		/// </summary>
		protected BrilaBex.UI.Candidate.ProExperience ProExperience1;
		protected System.Web.UI.WebControls.Repeater rptResponsibilities;
		protected System.Web.UI.WebControls.Panel pnlProfessinalResponsibility;
		protected System.Web.UI.WebControls.Panel pnlWinningAttribute;
		protected System.Web.UI.WebControls.Repeater rptWinningAttributes;
		/// <summary>
		/// Receives the personal-details rows that AddDispInfo builds; qualification, compensation
		/// and reference rows go to plhQualification, plhCompensation and plhReferences in the same
		/// way.
		/// </summary>
		protected System.Web.UI.WebControls.PlaceHolder phdPersonal;

		protected System.Web.UI.WebControls.Panel pnlLanguage;

		protected System.Web.UI.WebControls.PlaceHolder plhQualification;
		protected System.Web.UI.WebControls.PlaceHolder plhCompensation;
		protected System.Web.UI.WebControls.PlaceHolder plhReferences;

		protected System.Web.UI.WebControls.Panel pnlCoverLetter;
		protected System.Web.UI.WebControls.Label lblIsHidden;
		protected System.Web.UI.WebControls.Label lbLanguage;
		/// <summary>
		/// The first pair of anchors opens the print view in the current display language and the
		/// "2" pair opens the other language; Page_Load attaches the matching onclick scripts.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlAnchor lnkTopImage;
		protected System.Web.UI.HtmlControls.HtmlAnchor lnkBottomImage;
		protected System.Web.UI.HtmlControls.HtmlAnchor lnkTopImage2;
		protected System.Web.UI.HtmlControls.HtmlAnchor lnkBottomImage2;
	
		#endregion
		
		#region Properties
		/// <summary>
		/// Read in Page_Load on the first request only, to show or hide the top and bottom print
		/// labels.
		/// </summary>
		public bool ShowHidePrintButton
		{
			get{return _showHidePrintButton;}
			set{_showHidePrintButton = value;}
		}

		/// <summary>
		/// Read in Page_Load on the first request only, to show or hide the resume sample panel.
		/// </summary>
		public bool ShowResumeSamplePart
		{
			get {return _showResumeSamplePart;}
			set {_showResumeSamplePart = value;}
		}

		

		#endregion
		
		#region Data Fields
		/// <summary>
		/// Holds the candidate's language entries. candidateDialects fills it, then BindLanguage
		/// fills it again and renders it.
		/// </summary>
		public  System.Collections.ArrayList language=null;
		/// <summary>
		/// Opening markup of the title cell in every row AddDispInfo emits: 175 pixels wide,
		/// right-aligned and bold. AddDispInfo adds the closing tag.
		/// </summary>
		String headerTD= "<TD style='WIDTH: 175px' vAlign='top' align='right'><B class='body_text'>";
		/// <summary>
		/// Opening markup of the value cell that follows the title cell in each AddDispInfo row.
		/// </summary>
		String infoTD = "<TD class='body_text'>";
		#endregion
	
		#region Page Life Cycle
		/// <summary>
		/// Runs on every request, including postbacks, so the section data is fetched and the rows
		/// are rebuilt each time.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{

			// The global resource Lingo supplies the display language. The code compares it,
			// lower-cased, against "zh-cn" and "en-us" to pick Chinese or English fields.
			string lingo = GetGlobalResourceObject("Resources","Lingo").ToString();
		

			// The candidate id comes from the session, not the query string. The field set here is
			// read later by candidatePerosnalInfoGUI and candidateProfessionalExpGUI when they
			// check invitation status.
			candidateSid= Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session));
		
			// With no candidate in session (id 0 or less), the control returns before wiring print
			// links or loading any section, so the panels keep their markup defaults.
			if ( candidateSid < 1 ) return;
		

			//for printing start

			if (lingo.ToString().ToLower() == "zh-cn")
			{
				// Registers the window-opening script under the key openWindow. In the Chinese
				// branch, the main links open the zh-CN print view through it and the "2" links
				// open the en-US view through openWindow2.
				Page.ClientScript.RegisterStartupScript(this.GetType(),"openWindow",GeneralUtil.createOpenWindowJavascriptWithMenuBar("PrintResume"),false);
				// The trailing return false stops the anchor from following its own href after the
				// popup opens. The numeric arguments are passed unchanged to the registered
				// script.
				string imgTopBtnScript = "openWindow( '" + ResolveUrl("~/UI/Candidate/Popups/PrintCandidateResume.aspx?lingo2=zh-CN") 
					+ "', 650, 790, 100, 0, 1, 0,1);return false;";
				lnkTopImage.Attributes.Add("OnClick",imgTopBtnScript);
				lnkBottomImage.Attributes.Add("OnClick",imgTopBtnScript);

				Page.ClientScript.RegisterStartupScript(this.GetType(),"openWindow2",GeneralUtil.createOpenWindowJavascriptWithMenuBar2("PrintResume2"),false);			
				string imgTopBtnScript2 = "openWindow2( '" + ResolveUrl("~/UI/Candidate/Popups/PrintCandidateResume.aspx?lingo2=en-US") 
					+ "', 650, 790, 200, 200, 1, 0,1);return false;";
				lnkTopImage2.Attributes.Add("OnClick",imgTopBtnScript2);
				lnkBottomImage2.Attributes.Add("OnClick",imgTopBtnScript2);
			}
			else
			{
				// Same scripts and URLs as the Chinese branch, but the anchor pairs are swapped.
				// Here the main links open the en-US print view and the "2" links the zh-CN one,
				// so the main pair always matches the current language.
				Page.ClientScript.RegisterStartupScript(this.GetType(),"openWindow",GeneralUtil.createOpenWindowJavascriptWithMenuBar("PrintResume"),false);
				string imgTopBtnScript = "openWindow( '" + ResolveUrl("~/UI/Candidate/Popups/PrintCandidateResume.aspx?lingo2=zh-CN") 
					+ "', 650, 790, 100, 0, 1, 0,1);return false;";
				lnkTopImage2.Attributes.Add("OnClick",imgTopBtnScript);
				lnkBottomImage2.Attributes.Add("OnClick",imgTopBtnScript);

				Page.ClientScript.RegisterStartupScript(this.GetType(),"openWindow2",GeneralUtil.createOpenWindowJavascriptWithMenuBar2("PrintResume2"),false);			
				string imgTopBtnScript2 = "openWindow2( '" + ResolveUrl("~/UI/Candidate/Popups/PrintCandidateResume.aspx?lingo2=en-US") 
					+ "', 650, 790, 200, 200, 1, 0,1);return false;";
				lnkTopImage.Attributes.Add("OnClick",imgTopBtnScript2);
				lnkBottomImage.Attributes.Add("OnClick",imgTopBtnScript2);
			}

			//for printing end

			if( !IsPostBack )
			{
				// Set only on the first request; on postbacks the labels and the panel are left as
				// they were, so changing the properties during a postback has no effect here.
				lblTopImage.Visible = ShowHidePrintButton;
				lblBottomImage.Visible = ShowHidePrintButton;
				pnlResumeSample.Visible = this.ShowResumeSamplePart;
			}

			// Any query string parameter marks the viewer as not the candidate. That flag drives
			// the confidentiality checks for the name, cover letter, personal details and company
			// names below.
			if (Request.QueryString.Count == 0)
			{
				fromCandidateSide = true;
			}
			else
			{
				fromCandidateSide = false;
			}
			// Resolves the application-relative stylesheet path before handing it to
			// ReturnStyleSheetPath, which produces the literal's link text.
			string theme = this.ResolveUrl("~/UI/Images/main.css");
			this.ltlStylesheetlink.Text = BrilaBex.CommonClasses.GeneralUtil.ReturnStyleSheetPath(theme);

			try
			{
				// Must be created before the section loaders, because each of them asks this
				// object to load data into the session and then reads the session item back.
				objRetrieveCandidateInfo =  new BrilaBex.CommonClasses.RetrieveCandidateInfo(Session);
                // Order matters here: candidatePersonalDetails clears ShareResume for hidden
                // candidates before BindHiddenCompany reads it. Each loader catches its own
                // errors, so one failing section does not stop the rest. BindLanguage and
                // BindHiddenCompany have no catch of their own and fall through to the one below.
                RetrieveSelectedAspirationProvincesList(lingo);
				candidatePersonalDetails(lingo);
				candidateQualification(lingo);
				candidateCompensation(lingo);
				candidateReferences(lingo);
				candidateCharcterAttributes(lingo);
				candidateAchievementSummary(lingo);				
				candidateProfessionalExp(lingo);
				candidateResponsibilitySummary(lingo);
				candidateWinningAttributeSummary(lingo);
				BindLanguage(lingo);
                BindHiddenCompany();
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
			
		}

        /// <summary>
        /// Binds the candidate's preferred geographic markets to rptGeograpicalmarkets and caches a
        /// non-empty result in the session.
        /// </summary>
        private void RetrieveSelectedAspirationProvincesList(string lingo)
        {
            try
            {
                System.Collections.ArrayList arrAspirationGeo = null;
                // Binding an empty list first means the repeater renders no items if the lookup
                // below throws or returns nothing.
                rptGeograpicalmarkets.DataSource = new System.Collections.ArrayList();
                rptGeograpicalmarkets.DataBind();
                arrAspirationGeo = (System.Collections.ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("ASPIRATION_GEOG_MARKETS", Session);
                // The database result replaces whatever the session held, so the session value
                // read on the line above never reaches the repeater.
                arrAspirationGeo = CandidateDBUtil.RetrieveAspirationGeoMarket(Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session)), lingo);
                if (null != arrAspirationGeo)
                {
                    if (arrAspirationGeo.Count > 0)
                    {
                        rptGeograpicalmarkets.DataSource=arrAspirationGeo;
                        rptGeograpicalmarkets.DataBind();
                        // The session is updated only for a non-empty list; an empty result leaves
                        // any earlier cached value in place.
                        BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("ASPIRATION_GEOG_MARKETS", Session, arrAspirationGeo);
                    }
                }
            }
            catch (Exception ex)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
            }
        }
		/// <summary>
		/// Binds a ready list of geographic markets to rptGeograpicalmarkets and passes any binding
		/// error to the shared error handler.
		/// </summary>
		private void AspirationGeoGUI( System.Collections.ArrayList arrAspirationGeo)
		{
			try
			{
				rptGeograpicalmarkets.DataSource=arrAspirationGeo;
				rptGeograpicalmarkets.DataBind();
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// Loads the candidate record and fills the personal details, languages and cover letter. A
		/// missing record hides the whole personal details panel.
		/// </summary>
		private void candidatePersonalDetails(string lingo)
		{
			Candidate objCandidate= null;
	
			try
			{
					
				// retrieveCandidate leaves its result in the CANDIDATE session item rather than
				// returning it. imgKeep_Click later reads and saves the same item.
				objRetrieveCandidateInfo.retrieveCandidate(Convert.ToInt32( BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session)),lingo);
				objCandidate = (Candidate)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE",Session);
			
				if (objCandidate!=null)
				{
				
					candidatePerosnalInfoGUI(objCandidate, lingo);				
					candidateDialects(lingo);
					
					//show cover letter
					if(lingo.ToString().ToLower() == "en-us")
					{
						// The cover letter is hidden when a company-side viewer has neither an
						// application nor an invitation for the dashboard position, or when the
						// letter is null or empty. English uses CoverLetter; every other language
						// value uses CoverLetterChinese.
						if((!this.fromCandidateSide && !this.GetInvitationStatus()) || objCandidate.CoverLetter == null 
							|| objCandidate.CoverLetter.Length <= 0)
						{
							this.pnlCoverLetter.Visible = false;
						}
						else
						{
							// The plain text is converted to HTML before display, and the
							// converted text is also kept in the public coverLetter field.
							this.coverLetter = BrilaBex.CommonClasses.GeneralUtil.ConvertPlainTextToHTML(objCandidate.CoverLetter);
							this.labelCoverLetter.Text = this.coverLetter;
						}
					}
					else
					{
						if((!this.fromCandidateSide && !this.GetInvitationStatus()) || objCandidate.CoverLetterChinese == null 
							|| objCandidate.CoverLetterChinese.Length <= 0)
						{
							this.pnlCoverLetter.Visible = false;
						}
						else
						{
							this.coverLetter = BrilaBex.CommonClasses.GeneralUtil.ConvertPlainTextToHTML(objCandidate.CoverLetterChinese);
							this.labelCoverLetter.Text = this.coverLetter;
						}
					}
					// ShareResume starts true and is cleared only here; BindHiddenCompany reads it
					// afterwards to pick the sharing message.
					if (objCandidate.isHiddenFromAllEmployers == true) this.ShareResume = false;
				}
				else
				{
					pnlPersonalDetails.Visible = false;
				}
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}	
		}
		
		/// <summary>
		/// Decides whether the viewing company may see the candidate's details for the position in
		/// DASHBOARD_POSITION_SID. It returns false when that session item is missing or either id
		/// is zero or negative, and true when the candidate applied to the position. Otherwise it
		/// returns the stored invitation status. Unlike candidatePerosnalInfoGUI, it does not fall
		/// back to POSITION_SID.
		/// </summary>
		private bool GetInvitationStatus()
		{
			object posidObj = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID", Session);
			int positionId = 0;
			if( posidObj != null )
			{
				positionId = Convert.ToInt32(posidObj);
			}
			else
			{
				return false;
			}
			int cId = Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session));
			if(positionId <= 0 || cId <= 0)
			{
				return false;
			}
			else
			{
				if ( GeneralUtil.IsApplicant(cId, positionId) ) return true;
				return CompanyDBUtil.GetInvitationStatusByCandidateAndPosition(cId, positionId);
			}
		}
		/// <summary>
		/// Writes the candidate's name into lblCandidateName and appends personal-detail rows to
		/// phdPersonal, replacing them with placeholder rows for company-side viewers without
		/// access.
		/// </summary>
		private void candidatePerosnalInfoGUI( Candidate objCandidate, string lingo)
		{
			try
			{				
				string willbe = this.GetLocalResourceObject("willbe.text").ToString();
					if(lingo.ToString().ToLower() == "zh-cn")			
					{
						// Chinese names are shown family name first with no space; other languages
						// get first name, a space, then last name.
						lblCandidateName.Text = HttpUtility.HtmlEncode(objCandidate.lastNameZhCn + objCandidate.firstNameZhCn);
					}
					else
					{
						lblCandidateName.Text = HttpUtility.HtmlEncode(objCandidate.firstName +" "+ objCandidate.lastName);
					}
					// Company-side viewers are checked against the dashboard position, or against
					// POSITION_SID when that is missing or zero. A position id of 0 skips the
					// check and shows everything.
					if(!fromCandidateSide)
					{
						int posId = 0;
						object posidObj = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID", Session);
						if( posidObj != null )
						{
							posId = Convert.ToInt32(posidObj);
						}
						if( posId == 0 )
						{
							posidObj = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
							if( posidObj != null )
							{
								posId = Convert.ToInt32(posidObj);
							}
						}
						if( posId != 0)
						{
							// Without an application or invitation, the name is replaced by a
							// fixed placeholder unless the candidate is an applicant. Seven rows
							// showing the willbe text stand in for the real details.
							if( !GetInvitationStatus(candidateSid, posId) )
							{
								//confidentiality wall
								bool isApplicant = GeneralUtil.IsApplicant(candidateSid, posId);
								// Only "en-us" gets the English placeholder; any other language
								// value gets the fixed Chinese one.
								if(lingo.ToString().ToLower() == "en-us")
								{
									if(isApplicant)
									{
										lblCandidateName.Text = HttpUtility.HtmlEncode(objCandidate.firstName +" "+ objCandidate.lastName);
									}
									else
									{
										lblCandidateName.Text = "Potential Candidate";
									}
								}
								else
								{
									if(isApplicant)
									{
										lblCandidateName.Text = HttpUtility.HtmlEncode(objCandidate.lastNameZhCn + objCandidate.firstNameZhCn);
									}
									else
									{
										lblCandidateName.Text = "潜在候选人";
									}
								}
								AddDispInfo(phdPersonal, this.GetLocalResourceObject("address.Text").ToString(), willbe);
								AddDispInfo(phdPersonal, this.GetLocalResourceObject("email.Text").ToString(), willbe);
								AddDispInfo(phdPersonal, this.GetLocalResourceObject("telephone.Text").ToString(), willbe);
								AddDispInfo(phdPersonal, this.GetLocalResourceObject("birthDate.Text").ToString(), willbe);
								AddDispInfo(phdPersonal, this.GetLocalResourceObject("placeOfBirth.Text").ToString(), willbe);
								AddDispInfo(phdPersonal, this.GetLocalResourceObject("citizenship.Text").ToString(), willbe);
								AddDispInfo(phdPersonal, this.GetLocalResourceObject("enthnicity.Text").ToString(), willbe);
								// Returning here skips the real address, email, phone, birth,
								// citizenship and ethnicity rows.
								return;
							}
						}
					}
					string candidateAddress = "";
					if(lingo.ToString().ToLower() == "en-us")
					{
					if(objCandidate.homeAddrLine2 != System.String.Empty)
					{
						candidateAddress=candidateAddress  + objCandidate.homeAddrLine2;
						if(objCandidate.city.Length>0 
                            || objCandidate.homeProvinceName.Length>0 
                            || objCandidate.homeCountryName.Length>0)
							candidateAddress=candidateAddress + ", ";
					}//end of if homeaddr2			
					
					if(objCandidate.city.Length>0)
					{
						candidateAddress=candidateAddress  + objCandidate.city;
						if(objCandidate.homeProvinceName.Length>0 
                            || objCandidate.homeCountryName.Length>0)
							candidateAddress=candidateAddress + ", ";
					}//end of if city		
					}
					else
					{
					if(objCandidate.homeAddrLine2ZhCn != System.String.Empty)
					{
						candidateAddress=candidateAddress  + objCandidate.homeAddrLine2ZhCn;
						if(objCandidate.cityZhCn.Length>0 || objCandidate.homeProvinceName.Length>0 || objCandidate.homeCountryName.Length>0)
							candidateAddress=candidateAddress + ", ";
					}//end of if homeaddr2			
					
					if(objCandidate.cityZhCn.Length>0)
					{
						candidateAddress=candidateAddress  + objCandidate.cityZhCn;
						if((objCandidate.homeProvinceName.Length>0 || objCandidate.homeCountryName.Length>0))
							candidateAddress=candidateAddress + ", ";
					}//end of if city		
					}
	
				if(objCandidate.homeProvinceName.Length>0)
				{
					candidateAddress=candidateAddress  + objCandidate.homeProvinceName;
					if(objCandidate.homeCountryName.Length>0)
						candidateAddress=candidateAddress + ", ";
				}//end of if province	

				if(objCandidate.homeCountryName.Length>0)
				{
					candidateAddress=candidateAddress  + objCandidate.homeCountryName;
				}//end of if country
				if(objCandidate.zipCode.Length>0)
				{
					candidateAddress=candidateAddress  + " " + objCandidate.zipCode ;
				}//end of if zip code	
	
				string fullAddressLine;
				if(lingo.ToString().ToLower() == "en-us")
				{
					if(objCandidate.homeAddrLine1.Length>0 
                        || objCandidate.homeAddrLine2.Length>0 
                        || objCandidate.city.Length>0 
                        || objCandidate.homeProvinceName.Length>0 
                        || objCandidate.homeCountryName.Length>0 
                        || objCandidate.zipCode.Length>0)
					{		
						fullAddressLine= HttpUtility.HtmlEncode(objCandidate.homeAddrLine1) + "<br>"+HttpUtility.HtmlEncode(candidateAddress) ; 
						AddDispInfo(phdPersonal, this.GetLocalResourceObject("address.Text").ToString(), fullAddressLine);
					}//end of if address
				}
				else
				{
					if(objCandidate.homeAddrLine1ZhCn.Length>0 || objCandidate.homeAddrLine2ZhCn.Length>0 ||
						objCandidate.city.Length>0 || objCandidate.homeProvinceName.Length>0 || 
						objCandidate.homeCountryName.Length>0 || objCandidate.zipCode.Length>0)
					{		
						fullAddressLine= HttpUtility.HtmlEncode(objCandidate.homeAddrLine1ZhCn) + "<br>"+HttpUtility.HtmlEncode(candidateAddress) ; 
						AddDispInfo(phdPersonal, this.GetLocalResourceObject("address.Text").ToString(), fullAddressLine);
					}//end of if address
				}
	
				AddDispInfo(phdPersonal, this.GetLocalResourceObject("email.Text").ToString(), HttpUtility.HtmlEncode(objCandidate.emailAddress));
	

			      		string phone1;
				// A phone row appears when any of country code, area code or number is set. The
				// parts are joined with hyphens and the extension is appended with no separator,
				// so "86", "21", "12345678" and extension "9" give "86-21-123456789". The row
				// title is the phone type description plus a colon, and phones 2 to 4 follow the
				// same rule.
				if((objCandidate.phone1CountryCode.Length>0 
                    || objCandidate.phone1AreaCode.Length>0 
                    || objCandidate.phone1Phone.Length>0))
				{		
					phone1  = objCandidate.phone1CountryCode+ "-" + objCandidate.phone1AreaCode + "-" + objCandidate.phone1Phone ; 
					if(objCandidate.phone1Ext.Length>0)
					{
						phone1 = phone1 + objCandidate.phone1Ext;
					}
					AddDispInfo(phdPersonal, objCandidate.phoneType1description+":", HttpUtility.HtmlEncode(phone1));
				}//end of if phone	

     

			     		string phone2;
				if((objCandidate.phone2CountryCode.Length>0 
                    || objCandidate.phone2AreaCode.Length>0 
                    || objCandidate.phone2Phone.Length>0))
				{		
					phone2  = objCandidate.phone2CountryCode+ "-" + objCandidate.phone2AreaCode + "-" + objCandidate.phone2Phone ; 
					if(objCandidate.phone2Ext.Length>0)
					{
						phone2 = phone2 + objCandidate.phone2Ext;
					}
					AddDispInfo(phdPersonal, objCandidate.phoneType2description+":", HttpUtility.HtmlEncode(phone2));
					
				}//end of if phone	

     

				string phone3;
				if((objCandidate.phone3CountryCode.Length>0 ||
					objCandidate.phone3AreaCode.Length>0 ||
					objCandidate.phone3Phone.Length>0))
				{		
					phone3  = objCandidate.phone3CountryCode+ "-" + objCandidate.phone3AreaCode + "-" + objCandidate.phone3Phone ; 
					if(objCandidate.phone3Ext.Length>0)
					{
						phone3 = phone3 + objCandidate.phone3Ext;
					}
					AddDispInfo(phdPersonal, objCandidate.phoneType3description+":", HttpUtility.HtmlEncode(phone3));
				}//end of if phone	




				string phone4;
				if((objCandidate.phone4CountryCode.Length>0 || 
					objCandidate.phone4AreaCode.Length>0 || 
					objCandidate.phone4Phone.Length>0))
				{		
					phone4  = objCandidate.phone4CountryCode+ "-" + objCandidate.phone4AreaCode + "-" + objCandidate.phone4Phone ; 
					if(objCandidate.phone4Ext.Length>0)
					{
						phone4 = phone4 + objCandidate.phone4Ext;
					}
					AddDispInfo(phdPersonal, objCandidate.phoneType4description+":", HttpUtility.HtmlEncode(phone4));

				}//end of if phone

				
						
				
				string dob; 
				// -1 marks an unknown birth day, month or year. Month and day are padded to two
				// digits, so month 3, day 7 and year 1980 give "03/07/1980"; a year of 0
				// suppresses the row.
				if((objCandidate.birthDay!=-1 && objCandidate.birthMonth!=-1 && objCandidate.birthYear!=-1))
				{		
					dob  = string.Format("{0:D2}",objCandidate.birthMonth)+ "/" 
						+ string.Format("{0:D2}",objCandidate.birthDay) + "/" + objCandidate.birthYear ; 

					if(objCandidate.birthYear!=0)
						AddDispInfo(phdPersonal, this.GetLocalResourceObject("birthDate.Text").ToString(), dob);
				}//end of if dob

	 

				 // Place of birth needs both province and country and is shown as "province,
				 // country". The dob variable is reused here for the place of birth and
				 // citizenship text.
				 if(String.Empty!=objCandidate.birthCountry && String.Empty!=objCandidate.birthProvince)
				{
					dob = HttpUtility.HtmlEncode(objCandidate.birthProvince +", "+objCandidate.birthCountry);
					AddDispInfo(phdPersonal, this.GetLocalResourceObject("placeOfBirth.Text").ToString(), dob);
				}
				if(objCandidate.citizenship!=null && objCandidate.citizenship.Length>0)
				{	
					dob = HttpUtility.HtmlEncode(objCandidate.citizenship);			
					AddDispInfo(phdPersonal, this.GetLocalResourceObject("citizenship.Text").ToString(), dob);
				}
				// An ethnicity id of 0 means none was chosen, so no row is added.
				if(objCandidate.ethnicitySid!=0)
				{
					AddDispInfo(phdPersonal, this.GetLocalResourceObject("enthnicity.Text").ToString(), objCandidate.ethnicityDescription);
				}

			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}	//end of method candidatePersonalInfoGUI

		/// <summary>
		/// Appends one two-cell table row to the placeholder as four label controls: row start,
		/// title cell, value cell, row end. The value is emitted as markup, so callers pass
		/// HTML-encoded text or literal markup such as "&amp;nbsp;" or "&lt;br&gt;". Nothing is
		/// added when the placeholder, title or value is null or the value is empty. An empty title
		/// is allowed and gives a blank title cell. Every added row sets hasData.
		/// </summary>
		private void AddDispInfo(PlaceHolder phd, string title, string info)
		{
			if( (phd == null) || (title == null) || (info == null) || (info.Length <= 0) )
			{
				return;
			}
			phd.Controls.Add(Services.BuildLabelControl("<tr>"));
			phd.Controls.Add(Services.BuildLabelControl(headerTD + title + "</td>"));
			phd.Controls.Add(Services.BuildLabelControl(infoTD + info + "</td>"));
			phd.Controls.Add(Services.BuildLabelControl("</tr>"));

			hasData = true;																		  
		}


		/// <summary>
		/// Loads the candidate's language entries into the language field and sets pnlLanguage
		/// visibility; BindLanguage renders the entries later.
		/// </summary>
		private void candidateDialects(string lingo)
		{
			try
			{
				int candidateSid= Convert.ToInt32( BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session));
				language=BrilaBex.DBUtils.GeneralDBUtil.LanguageRelatedCriteria(0,candidateSid,0,0,0,0,0,true,false,false,0,lingo);
				if (language != null || language.Count==0)
				{
					pnlLanguage.Visible=true;
				}
				else
				{
					pnlLanguage.Visible=false;
				}

			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
				
				
			
		/// <summary>
		/// Loads the qualification list through the CANDIDATE_QUALIFICATION_LIST session item,
		/// keeps it in arrQualifications and renders it, hiding the panel when the list is null or
		/// empty.
		/// </summary>
		private void candidateQualification(string lingo)
		{
			try
			{
				objRetrieveCandidateInfo.retrieveCandidateQualification(Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session)),lingo);
				arrQualifications = (System.Collections.ArrayList) BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_QUALIFICATION_LIST",Session);
				
				if (arrQualifications != null && arrQualifications.Count > 0)
				{			
					candidateQualificationGUI(arrQualifications);
				}
				else
				{
					pnlQualifications.Visible=false;
				}
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		
	
		/// <summary>
		/// Adds a block of rows to plhQualification for each qualification: one row per filled
		/// field, followed by a spacer row of non-breaking spaces that separates one qualification
		/// from the next.
		/// </summary>
		private void candidateQualificationGUI(System.Collections.ArrayList arrQualifications)
		{
			try
			{
				// hasData is shared with AddDispInfo and may already be true from the personal
				// details. It is reset here so the check after the loop reflects only the rows
				// added in this method.
				hasData = false;
				foreach(CandidateQualification cq in arrQualifications)
				{
					if( (cq.degreeName != null) && (cq.degreeName.Length > 0) )
					{	
						AddDispInfo(plhQualification, this.GetLocalResourceObject("academicQualification.Text").ToString(), HttpUtility.HtmlEncode(cq.degreeName));
					}
					if( (cq.major != null) && (cq.major.Length > 0) )
					{
						AddDispInfo(plhQualification, this.GetLocalResourceObject("major.Text").ToString(), HttpUtility.HtmlEncode(cq.major));
					}
					// A year of 0 or less means none was given. Both the graduation year and the
					// certificate year use the yearAttained title.
					if( cq.gradYear > 0 )
					{
						AddDispInfo(plhQualification, this.GetLocalResourceObject("yearAttained.Text").ToString(), cq.gradYear.ToString());
					}
					if( (cq.schoolProgName != null) && (cq.schoolProgName.Length > 0) )
					{
						AddDispInfo(plhQualification, this.GetLocalResourceObject("school.Text").ToString(), HttpUtility.HtmlEncode(cq.schoolProgName));
					}
					if( (cq.city != null) && (cq.city.Length > 0) )
					{
						AddDispInfo(plhQualification, this.GetLocalResourceObject("city.Text").ToString(), HttpUtility.HtmlEncode(cq.city));
					}
					if( (cq.countryName != null) && (cq.countryName.Length > 0) )
					{
						AddDispInfo(plhQualification, this.GetLocalResourceObject("country.Text").ToString(), HttpUtility.HtmlEncode(cq.countryName));
					}
					if( (cq.profCertName) != null && (cq.profCertName.Length > 0) )
					{
						AddDispInfo(plhQualification, this.GetLocalResourceObject("professionalCertification.Text").ToString(), HttpUtility.HtmlEncode(cq.profCertName));
					}
					if( cq.attainedYearCert > 0 )
					{
						AddDispInfo(plhQualification, this.GetLocalResourceObject("yearAttained.Text").ToString(), cq.attainedYearCert.ToString());
					}
					AddDispInfo(plhQualification, "&nbsp;", "&nbsp;");
				}
				if( !hasData )
				{
					pnlQualifications.Visible = false;
				}
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}											 

		public static void  candidateQualificationAddAnother()
		{
			try
			{
			
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		
		/// <summary>
		/// Loads compensation through the CANDIDATE_COMPENSATION session item. The panel is hidden
		/// only when no record exists; a record with every field empty leaves the panel with no
		/// rows.
		/// </summary>
		private void candidateCompensation(string lingo)
		{
			CandidateCompensation objCandidateCompensation=null;
			try
			{
				objRetrieveCandidateInfo.retrieveCandidateCompensation(Convert.ToInt32( BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session)),lingo);
				objCandidateCompensation = (CandidateCompensation)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_COMPENSATION",Session);
			
				if (objCandidateCompensation!=null )
				{			
					candidateCompensationGUI(objCandidateCompensation);
				}
				else
				{
					pnlCompensation.Visible=false;
				}
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		
		
		/// <summary>
		/// Adds one row per compensation item that has a value, skipping zero amounts and unset
		/// options.
		/// </summary>
		private void candidateCompensationGUI(CandidateCompensation objCandidateCompensation)
		{
			try
			{
				// Base salary needs a non-zero amount, month count and currency id. Resource texts
				// supply the connecting words, so an amount of 120000 in currency "RMB" over 13
				// months reads "120000 RMB", the over text, "13", then the months text.
				if( objCandidateCompensation.annualBaseSalary != 0 && objCandidateCompensation.overMonths != 0 
					&& objCandidateCompensation.currencySid != 0)
				{
					string strBaseSalary = objCandidateCompensation.annualBaseSalary.ToString() + " " + 
						objCandidateCompensation.currencyName.ToString() + this.GetLocalResourceObject("over.Text").ToString() + 
                        objCandidateCompensation.overMonths + this.GetLocalResourceObject("months.Text").ToString();
					AddDispInfo(plhCompensation, this.GetLocalResourceObject("baseSalary.Text").ToString(),strBaseSalary);
				}
				if ( objCandidateCompensation.expectSalary > 0 )
				{
					// Expected salary uses the "c" currency format of the current culture,
					// followed by a fixed " (USD)" suffix.
					AddDispInfo(plhCompensation, this.GetLocalResourceObject("expectedSalary.Text").ToString(),objCandidateCompensation.expectSalary.ToString("c") + " (USD)");
				}
				if(objCandidateCompensation.fixedBonus > 0)
				{
					AddDispInfo(plhCompensation, this.GetLocalResourceObject("bonusFixed.Text").ToString(), objCandidateCompensation.fixedBonus.ToString());
				}
				if(objCandidateCompensation.variableBonus > 0)
				{
					// Variable bonus is shown as a percentage followed by its basis; for example,
					// 15 with basis "base salary" gives "15% base salary".
					string strBonusVar = objCandidateCompensation.variableBonus.ToString() + "% " + objCandidateCompensation.variableBasisname;
					AddDispInfo(plhCompensation, this.GetLocalResourceObject("bonusVariable.Text").ToString(),strBonusVar);
				}
				if(objCandidateCompensation.optionsSid > 0)
				{
					AddDispInfo(plhCompensation, this.GetLocalResourceObject("stockPlan.Text").ToString(),objCandidateCompensation.stockPlanName);
				}
				if(objCandidateCompensation.housing > 0)
				{
					AddDispInfo(plhCompensation, this.GetLocalResourceObject("housing.Text").ToString(),objCandidateCompensation.housing.ToString());
				}
				if(objCandidateCompensation.housingAllowance > 0)
				{
					AddDispInfo(plhCompensation, this.GetLocalResourceObject("housingAllowance.Text").ToString(),objCandidateCompensation.housingAllowance.ToString());
				}
				if(objCandidateCompensation.fixedCashAllowance > 0)
				{
					AddDispInfo(plhCompensation, this.GetLocalResourceObject("cashAllowanceFixed.Text").ToString(),objCandidateCompensation.fixedCashAllowance.ToString());
				}
				if(objCandidateCompensation.variableCashAllowance > 0)
				{
					AddDispInfo(plhCompensation, this.GetLocalResourceObject("cashAllowanceVariable.Text").ToString(),objCandidateCompensation.variableCashAllowance.ToString());
				}
				//the insurance title is shown only on the first insurance row
				bool displayOne = false;
				// displayOne starts false on each call, and the insurances are checked in the
				// order medical, life, disability, dental. With only life and dental set, the life
				// row carries the insurance title and the dental row follows with a blank title
				// cell.
				if(objCandidateCompensation.isMedicalInsurance)
				{
					if(displayOne)
					{
						AddDispInfo(plhCompensation, "", this.GetLocalResourceObject("medicalInsurance.Text").ToString());
					}
					else
					{
						AddDispInfo(plhCompensation, this.GetLocalResourceObject("insurance.Text").ToString(),this.GetLocalResourceObject("medicalInsurance.Text").ToString());
						displayOne = true;
					}
				}
				if(objCandidateCompensation.isLifeInsurance)
				{
					string lifeInsurance = this.GetLocalResourceObject("lifeInsurance.Text").ToString();
					if(displayOne)
					{
						AddDispInfo(plhCompensation, "", lifeInsurance);
					}
					else
					{
						AddDispInfo(plhCompensation, this.GetLocalResourceObject("insurance.Text").ToString(),lifeInsurance);
						displayOne = true;
					}
				}
				if(objCandidateCompensation.isDisabilityInsurance)
				{
					string disabilityInsurance = this.GetLocalResourceObject("disabilityInsurance.Text").ToString();
					if(displayOne)
					{
						AddDispInfo(plhCompensation, "", disabilityInsurance);
					}
					else
					{
						AddDispInfo(plhCompensation, this.GetLocalResourceObject("insurance.Text").ToString(),disabilityInsurance);
						displayOne = true;
					}
				}
				if(objCandidateCompensation.isDentalInsurance)
				{
					string dentalInsurance = this.GetLocalResourceObject("detalInsurance.Text").ToString();
					if(displayOne)
					{
						AddDispInfo(plhCompensation, "", dentalInsurance);
					}
					else
					{
						AddDispInfo(plhCompensation, this.GetLocalResourceObject("insurance.Text").ToString(),dentalInsurance);
						displayOne = true;
					}
				}
				
				// Other benefits is free text, so it is encoded before being passed as markup.
				if(objCandidateCompensation.otherBenefits != null && objCandidateCompensation.otherBenefits.Length > 0)
				{
					string otherBenefits = HttpUtility.HtmlEncode(objCandidateCompensation.otherBenefits);
					AddDispInfo(plhCompensation, this.GetLocalResourceObject("other.Text").ToString(),otherBenefits);
				}
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// Loads references through the CANDIDATE_REFERENCES_LIST session item and renders them,
		/// hiding the panel when the list is null or empty.
		/// </summary>
		private void candidateReferences(string lingo)
		{			
			try
			{
				objRetrieveCandidateInfo.retrieveCandidateReferences(Convert.ToInt32( BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session)),lingo);
				arrCandidatereferences = (System.Collections.ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_REFERENCES_LIST",Session);
				
				if (arrCandidatereferences != null)
				{
					if ( arrCandidatereferences.Count > 0)
					{
						candidateReferencesGUI(arrCandidatereferences);
					}
					else
					{
						pnlReferences.Visible=false;
					}
				}
				else
				{
					pnlReferences.Visible=false;
				}
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		
		/// <summary>
		/// Adds one row per filled field of each reference. A viewer with an application or
		/// invitation for the dashboard position always sees the real values. Otherwise the lType
		/// query parameter decides: only the value 1 replaces every value with the willbe text
		/// while keeping the titles.
		/// </summary>
		private void candidateReferencesGUI(System.Collections.ArrayList arrCandidateReferences)
		{
			try
			{
                int listType;
				// listType 0 means full display. GetListTypeFromQueryString returns -1, 0 or the
				// parsed number, and any value other than 1 also shows the real values.
				if( GetInvitationStatus() ) listType = 0;
				else listType = GetListTypeFromQueryString();
				string willbe = this.GetLocalResourceObject("willbe.text").ToString();
				foreach(CandidateReference cr in arrCandidateReferences)
				{
					if( (cr.referenceName != null) && (cr.referenceName.Length > 0) )
					{
						if(listType != 1)
						{
							AddDispInfo(plhReferences, this.GetLocalResourceObject("referenceName.Text").ToString(), HttpUtility.HtmlEncode(cr.referenceName));
						}
						else
						{
							AddDispInfo(plhReferences, this.GetLocalResourceObject("referenceName.Text").ToString(), willbe);
						}
					}
					if( (cr.position != null) && (cr.position.Length > 0) )
					{
						if(listType != 1)
						{
							AddDispInfo(plhReferences, this.GetLocalResourceObject("position.Text").ToString(), HttpUtility.HtmlEncode(cr.position));
						}
						else
						{
							AddDispInfo(plhReferences, this.GetLocalResourceObject("position.Text").ToString(), willbe);
						}
					}
					if( (cr.company != null) && (cr.company.Length > 0) )
					{
						if(listType != 1)
						{
							AddDispInfo(plhReferences, this.GetLocalResourceObject("company.Text").ToString(), HttpUtility.HtmlEncode(cr.company));
						}
						else
						{
							AddDispInfo(plhReferences, this.GetLocalResourceObject("company.Text").ToString(), willbe);
						}
					}
					if( (cr.phone != null) && (cr.phone.Length > 0) )
					{
						if(listType != 1)
						{
							AddDispInfo(plhReferences, this.GetLocalResourceObject("phone.Text").ToString(), HttpUtility.HtmlEncode(cr.phone));
						}
						else
						{
							AddDispInfo(plhReferences, this.GetLocalResourceObject("phone.Text").ToString(), willbe);
						}
					}
					if( (cr.email != null) && (cr.email.Length > 0) )
					{
						if(listType != 1)
						{
							AddDispInfo(plhReferences, this.GetLocalResourceObject("referenceEmail.Text").ToString(), HttpUtility.HtmlEncode(cr.email));
						}
						else
						{
							AddDispInfo(plhReferences, this.GetLocalResourceObject("referenceEmail.Text").ToString(), willbe);
						}
					}
					if( (cr.relationship != null) && (cr.relationship.Length > 0) )
					{
						if(listType != 1)
						{
							AddDispInfo(plhReferences, this.GetLocalResourceObject("relationship.Text").ToString(), HttpUtility.HtmlEncode(cr.relationship));
						}
						else
						{
							AddDispInfo(plhReferences, this.GetLocalResourceObject("relationship.Text").ToString(), willbe);
						}
					}
				}//end of for each cr
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}//end of method candidateReferencesGUI
				
				
				
		/// <summary>
		/// Loads personality strengths through the CANDIDATE_PERSONALITY session item and binds
		/// them to rptPersonalitystrengths, hiding the panel when there are none.
		/// </summary>
		private void candidateCharcterAttributes(string lingo)
		{

			System.Collections.ArrayList arrCharcterAttributes=null;

			try
			{
				objRetrieveCandidateInfo.retrieveCandidatePersonalityStrengths(Convert.ToInt32( BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session)),lingo);
				arrCharcterAttributes= (System.Collections.ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_PERSONALITY",Session);
				
				if (arrCharcterAttributes != null) 
				{
					if (arrCharcterAttributes.Count > 0)
					{
						candidateCharcterAttributesGUI(arrCharcterAttributes);
					}
					else
					{
						pnlPersonalityStrengths.Visible=false;
					}
				}
				else
				{
					pnlPersonalityStrengths.Visible=false;
				}
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		
		
		private void candidateCharcterAttributesGUI(System.Collections.ArrayList arrCharcterAttributes)
		{
			try
			{
				rptPersonalitystrengths.DataSource=arrCharcterAttributes;
				rptPersonalitystrengths.DataBind();
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		
		
		/// <summary>
		/// Loads the achievement summary through the CANDIDATE_ACHIEVEMENTS_SUMMARY session item
		/// and binds it through candidateAchievementSummaryGUI, hiding the panel when there is
		/// none.
		/// </summary>
		private void candidateAchievementSummary(string lingo)
		{
			System.Collections.ArrayList arrAchievementSummary=null;

			try
			{		
				objRetrieveCandidateInfo.retrieveCandidateAchivementsSummary(Convert.ToInt32( BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session)),lingo);
				arrAchievementSummary =(System.Collections.ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_ACHIEVEMENTS_SUMMARY",Session);
			
				if (arrAchievementSummary != null)
				{
					if (arrAchievementSummary.Count > 0)
					{
						candidateAchievementSummaryGUI(arrAchievementSummary);
					}
					else
					{
						
						pnlProfessinalAchievements.Visible=false;
					}
				}
				else
				{
					
					pnlProfessinalAchievements.Visible=false;
				
				}
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		
		/// <summary>
		/// Reads straight from the database rather than the session: first the candidate's
		/// experience summary, then the responsibilities stored under that summary's Sid.
		/// </summary>
		private void candidateResponsibilitySummary(string lingo)
		{
			System.Collections.ArrayList arrResponsibilitySummary=null;
			try
			{
				CandidateProExperienceSummary cpSummary = CandidateDBUtil.RetrieveCandidateProExperienceSummary(Convert.ToInt32( BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session)),lingo);
				// When there is no summary record, the list stays null and the panel is hidden
				// below.
				if(null != cpSummary)
				{
					arrResponsibilitySummary = CandidateDBUtil.RetrieveJobSummaryResponsibility(cpSummary.Sid,lingo);
				}
				if (arrResponsibilitySummary != null)
				{
					if (arrResponsibilitySummary.Count > 0)
					{
						rptResponsibilities.DataSource=arrResponsibilitySummary;
						rptResponsibilities.DataBind();
					}
					else
					{
						pnlProfessinalResponsibility.Visible=false;
					}
				}
				else
				{
					pnlProfessinalResponsibility.Visible=false;
				}
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// Reads winning attributes straight from the database and binds them, hiding the panel
		/// when the list is null or empty.
		/// </summary>
		private void candidateWinningAttributeSummary(string lingo)
		{
			System.Collections.ArrayList arrWinningAttribute=null;
			try
			{
				arrWinningAttribute =CandidateDBUtil.RetrieveCandidateWinningAttributes(Convert.ToInt32( BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session)),lingo);
				if (arrWinningAttribute != null)
				{
					if (arrWinningAttribute.Count > 0)
					{
						rptWinningAttributes.DataSource=arrWinningAttribute;
						rptWinningAttributes.DataBind();
					}
					else
					{
						pnlWinningAttribute.Visible=false;
					}
				}
				else
				{
					pnlWinningAttribute.Visible=false;
				}
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}

		private void candidateAchievementSummaryGUI(System.Collections.ArrayList arrAchievementSummary)
		{
			try
			{
				rptAchievementSummary.DataSource=arrAchievementSummary;
				rptAchievementSummary.DataBind();
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
				

		
		/// <summary>
		/// Loads full professional experience through the CANDIDATE_PROF_EXPERIENCE_FULL session
		/// item into arrCanProExp. That field must stay the same list that is bound, because the
		/// item-bound handler looks entries up in it by item index.
		/// </summary>
		private void candidateProfessionalExp(string lingo)
		{
			try
			{
				objRetrieveCandidateInfo.retrieveCandidateProExp(Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session)),lingo);
				arrCanProExp = (System.Collections.ArrayList) BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_PROF_EXPERIENCE_FULL",Session);
				
				if (arrCanProExp != null && arrCanProExp.Count > 0)
				{
					candidateProfessionalExpGUI(arrCanProExp);
				}
				else
				{
					pnlProfessionalExp.Visible=false;
				}
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// For a company-side viewer without an application or invitation for the position, every
		/// entry marked hideCompanyName has its hiring department name replaced by the willbe text
		/// before binding. All other entries are bound unchanged.
		/// </summary>
		private void candidateProfessionalExpGUI(System.Collections.ArrayList arrCanProExp)
		{
			try
			{
				if(!fromCandidateSide) 
				{
					int posId = 0;
					object posidObj = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID", Session);
					if( posidObj != null )
					{
						posId = Convert.ToInt32(posidObj);
					}
					// The position comes from DASHBOARD_POSITION_SID, falling back to POSITION_SID
					// when that is missing or zero, matching the lookup in
					// candidatePerosnalInfoGUI.
					if( posId == 0 )
					{
						posidObj = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
						if( posidObj != null )
						{
							posId = Convert.ToInt32(posidObj);
						}
					}
					if( posId != 0)
					{
						if(!GetInvitationStatus(candidateSid, posId))
						{
							string willbe = this.GetLocalResourceObject("willbe.text").ToString();
							for(int i=0;i<arrCanProExp.Count;i++)
							{
								Brilabex.Admin.Biz.Entity.CandidateProExperience cp = (Brilabex.Admin.Biz.Entity.CandidateProExperience)arrCanProExp[i];
								if( cp.hideCompanyName )
								{
									cp.hiringDeptName = willbe;
									// The entry is stored back at the same index, so the
									// item-bound handler, which reads arrCanProExp, receives the
									// replaced name.
									arrCanProExp[i] = cp;
								}
							}
						}
					}
				}
				rptProfessionalExp.DataSource=arrCanProExp;
				rptProfessionalExp.DataBind();
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
        /// <summary>
        /// Same rule as the parameterless overload, but with the ids passed in: false for a zero or
        /// negative id, true for an applicant, otherwise the stored invitation status.
        /// </summary>
        private bool GetInvitationStatus(int candidateID, int positionID)
        {
            if (positionID <= 0 || candidateID <= 0)
            {
                return false;
            }
            else
            {
				if( BrilaBex.CommonClasses.GeneralUtil.IsApplicant(candidateID, positionID) ) return true;
                return CompanyDBUtil.GetInvitationStatusByCandidateAndPosition(candidateID, positionID);
            }
        }

		/// <summary>
		/// Binds a list to the given nested repeater. Together with the achievements and
		/// winning-attributes variants below, it serves rptProfessionalExp_ItemDataBound_1_bk,
		/// which passes each experience entry's lists.
		/// </summary>
		private void candidateProExpResponsibilitesGUI( System.Collections.ArrayList arrCanProExpResponsibilites, System.Web.UI.WebControls.Repeater rptResponsibilites)
		{
			try
			{
					rptResponsibilites.DataSource=arrCanProExpResponsibilites;
					rptResponsibilites.DataBind();
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}	

		private void candidateProExpAchievementsGUI( System.Collections.ArrayList arrCanProExpAchievements, System.Web.UI.WebControls.Repeater rptAchievements)
		{
			try
			{
                rptAchievements.DataSource=arrCanProExpAchievements;
                rptAchievements.DataBind();
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
				
				
		private void candidateProExpWinningAttributesGUI( System.Collections.ArrayList arrCanProExpWinningAttributes, System.Web.UI.WebControls.Repeater rptWinningAttributes)
		{
			try
			{
				rptWinningAttributes.DataSource=arrCanProExpWinningAttributes;
				rptWinningAttributes.DataBind();
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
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
			// InitializeComponent runs before base.OnInit, so the Load handler and the button and
			// repeater events are attached before the Load phase.
			base.OnInit(e);
		}
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.imgKeep.Click += new System.Web.UI.ImageClickEventHandler(this.imgKeep_Click);
			this.imgDelete.Click += new System.Web.UI.ImageClickEventHandler(this.imgDelete_Click);
			this.rptProfessionalExp.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.rptProfessionalExp_ItemDataBound_1);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Hands each experience entry to the nested ProExperience control of its repeater item,
		/// matching them by ItemIndex against arrCanProExp.
		/// </summary>
		private void rptProfessionalExp_ItemDataBound_1(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			Brilabex.Admin.Biz.Entity.CandidateProExperience cp = null;
			try
			{
				cp = (Brilabex.Admin.Biz.Entity.CandidateProExperience) (arrCanProExp[e.Item.ItemIndex]);
                ProExperience proExp = (BrilaBex.UI.Candidate.ProExperience)e.Item.FindControl("ProExperience1");
	   
			    if (null != cp )
				{
                    proExp.objCandidateProExp = cp;
                    // Odd indexes (the second, fourth and so on) get background style 1, so
                    // entries alternate between the control's default style and style 1.
                    if (e.Item.ItemIndex % 2 != 0)
                    {
                        proExp.BackGroundColorStyle = 1;
                    }
				}
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// Builds an experience item by hand. It appends department, dates, city, parent company,
		/// position, supervisor and up to ten first-line reports to the proExperience cell's HTML,
		/// puts the report count in totalNumbers, and binds the entry's responsibilities,
		/// achievements and winning attributes to the item's nested repeaters. InitializeComponent
		/// attaches rptProfessionalExp_ItemDataBound_1 to the repeater, not this method.
		/// </summary>
		private void rptProfessionalExp_ItemDataBound_1_bk(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			Brilabex.Admin.Biz.Entity.CandidateProExperience cp = null;
			System.Collections.ArrayList arrCanProExpRespon=null;
			System.Collections.ArrayList arrCanProExpAchievements=null;
			System.Collections.ArrayList arrCanProWinAttributes=null;
			try
			{
				cp = (Brilabex.Admin.Biz.Entity.CandidateProExperience) (arrCanProExp[e.Item.ItemIndex]);
				proExperience = ((System.Web.UI.HtmlControls.HtmlTableCell) e.Item.FindControl("proExperience"));
				totalNumbers = ((System.Web.UI.HtmlControls.HtmlTableCell) e.Item.FindControl("totalNumbers"));
				proExperience.InnerHtml = proExperience.InnerHtml + cp.hiringDeptName + ", " + cp.hiringDeptProvince + ", " + cp.hiringDeptCounrty + "<BR>";
				// Dates read as month/year to month/year; for example, 3, 2005, 11 and 2009 give
				// "3/2005 to 11/2009".
				proExperience.InnerHtml = proExperience.InnerHtml + cp.fromMonth + "/" + cp.fromYear + " to " + cp.toMonth + "/" + cp.toYear + "<BR>";
				proExperience.InnerHtml = proExperience.InnerHtml + cp.hiringDeptCity + "<BR>";
				proExperience.InnerHtml = proExperience.InnerHtml + cp.parentCompanyName + ", " + cp.parentCompanyProvince + ", " + cp.parentCompanyCountry + "<BR>";
				proExperience.InnerHtml = proExperience.InnerHtml + cp.parentCompanyCity + "<BR>";
				proExperience.InnerHtml = proExperience.InnerHtml + cp.positionName + "<BR>";
				proExperience.InnerHtml = proExperience.InnerHtml + cp.directSupervisor +  "<BR>";
				// Each report line is added only when it is not the empty string; the tenth gets
				// no trailing br.
				if(string.Empty != cp.firstLineReports )
				{
					proExperience.InnerHtml = proExperience.InnerHtml + cp.firstLineReports + "<BR>";
				}
				if(string.Empty != cp.firstLineReport2 )
				{
					proExperience.InnerHtml = proExperience.InnerHtml + cp.firstLineReport2 + "<BR>";
				}
				if(string.Empty != cp.firstLineReport3 )
				{
					proExperience.InnerHtml = proExperience.InnerHtml + cp.firstLineReport3 + "<BR>";
				}
				if(string.Empty != cp.firstLineReport4  )
				{
					proExperience.InnerHtml = proExperience.InnerHtml + cp.firstLineReport4 + "<BR>";
				}
				if(string.Empty != cp.firstLineReport5 )
				{
					proExperience.InnerHtml = proExperience.InnerHtml + cp.firstLineReport5 + "<BR>";
				}
				if(string.Empty != cp.firstLineReport6 )
				{
					proExperience.InnerHtml = proExperience.InnerHtml + cp.firstLineReport6 +"<BR>";
				}
				if(string.Empty != cp.firstLineReport7 )
				{
					proExperience.InnerHtml = proExperience.InnerHtml + cp.firstLineReport7 + "<BR>";
				}
				if(string.Empty != cp.firstLineReport8 )
				{
					proExperience.InnerHtml = proExperience.InnerHtml + cp.firstLineReport8 + "<BR>";
				}
				if(string.Empty != cp.firstLineReport9 )
				{
					proExperience.InnerHtml = proExperience.InnerHtml +cp.firstLineReport9 + "<BR>";
				}
				if(string.Empty != cp.firstLineReport10 )
				{
					proExperience.InnerHtml = proExperience.InnerHtml + cp.firstLineReport10;
				}
				if(string.Empty != cp.totalNumberOfReports)
				{
					totalNumbers.InnerHtml = cp.totalNumberOfReports;
				}
				arrCanProExpRespon= cp.responsibilities;
				arrCanProExpAchievements = cp.achievements;
				arrCanProWinAttributes = cp.winningAttributes;
				System.Web.UI.WebControls.Repeater rptResponsibilites = (System.Web.UI.WebControls.Repeater) e.Item.FindControl("rptProExpResponsibilites");
				// A nested repeater is bound only for a non-null, non-empty list; otherwise it
				// stays unbound.
				if (arrCanProExpRespon != null)
				{
					if (arrCanProExpRespon.Count > 0)
					{
						candidateProExpResponsibilitesGUI(arrCanProExpRespon, rptResponsibilites);
					}
				}
				System.Web.UI.WebControls.Repeater rptAchievements = (System.Web.UI.WebControls.Repeater) e.Item.FindControl("rptProExpAchievements");
				
				if (arrCanProExpAchievements != null)
				{
					if (arrCanProExpAchievements.Count > 0)
						candidateProExpAchievementsGUI(arrCanProExpAchievements, rptAchievements);
				}

				System.Web.UI.WebControls.Repeater rptWinningAttributes = (System.Web.UI.WebControls.Repeater) e.Item.FindControl("rptProExpWinningAttributes");

				if (arrCanProWinAttributes != null)
				{
					if (arrCanProWinAttributes.Count > 0)
						candidateProExpWinningAttributesGUI(arrCanProWinAttributes, rptWinningAttributes);
				}
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// Reads the lType query parameter as an integer. A missing parameter makes Get return
		/// null, which Convert.ToInt32 turns into 0. An empty value leaves the default -1, and a
		/// non-numeric value throws, goes to the error handler and also yields -1. So "lType=1"
		/// gives 1, no lType gives 0, and "lType=" gives -1.
		/// </summary>
		private int GetListTypeFromQueryString()
		{
			int searchType = -1;
			string strType = string.Empty;
			try
			{
				strType = Request.QueryString.Get("lType");
				if(string.Empty != strType)
				{
					searchType =  Convert.ToInt32(strType);
				}
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
			return searchType; 
		}
		/// <summary>
		/// Fetches the language entries again and renders up to three as an HTML list in
		/// lbLanguage, keyed by PlaceInList 0, 1 and 2. It has no catch of its own, so errors reach
		/// Page_Load's handler; a null result leaves lbLanguage untouched.
		/// </summary>
		public void BindLanguage(string lingo)
		{
			int candidateSid= Convert.ToInt32( BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session));
			language=BrilaBex.DBUtils.GeneralDBUtil.LanguageRelatedCriteria(0,candidateSid,0,0,0,0,0,true,false,false,0,lingo);
			if (language != null)
			{
				string strDialect = GetGlobalResourceObject("Resources","languageDailect").ToString();
				string strWriting = GetGlobalResourceObject("Resources","writtenCompetency").ToString();
				string strSpeaking = GetGlobalResourceObject("Resources","spokenCompetency").ToString();
				string strGood = GetGlobalResourceObject("Resources","good").ToString();
				string strFair = GetGlobalResourceObject("Resources","fair").ToString();
				
				string strDialectLevel ="";
				string strLevel1="";
				string strLevel2 = "";
				string strLevel3 = "";
		
				// An entry with a PlaceInList outside 0 to 2 is ignored, and a later entry with
				// the same place replaces an earlier one. The output order is always place 0, 1,
				// 2, whatever the input order.
				foreach (Brilabex.Admin.Biz.Entity.Common.LanguageRelatedCriteriaEntity obj in language)
				{
					if (obj.PlaceInList==0)
					{
						strLevel1 = "<li>" + GetLocalResourceObject("language1.text")+ "</li>";
						strLevel1 = strLevel1 + "<br/>" + strDialect + obj.Language;
						// Written skill counts as good only for the exact text "Almost always",
						// and spoken skill only for "Can do fluently"; any other value, including
						// differently cased text, shows as fair.
						strLevel1 = strLevel1 + "<br/>" + strWriting + (obj.WriteReport=="Almost always"?strGood:strFair);
						strLevel1 = strLevel1 + "<br/>" + strSpeaking + (obj.MakePresentation=="Can do fluently"?strGood:strFair);
					}
					if (obj.PlaceInList==1)
					{
						strLevel2 = "<li>" + GetLocalResourceObject("language2.text")+ "</li>";
						strLevel2 = strLevel2 + "<br/>" + strDialect + obj.Language;
						strLevel2 = strLevel2 + "<br/>" + strWriting + (obj.WriteReport=="Almost always"?strGood:strFair);
						strLevel2 = strLevel2 + "<br/>" + strSpeaking + (obj.MakePresentation=="Can do fluently"?strGood:strFair);
					}
					if (obj.PlaceInList==2)
					{
						strLevel3 = "<li>" + GetLocalResourceObject("language3.text")+ "</li>";
						strLevel3 = strLevel3 + "<br/>" + strDialect + obj.Language;
						strLevel3 = strLevel3 + "<br/>" + strWriting + (obj.WriteReport=="Almost always"?strGood:strFair);
						strLevel3 = strLevel3 + "<br/>" + strSpeaking + (obj.MakePresentation=="Can do fluently"?strGood:strFair);
					}
				}
				// A place with no entry contributes an empty string, so with no entries at all the
				// label gets an empty list.
				strDialectLevel = "<ul>" + strLevel1 + strLevel2 + strLevel3 + "</ul>";		
				lbLanguage.Text = strDialectLevel;
			}
		}

        #region Hide Company
        /// <summary>
        /// Filled by BindHiddenCompany with the result of CandidateDBUtil.HideCompany for the
        /// session candidate.
        /// </summary>
        public System.Collections.ArrayList hiddenCompany = null;
        protected System.Web.UI.WebControls.Label lblBottomImage;
        protected System.Web.UI.WebControls.Label lblTopImage;
        public string BackColor;
        /// <summary>
        /// Set in Page_Load from the session and read by the invitation checks in
        /// candidatePerosnalInfoGUI and candidateProfessionalExpGUI; it stays 0 until Page_Load
        /// sets it.
        /// </summary>
        int candidateSid = 0;
        protected System.Web.UI.WebControls.Literal ltlStylesheetlink;
        /// <summary>
        /// Holds a company name fixed at construction and exposes it through the read-only
        /// CompanyName property.
        /// </summary>
        public class TargetCompany
        {
            private string companyName;

            public TargetCompany(string name)
            {
                companyName = name;
            }
            public string CompanyName
            {
                get
                {
                    return companyName;
                }
            }
        }

        /// <summary>
        /// Loads the candidate's hidden-company list and shows the sharing panel. In both branches,
        /// panelHideResume is shown and lblIsHidden reads the shareall text when ShareResume is
        /// true and the shareonly text when it is false. ShareResume is false only for a candidate
        /// hidden from all employers.
        /// </summary>
        private void BindHiddenCompany()
        {
            int candidateSid = Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
            hiddenCompany = CandidateDBUtil.HideCompany(-1, "", candidateSid, true, false, false);
            if (hiddenCompany.Count <= 0 && this.ShareResume )
            {
                panelHideResume.Visible = true;
                if (this.ShareResume) lblIsHidden.Text = this.GetLocalResourceObject("shareall.text").ToString();
                else lblIsHidden.Text = this.GetLocalResourceObject("shareonly.text").ToString();
            }
            else
            {
                panelHideResume.Visible = true;
                if (this.ShareResume) lblIsHidden.Text = this.GetLocalResourceObject("shareall.text").ToString();
                else lblIsHidden.Text = this.GetLocalResourceObject("shareonly.text").ToString();
            }
        }
        #endregion

        /// <summary>
        /// True when the request has no query string; Page_Load sets it before any section loader
        /// reads it.
        /// </summary>
        private bool fromCandidateSide = false;
        /// <summary>
        /// Defaults to true; candidatePersonalDetails clears it for a candidate hidden from all
        /// employers.
        /// </summary>
        private bool ShareResume = true;


        #region Converted Resume
        #region Controls
        protected System.Web.UI.WebControls.Panel panelHideResume;
        protected System.Web.UI.WebControls.Panel pnlResumeSample;
        #endregion
        

        /// <summary>
        /// Keeps the converted resume: sets the session candidate's status to 1, saves it, records
        /// RESUME_PUBLISHED as 1 in the session, and redirects to the experience title page with
        /// UploadedResume=1. Passing false to Redirect lets the current request finish instead of
        /// ending the response at once.
        /// </summary>
        private void imgKeep_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
			Brilabex.Admin.Biz.Entity.Candidate objCandidate = (Candidate)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE",Session);
            objCandidate.status = 1;
            CandidateDBUtil.UpdateCandidate(objCandidate);
            BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("RESUME_PUBLISHED", Session,1);
            

            Response.Redirect("/en/ui/Candidate/ResumeBuilder/ProfessionalExperience/ExperienceTitle.aspx?AddNew=1&UploadedResume=1",false);
        }

        /// <summary>
        /// Discards the converted items for the candidate, then redirects to the same experience
        /// title page with UploadedResume=2.
        /// </summary>
        private void imgDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            deleteCovertedItems();
           
            Response.Redirect("/en/ui/Candidate/ResumeBuilder/ProfessionalExperience/ExperienceTitle.aspx?AddNew=1&UploadedResume=2",false);
        }

        //used to remove the converted items in the convert table
        private void deleteCovertedItems()
        {
            // The session candidate id selects whose converted items are removed.
            int candidateSid = Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
            CandidateDBUtil.DeletedConvertedItems(candidateSid);
        }
        #endregion
        protected System.Web.UI.WebControls.Label lblCitizenship;


        protected System.Web.UI.WebControls.Label labelCoverLetter;
        /// <summary>
        /// Holds the HTML form of the cover letter after candidatePersonalDetails converts it; it
        /// stays empty when the letter is hidden.
        /// </summary>
        public string coverLetter = "";
        protected System.Web.UI.WebControls.ImageButton imgKeep;
        protected System.Web.UI.WebControls.ImageButton imgDelete;
        /// <summary>
        /// Shared between AddDispInfo, which sets it for each row added, and
        /// candidateQualificationGUI, which resets it and hides the qualifications panel when it
        /// stays false.
        /// </summary>
        private bool hasData = false;

        /// <summary>
        /// Created anew in each Page_Load before the section loaders use it.
        /// </summary>
        protected BrilaBex.CommonClasses.RetrieveCandidateInfo objRetrieveCandidateInfo = null;
        /// <summary>
        /// Kept after candidateProfessionalExp so rptProfessionalExp_ItemDataBound_1 can find the
        /// entry for each repeater item by index.
        /// </summary>
        protected System.Collections.ArrayList arrCanProExp = null;
        private System.Collections.ArrayList arrQualifications = null;
        private System.Collections.ArrayList arrCandidatereferences = null;
    }
}
