/*
 * Shows a recruiter the key selection criteria saved for the session's current position and lets
 * them set years of experience for each winning attribute before moving on. On the first request
 * Page_Load loads the criteria and fills one label per criterion. SetupWinningAttributesUI then
 * maps up to eight session-held winning attributes onto eight fixed slots, using CheckedForKSC to
 * find which already have a filter. A slot with a filter carries its attribute sid in a textbox
 * attribute, which Save reads back to write one filter update per slot. Every method relies on the
 * position sid Page_Load reads, and Load fires before the click handlers.
 */
namespace BrilaBex.UI.Company
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Brilabex.Admin.Biz.Entity;
		using System.Collections;
	using BrilaBex.DBUtils;
	using BrilaBex.CommonClasses;
	using com.brilabex.template;

	/// <summary>
	/// Frame used to display key selection criteria that a
	/// company-recruiter would want the candidate to meet 
	/// for a given position.
	/// </summary>
	public class KeySelectionCriteriaConfirmation : BrilaBex.UI.Company.BaseCompany
	{
		protected ContentRegion title;
		protected ContentRegion leftpanel;
		protected System.Web.UI.WebControls.Image imgQuestion;
		protected System.Web.UI.WebControls.Label lblCurrentPosition;
		protected System.Web.UI.WebControls.RadioButton radYes;
		protected System.Web.UI.WebControls.RadioButton radNo;
		protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.Button btnNext;
		protected MasterPage MPContainer;
		protected System.Web.UI.WebControls.Label lblLocation;
		protected System.Web.UI.WebControls.Label lblDegree;
		protected System.Web.UI.WebControls.Label lblProfCert;
		protected System.Web.UI.WebControls.Label lblPrefMajor;
		protected System.Web.UI.WebControls.Label lblLanguage0;
		protected System.Web.UI.WebControls.Label lblLanguage1;
		protected System.Web.UI.WebControls.Label lblLanguage2;
		protected System.Web.UI.WebControls.Label lblSalaryRange;
		/// <summary>
		/// Outer panel for the whole winning attribute section; it is hidden only when the session
		/// holds no winning attribute list.
		/// </summary>
		protected System.Web.UI.WebControls.Panel   pnlWinningAttributes;
		/// <summary>
		/// Slots 1 to 8: pnlWinningAttributesN, pnlYearsN, lblWiningAttributesN, txtYearN and
		/// lblYearsN all serve entry N-1 of the session's winning attribute list. Adding a slot
		/// means adding a control of each kind and another branch in both SetupWinningAttributesUI
		/// and Save.
		/// </summary>
		protected System.Web.UI.WebControls.Panel   pnlWinningAttributes1;
		protected System.Web.UI.WebControls.Panel   pnlWinningAttributes2;
		protected System.Web.UI.WebControls.Panel   pnlWinningAttributes3;
		protected System.Web.UI.WebControls.Panel   pnlWinningAttributes4;
		protected System.Web.UI.WebControls.Panel   pnlWinningAttributes5;
		protected System.Web.UI.WebControls.Panel   pnlWinningAttributes6;
		protected System.Web.UI.WebControls.Panel   pnlWinningAttributes7;
		protected System.Web.UI.WebControls.Panel   pnlWinningAttributes8;

		protected System.Web.UI.WebControls.Panel    pnlYears1;
		protected System.Web.UI.WebControls.Panel pnlYears2;
		protected System.Web.UI.WebControls.Panel    pnlYears3;
		protected System.Web.UI.WebControls.Panel    pnlYears4;
		protected System.Web.UI.WebControls.Panel    pnlYears5;
		protected System.Web.UI.WebControls.Panel    pnlYears6;
		protected System.Web.UI.WebControls.Panel    pnlYears7;
		protected System.Web.UI.WebControls.Panel    pnlYears8;

		protected System.Web.UI.WebControls.Label lblWiningAttributes1;		
		protected System.Web.UI.WebControls.Label lblWiningAttributes2;
		protected System.Web.UI.WebControls.Label lblWiningAttributes3;
		protected System.Web.UI.WebControls.Label lblWiningAttributes4;
		protected System.Web.UI.WebControls.Label lblWiningAttributes5;
		protected System.Web.UI.WebControls.Label lblWiningAttributes6;
		protected System.Web.UI.WebControls.Label lblWiningAttributes7;
		protected System.Web.UI.WebControls.Label lblWiningAttributes8;
		
		/// <summary>
		/// Each box holds years of experience for its slot. Its winningAttributesSid attribute, set
		/// on first load, tells Save which filter row to update, and a box without that attribute
		/// is skipped.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txtYear1;		
		protected System.Web.UI.WebControls.TextBox txtYear2;
		protected System.Web.UI.WebControls.TextBox txtYear3;
		protected System.Web.UI.WebControls.TextBox txtYear4;
		protected System.Web.UI.WebControls.TextBox txtYear5;
		protected System.Web.UI.WebControls.TextBox txtYear6;
		protected System.Web.UI.WebControls.TextBox txtYear7;
		protected System.Web.UI.WebControls.TextBox txtYear8;
		

		/// <summary>
		/// Shown instead of the years entry when the attribute in that slot has no filter for this
		/// position.
		/// </summary>
		protected System.Web.UI.WebControls.Label lblYears1;
		protected System.Web.UI.WebControls.Label lblYears2;
		protected System.Web.UI.WebControls.Label lblYears3;
		protected System.Web.UI.WebControls.Label lblYears4;
		protected System.Web.UI.WebControls.Label lblYears5;
		protected System.Web.UI.WebControls.Label lblYears6;
		protected System.Web.UI.WebControls.Label lblYears7;
		protected System.Web.UI.WebControls.Label lblYears8;
		/// <summary>
		/// Holds the parsed salary only while the salary label is built; nothing else reads it.
		/// </summary>
		double USEquivalent;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator3;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator5;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator6;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator7;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator8;

		/// <summary>
		/// Boxed position sid from the company session; null means no position is selected. It is
		/// cast to int wherever it is used, so a non-null value must be an int.
		/// </summary>
		private object jobPositionSid;
		
		/// <summary>
		/// Displays the key selection criteria of the current position.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
			// Read on every request, postbacks included, because Save and CheckedForKSC use it
			// later in the same request.
			jobPositionSid = CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID",Session);
			// The position name is normally already in session. This runs before the null check below,
			// and a missing entry shows as an empty name.
			lblCurrentPosition.Text = Convert.ToString(Session["CURRENT_JOB_POSITION_NAME"]);

			if (null == jobPositionSid) // no position selected
			{
				// Passing false lets the request finish without a ThreadAbortException; the else
				// branch is what keeps the rest of the load from running.
				Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx", false);
			}
			else
			{
				// Labels and textboxes are filled only on the first request. On postback the
				// posted form is loaded before Load, so setting the textboxes again here would
				// overwrite what the user typed.
				if (!Page.IsPostBack)
				{
					KeyCriteriaItems entKeyCriteriaItems=null;

					// One query returns every criterion; each string property is compared with the
					// empty string to decide whether it was set.
					entKeyCriteriaItems = CompanyDBUtil.RetrieveKeySelectionCriteria((int)jobPositionSid, lingo);

					// Display location
					if(entKeyCriteriaItems.CityName!="")
					{
						// Same pattern for each criterion: a set value shows as the CS1 resource
						// text plus the value and a check image, and an unset one shows the CS2
						// text alone. Professional certifications also count as unset when they
						// hold the "---Select---" placeholder.
						lblLocation.Text = GetLocalResourceObject("LocationCS1.Text").ToString() + entKeyCriteriaItems.CityName + " <img src=\"/en/ui/images/check.gif\">";
    				}
					else
						lblLocation.Text = GetLocalResourceObject("LocationCS2.Text").ToString();

					// Display Degree
					if(entKeyCriteriaItems.Degree!="")
					{
						lblDegree.Text = GetLocalResourceObject("DegreeCS1.Text").ToString() + entKeyCriteriaItems.Degree + " <img src=\"/en/ui/images/check.gif\">";
					}
					else
						lblDegree.Text = GetLocalResourceObject("DegreeCS2.Text").ToString();

					// Display Prof Certs
					if(entKeyCriteriaItems.ProfessionalCertifications!="" && entKeyCriteriaItems.ProfessionalCertifications!="---Select---")
						lblProfCert.Text = GetLocalResourceObject("ProfessionalCS1.Text").ToString() + entKeyCriteriaItems.ProfessionalCertifications + " <img src=\"/en/ui/images/check.gif\">";
					else
						lblProfCert.Text = GetLocalResourceObject("ProfessionalCS2.Text").ToString();

					// Display Preferred Major
					if(entKeyCriteriaItems.PrefMajor!="")
					{
						lblPrefMajor.Text = GetLocalResourceObject("PreferredMajorCS1.Text").ToString() + entKeyCriteriaItems.PrefMajor + " <img src=\"/en/ui/images/check.gif\">";
					}
					else
						lblPrefMajor.Text = GetLocalResourceObject("PreferredMajorCS2.Text").ToString();

					// Display language 1
					if(entKeyCriteriaItems.Language0!="")
					{
						lblLanguage0.Text = GetLocalResourceObject("Language1CS1.Text").ToString() + entKeyCriteriaItems.Language0 + " <img src=\"/en/ui/images/check.gif\">";
					}
					else
						lblLanguage0.Text = GetLocalResourceObject("Language1CS2.Text").ToString();

					// Display language 2
					if(entKeyCriteriaItems.Language1!="")
					{
						lblLanguage1.Text = GetLocalResourceObject("Language2CS1.Text").ToString() + entKeyCriteriaItems.Language1 + " <img src=\"/en/ui/images/check.gif\">";
					}
					else
						lblLanguage1.Text = GetLocalResourceObject("Language2CS2.Text").ToString();

					// Display language 3
					if(entKeyCriteriaItems.Language2!="")
					{
						lblLanguage2.Text = GetLocalResourceObject("Language3CS1.Text").ToString() + entKeyCriteriaItems.Language2 + " <img src=\"/en/ui/images/check.gif\">";
					}
					else
						lblLanguage2.Text = GetLocalResourceObject("Language3CS2.Text").ToString();

					// Display salary range
					if(entKeyCriteriaItems.SalaryRange!="")
					{	
						// The stored salary string is parsed with the current culture, so "55000"
						// becomes 55000.0, while a non-numeric string throws FormatException here.
						USEquivalent = System.Convert.ToDouble(entKeyCriteriaItems.SalaryRange);
						// Format "c" uses the current culture's currency symbol and grouping.
						// Under en-US, 55000 shows as $55,000.00, followed by the USD suffix text.
						lblSalaryRange.Text = GetLocalResourceObject("ExpectedSalaryCS1.Text").ToString() + USEquivalent.ToString("c") + GetLocalResourceObject("USDCS.Text").ToString() + " <img src=\"/en/ui/images/check.gif\">";
					}
					else
						lblSalaryRange.Text = GetLocalResourceObject("ExpectedSalaryCS2.Text").ToString();

					// Set up Winning Attributes
					SetupWinningAttributesUI(lingo);
				}
			}			
		}

		/// <summary>
		/// Fills at most eight slots from the session's winning attribute list, and entries past
		/// the eighth get no slot. For each slot, a CheckedForKSC result of 0 or more shows the
		/// years entry, while -1 shows the no-filter label.
		/// </summary>
		private void SetupWinningAttributesUI(string lingo)
		{
			// Each element must be a PositionWinningAttributes, because the loop casts every entry
			// to that type.
			ArrayList arrWinningAttributes = (ArrayList)CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY_WINNING_ATTRIBUTES",Session);
			// Only null hides the section. An empty list leaves the outer panel visible and makes
			// no slot visible.
			if ( arrWinningAttributes == null )	// if no winning attributes were assigned
			{	
				pnlWinningAttributes.Visible = false;
			}
			else // if there are existing winning attributes to display
			{
				// set up winning attributes by position
				for (int i=0; i < arrWinningAttributes.Count; i++)
				{
					PositionWinningAttributes entPWA = (PositionWinningAttributes)arrWinningAttributes[i];
					

					// The index picks the slot; the eight branches are identical apart from the
					// controls they touch.
					if (i == 0 )
					{
						pnlWinningAttributes1.Visible = true;
						lblWiningAttributes1.Text = entPWA.WinningAttributesSidDescription ;

						// Returns the stored years, 0 included, or -1 when no filter row exists
						// for this attribute.
						int _yearsOfExperience = CheckedForKSC(entPWA.WinningAttributesSid, lingo);
						if ( _yearsOfExperience  >= 0 )
						{
							pnlYears1.Visible = true;													
							// Replaces the plain description set above with the same text plus a
							// check image.
							lblWiningAttributes1.Text = entPWA.WinningAttributesSidDescription + " <img src=\"/en/ui/images/check.gif\">";
							// The sid is stored on the textbox so that Save can match the typed
							// value to its attribute on postback.
							txtYear1.Attributes["winningAttributesSid"] = entPWA.WinningAttributesSid.ToString() ;
							// A stored 0 leaves the box empty, and Save turns an empty box back
							// into 0, so 0 comes back unchanged.
							if ( _yearsOfExperience > 0 )
							{
								txtYear1.Text = _yearsOfExperience.ToString();
							}
						}
						else
						{
							lblWiningAttributes1.Text = entPWA.WinningAttributesSidDescription ;
							// No filter exists here: the years entry stays hidden and no sid
							// attribute is set, so Save skips this slot.
							lblYears1.Visible = true;
						}
					}
					
					if (i == 1 )
					{
						pnlWinningAttributes2.Visible = true;
						lblWiningAttributes2.Text = entPWA.WinningAttributesSidDescription ;

						int _yearsOfExperience = CheckedForKSC(entPWA.WinningAttributesSid, lingo);
						if ( _yearsOfExperience  >= 0 )
						{
							pnlYears2.Visible = true;													
							lblWiningAttributes2.Text = entPWA.WinningAttributesSidDescription + " <img src=\"/en/ui/images/check.gif\">";
							txtYear2.Attributes["winningAttributesSid"] = entPWA.WinningAttributesSid.ToString() ;
							if ( _yearsOfExperience > 0 )
							{
								txtYear2.Text = _yearsOfExperience.ToString();
							}
						}
						else
						{
							lblWiningAttributes2.Text = entPWA.WinningAttributesSidDescription ;
							lblYears2.Visible = true;
						}
					}
					
					if (i == 2 )
					{
						pnlWinningAttributes3.Visible = true;
						lblWiningAttributes3.Text = entPWA.WinningAttributesSidDescription ;

						int _yearsOfExperience = CheckedForKSC(entPWA.WinningAttributesSid, lingo);
						if ( _yearsOfExperience  >= 0 )
						{
							pnlYears3.Visible = true;													
							lblWiningAttributes3.Text = entPWA.WinningAttributesSidDescription + " <img src=\"/en/ui/images/check.gif\">";
							txtYear3.Attributes["winningAttributesSid"] = entPWA.WinningAttributesSid.ToString() ;
							if ( _yearsOfExperience > 0 )
							{
								txtYear3.Text = _yearsOfExperience.ToString();
							}
						}
						else
						{
							lblWiningAttributes3.Text = entPWA.WinningAttributesSidDescription ;
							lblYears3.Visible = true;
						}
					}
					if (i == 3 )
					{
						pnlWinningAttributes4.Visible = true;
						lblWiningAttributes4.Text = entPWA.WinningAttributesSidDescription ;

						int _yearsOfExperience = CheckedForKSC(entPWA.WinningAttributesSid, lingo);
						if ( _yearsOfExperience  >= 0 )
						{
							pnlYears4.Visible = true;													
							lblWiningAttributes4.Text = entPWA.WinningAttributesSidDescription + " <img src=\"/en/ui/images/check.gif\">";
							txtYear4.Attributes["winningAttributesSid"] = entPWA.WinningAttributesSid.ToString() ;
							if ( _yearsOfExperience > 0 )
							{
								txtYear4.Text = _yearsOfExperience.ToString();
							}
						}
						else
						{
							lblWiningAttributes4.Text = entPWA.WinningAttributesSidDescription ;
							lblYears4.Visible = true;
						}
					}
					
					if (i == 4 )
					{
						pnlWinningAttributes5.Visible = true;
						lblWiningAttributes5.Text = entPWA.WinningAttributesSidDescription ;

						int _yearsOfExperience = CheckedForKSC(entPWA.WinningAttributesSid, lingo);
						if ( _yearsOfExperience  >= 0 )
						{
							pnlYears5.Visible = true;													
							lblWiningAttributes5.Text = entPWA.WinningAttributesSidDescription + " <img src=\"/en/ui/images/check.gif\">";
							txtYear5.Attributes["winningAttributesSid"] = entPWA.WinningAttributesSid.ToString() ;
							if ( _yearsOfExperience > 0 )
							{
								txtYear5.Text = _yearsOfExperience.ToString();
							}
						}
						else
						{
							lblWiningAttributes5.Text = entPWA.WinningAttributesSidDescription ;
							lblYears5.Visible = true;
						}
					}
					
					if (i == 5 )
					{
						pnlWinningAttributes6.Visible = true;
						lblWiningAttributes6.Text = entPWA.WinningAttributesSidDescription ;

						int _yearsOfExperience = CheckedForKSC(entPWA.WinningAttributesSid, lingo);
						if ( _yearsOfExperience  >= 0 )
						{
							pnlYears6.Visible = true;													
							lblWiningAttributes6.Text = entPWA.WinningAttributesSidDescription + " <img src=\"/en/ui/images/check.gif\">";
							txtYear6.Attributes["winningAttributesSid"] = entPWA.WinningAttributesSid.ToString() ;
							if ( _yearsOfExperience > 0 )
							{
								txtYear6.Text = _yearsOfExperience.ToString();
							}
						}
						else
						{
							lblWiningAttributes6.Text = entPWA.WinningAttributesSidDescription ;
							lblYears6.Visible = true;
						}
					}
					if (i == 6 )
					{
						pnlWinningAttributes7.Visible = true;
						lblWiningAttributes7.Text = entPWA.WinningAttributesSidDescription ;

						int _yearsOfExperience = CheckedForKSC(entPWA.WinningAttributesSid, lingo);
						if ( _yearsOfExperience  >= 0 )
						{
							pnlYears7.Visible = true;													
							lblWiningAttributes7.Text = entPWA.WinningAttributesSidDescription + " <img src=\"/en/ui/images/check.gif\">";
							txtYear7.Attributes["winningAttributesSid"] = entPWA.WinningAttributesSid.ToString() ;
							if ( _yearsOfExperience > 0 )
							{
								txtYear7.Text = _yearsOfExperience.ToString();
							}
						}
						else
						{
							lblWiningAttributes7.Text = entPWA.WinningAttributesSidDescription ;
							lblYears7.Visible = true;
						}
					}
					if (i == 7 )
					{
						pnlWinningAttributes8.Visible = true;
						lblWiningAttributes8.Text = entPWA.WinningAttributesSidDescription ;

						int _yearsOfExperience = CheckedForKSC(entPWA.WinningAttributesSid, lingo);
						if ( _yearsOfExperience  >= 0 )
						{
							pnlYears8.Visible = true;													
							lblWiningAttributes8.Text = entPWA.WinningAttributesSidDescription + " <img src=\"/en/ui/images/check.gif\">";
							txtYear8.Attributes["winningAttributesSid"] = entPWA.WinningAttributesSid.ToString() ;
							if ( _yearsOfExperience > 0 )
							{
								txtYear8.Text = _yearsOfExperience.ToString();
							}
						}
						else
						{
							lblWiningAttributes8.Text = entPWA.WinningAttributesSidDescription ;
							lblYears8.Visible = true;
						}
					}

				}			
			}
		}

		/// <summary>
		/// Finds the stored years of experience for one attribute. It loads all winning attribute
		/// filters of the position and returns the years of the first row with a matching sid. The
		/// list is fetched again on every call, so SetupWinningAttributesUI makes one query per
		/// filled slot.
		/// </summary>
		private int CheckedForKSC(int winningAttributesSid, string lingo)
		{
			ArrayList arrWinningAttributesFilter = PositionFiltersDBUtil.RetrievePositionWinningAttributesFilters((int)jobPositionSid, lingo);
			for ( int j= 0; j < arrWinningAttributesFilter.Count; j++)
			{
				PositionWinningAttributesFiltersEntity enWinningAttibutesFilterEntity = (PositionWinningAttributesFiltersEntity)arrWinningAttributesFilter[j];
				if (winningAttributesSid == enWinningAttibutesFilterEntity.WinningAttributesSid )
					return enWinningAttibutesFilterEntity.YearsOfExperience ;
			}
			// -1 marks "no filter", which keeps it distinct from a stored 0 years.
			return -1;
		}
		
		/// <summary>
		/// Writes one filter update per slot whose textbox carries a winningAttributesSid
		/// attribute. All eight blocks repeat the same steps, so a change to one must be made to
		/// every block.
		/// </summary>
		private void Save()
		{
			int _winningAttributesSid = 0;
			int _yearsOfExperience = 0;
			if ( txtYear1 != null )
			{
				// Blank or whitespace-only input means 0 years. Other text goes to
				// Convert.ToInt32, which throws FormatException for text such as "2.5" and
				// OverflowException for values beyond Int32 range.
				if ( txtYear1.Text.Trim().Length == 0)
					_yearsOfExperience = 0;
				else
					_yearsOfExperience = Convert.ToInt32(txtYear1.Text.Trim());

				// Convert.ToInt32 of a missing attribute (null) gives 0. Slots left without a
				// filter on first load therefore fail the next check and are not written.
				_winningAttributesSid = Convert.ToInt32(txtYear1.Attributes["winningAttributesSid"]);
				if (_winningAttributesSid > 0 )
					PositionFiltersDBUtil.UpdateWinningAttributesFilters((int)jobPositionSid, _winningAttributesSid, _yearsOfExperience );
			}

			if ( txtYear2 != null )
			{
				if ( txtYear2.Text.Trim().Length == 0)
					_yearsOfExperience = 0;
				else
					_yearsOfExperience = Convert.ToInt32(txtYear2.Text.Trim());

				_winningAttributesSid = Convert.ToInt32(txtYear2.Attributes["winningAttributesSid"]);
				if (_winningAttributesSid > 0 )
					PositionFiltersDBUtil.UpdateWinningAttributesFilters((int)jobPositionSid, _winningAttributesSid, _yearsOfExperience );
			}

			if ( txtYear3 != null )
			{
				if ( txtYear3.Text.Trim().Length == 0)
					_yearsOfExperience = 0;
				else
					_yearsOfExperience = Convert.ToInt32(txtYear3.Text.Trim());

				_winningAttributesSid = Convert.ToInt32(txtYear3.Attributes["winningAttributesSid"]);
				if (_winningAttributesSid > 0 )
					PositionFiltersDBUtil.UpdateWinningAttributesFilters((int)jobPositionSid, _winningAttributesSid, _yearsOfExperience );
			}

			if ( txtYear4 != null )
			{
				if ( txtYear4.Text.Trim().Length == 0)
					_yearsOfExperience = 0;
				else
					_yearsOfExperience = Convert.ToInt32(txtYear4.Text.Trim());

				_winningAttributesSid = Convert.ToInt32(txtYear4.Attributes["winningAttributesSid"]);
				if (_winningAttributesSid > 0 )
					PositionFiltersDBUtil.UpdateWinningAttributesFilters((int)jobPositionSid, _winningAttributesSid, _yearsOfExperience );
			}
			if ( txtYear5 != null )
			{
				if ( txtYear5.Text.Trim().Length == 0)
					_yearsOfExperience = 0;
				else
					_yearsOfExperience = Convert.ToInt32(txtYear5.Text.Trim());

				_winningAttributesSid = Convert.ToInt32(txtYear5.Attributes["winningAttributesSid"]);
				if (_winningAttributesSid > 0 )
					PositionFiltersDBUtil.UpdateWinningAttributesFilters((int)jobPositionSid, _winningAttributesSid, _yearsOfExperience );
			}
			if ( txtYear6 != null )
			{
				if ( txtYear6.Text.Trim().Length == 0)
					_yearsOfExperience = 0;
				else
					_yearsOfExperience = Convert.ToInt32(txtYear6.Text.Trim());

				_winningAttributesSid = Convert.ToInt32(txtYear6.Attributes["winningAttributesSid"]);
				if (_winningAttributesSid > 0 )
					PositionFiltersDBUtil.UpdateWinningAttributesFilters((int)jobPositionSid, _winningAttributesSid, _yearsOfExperience );
			}
			if ( txtYear7 != null )
			{
				if ( txtYear7.Text.Trim().Length == 0)
					_yearsOfExperience = 0;
				else
					_yearsOfExperience = Convert.ToInt32(txtYear7.Text.Trim());

				_winningAttributesSid = Convert.ToInt32(txtYear7.Attributes["winningAttributesSid"]);
				if (_winningAttributesSid > 0 )
					PositionFiltersDBUtil.UpdateWinningAttributesFilters((int)jobPositionSid, _winningAttributesSid, _yearsOfExperience );
			}
			
			if ( txtYear8 != null )
			{
				if ( txtYear8.Text.Trim().Length == 0)
					_yearsOfExperience = 0;
				else
					_yearsOfExperience = Convert.ToInt32(txtYear8.Text.Trim());

				_winningAttributesSid = Convert.ToInt32(txtYear8.Attributes["winningAttributesSid"]);
				if (_winningAttributesSid > 0 )
					PositionFiltersDBUtil.UpdateWinningAttributesFilters((int)jobPositionSid, _winningAttributesSid, _yearsOfExperience );
			}
		}
		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent wires the handlers before base.OnInit, so they are in place before
		/// the page raises Load and the button events.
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
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// Saves before leaving so the typed years are kept; the redirect passes false, so the
			// rest of the request still completes.
			Save();
			Response.Redirect(BrilaBex.UI.Templates.NavMenu.GetNextMenuUrl(), false);
		}
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			// Back leaves without saving, so any years typed on this page are dropped.
			Response.Redirect(BrilaBex.UI.Templates.NavMenu.GetPrevMenuUrl(), false);
		}
		
	}
}
