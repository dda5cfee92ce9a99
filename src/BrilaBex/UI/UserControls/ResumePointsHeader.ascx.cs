/*
 * Renders a rewards-points strip for a resume page, either as a header (points for this page plus
 * an optional bonus) or as a footer (points for the next page plus an optional earned/total line).
 * On load it decides the per-page points through CalcRewards, which takes them from the hosting
 * page when that page implements INavMenu and asks for an override, and otherwise looks them up
 * through GetResumePoints. It then reads the reward partner's symbol, colour and image, and hands
 * them to the Display methods through private fields. Header output goes into plhLeft and
 * plhRight; footer output goes into plhRight.
 */
using System;

using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.ComponentModel;

using CommonHtml = BrilaBex.CommonClasses.CommonHtml;

using ErrorHandler = BrilaBex.CommonClasses.ErrorHandler;
using BrilaBexCommonSession = BrilaBex.CommonClasses.BrilaBexCommonSession;
using CandidateDBUtil = BrilaBex.DBUtils.CandidateDBUtil;
using MagicTouchEntity = Brilabex.Admin.Biz.Entity;

using IMagicTouch = BrilaBex.Interfaces.INavMenu;
using MagicTouchNavMenu = BrilaBex.UI.Templates.NavMenu;

using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.UI.UserControls
{
    /// <summary>
    ///		Summary description for ResumePointsHeader.
    /// </summary>
    public class ResumePointsHeader : System.Web.UI.UserControl
    {
        #region Define local variables

        public const string ALT_OCTOPUS = "Octopus Rewards Disclaimer";
        public const string CSS_HEADER = "ResumeReward_Hdr";
        public const string CSS_BOTTOMTXT = "ResumeReward_BottomTxt";
        public const string CSS_FOOTER = "ResumeReward_Ftr";

        public const string CSS_REWARDSEARNED = "Body_Text";

        public const string THISPAGE_BOTTOMTXT = "This Page";
        public const string NEXTPAGE_BOTTOMTXT = "Next Page";

		public const string BONUS_TXTPREFIX = "Bonus";
		public const string REWARDSEARNEDTXT = "Rewards Gained";

		public const string JSCRIPTKEY_OCTOPOPUP = "PopupDisclaimer";
		public const String PATH_OCTOPOPUP = "/en/partner/octopusdisclaimer.aspx";

		protected System.Web.UI.WebControls.PlaceHolder plhRight;
		protected System.Web.UI.WebControls.PlaceHolder plhLeft;

		private bool isheader=true;
		private bool isfooter=false;
		private bool showbonus=false;
		private bool showrewardsearned=true;

		private int resreward_currpage=0;
		private int resreward_nextpage=0;

		private int CandidateSid=0;
		private string candidateRTPSymbol=String.Empty;
		private string candidateRTPImage=String.Empty;
		private string candidateRTPColor=String.Empty;
		private string rtpNameKeyWord=String.Empty;
        #endregion

        #region Properties
        /// <summary>
        /// Header and footer are kept mutually exclusive: setting isHeader to true clears isFooter,
        /// and setting it to false sets isFooter, so the control is always exactly one of the two.
        /// </summary>
        public bool isHeader
        {
            get { return isheader; }
            set
            {
                if (value == true) isfooter = false;
                else isfooter = true;
                isheader = value;
            }
        }
        /// <summary>
        /// Mirror of isHeader: setting isFooter also sets isheader to the opposite value.
        /// </summary>
        public bool isFooter
        {
            get { return isfooter; }
            set
            {
                if (value == true) isheader = false;
                else isheader = true;
                isfooter = value;
            }
        }
        public bool ShowBonus 
        {
            get { return (showbonus);}
            set { showbonus = System.Convert.ToBoolean(value);}
        }
        public bool ShowRewardsEarned {
            get { return (showrewardsearned); }
            set { showrewardsearned = System.Convert.ToBoolean(value); }
        }
        /// <summary>
        /// Read-only; the value is filled in by CalcRewards during Page_Load, so it reads 0 before
        /// then.
        /// </summary>
        public int ResReward_CurrPage
        {
            get { return (resreward_currpage); }
        }
        public int ResReward_NextPage
        {
            get { return (resreward_nextpage); }
        }
        #endregion

        #region Private Events
        /// <summary>
        /// On the first request only, it registers the popup script include once per page under
        /// JSCRIPTKEY_OCTOPOPUP, so several copies of this control on one page emit one script tag.
        /// Rendering runs only when the keyword is not "NoRTP" and CalcRewards succeeds.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
		{
            if (!this.Page.IsPostBack)
            {
                
                if (!this.Page.ClientScript.IsClientScriptBlockRegistered(JSCRIPTKEY_OCTOPOPUP))
                {
                    //register the script tag for the page
                    System.Text.StringBuilder sScript = new System.Text.StringBuilder();
                    sScript.Append("<script language='JavaScript' src='\\en\\UI\\JavaScript\\PopupDisclaimer.js'></script>");
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), JSCRIPTKEY_OCTOPOPUP, sScript.ToString(), false);
                }
            }

            rtpNameKeyWord = "NoRTP";

			if (rtpNameKeyWord.ToUpper()!="NORTP") { //Only work if there is an active RTP

				if (CalcRewards()) {

					object cSessObj = null;
					// A CandidateSid already set is kept; otherwise it comes from the candidate
					// session item, and it stays 0 when that item is absent.
					if (CandidateSid == 0)
					{
						//Get candidateSid from session
						cSessObj = BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",Session);
						if (cSessObj != null)
							CandidateSid = Convert.ToInt32(cSessObj);
					}

					int PointsEarned=0;
					int PointsEarnable=0;

					// && binds tighter than ||, so points are fetched only for a header showing a
					// bonus or a footer showing rewards earned; in every other case both values
					// stay 0.
					if (isHeader && ShowBonus || isFooter && ShowRewardsEarned ) 
						GetResumePoints(CandidateSid,"",rtpNameKeyWord,out PointsEarned,out PointsEarnable);
					System.Collections.ArrayList arr = null;
					arr = CandidateDBUtil.GetCandidateRTPInfo(0, rtpNameKeyWord);
					// Only the first partner record is used; its Sid picks the image, for example
					// Sid 7 gives "/en/UI/images/150h_RTP7.gif".
					RewardPartner partner = (RewardPartner)arr[0];
					candidateRTPSymbol = partner.PointSymbol;
					candidateRTPImage = "/en/UI/images/150h_RTP" + partner.Sid + ".gif";
					candidateRTPColor = partner.PrimaryColor;

					//If we are the header show the header
					if (isheader) {
						DisplayHeader();
						if (showbonus)
							DisplayBonus(PointsEarned, PointsEarnable);
					}
					else DisplayFooter(PointsEarned, PointsEarnable);
				}
			}
        }
        #endregion

        #region Public Methods

        //CurrentpageRewardEarnable
        public int GetResumePoints_CurrPage() 
        {
			// Looks up the earnable points for the current menu entry with candidate 0. It also
			// overwrites the shared rtpNameKeyWord field, which Page_Load later passes on.
			string CurrRR = BrilaBex.UI.Templates.NavMenu.GetCurrentMenuText();
			int PointsEarned=0;
			int PointsEarnable=0;

			rtpNameKeyWord = "NoRTP";
			GetResumePoints(0,CurrRR,rtpNameKeyWord,out PointsEarned,out PointsEarnable);
			return PointsEarnable;
		}

        //NextpageRewardEarnable, Next ResumeReward name
        public int GetResumePoints_NextPage() 
        {
			// Same lookup as GetResumePoints_CurrPage, but keyed by the next menu entry's text.
			string CurrRR = BrilaBex.UI.Templates.NavMenu.GetNextMenuText();
			int PointsEarned=0;
			int PointsEarnable=0;

			rtpNameKeyWord = "NoRTP";
            GetResumePoints(0, CurrRR, rtpNameKeyWord, out PointsEarned, out PointsEarnable);
			return PointsEarnable;
		}
        #endregion

        #region Private HTML Rendering Methods

        private void DisplayError(string Msg) {
			Label l = CommonHtml.BuildHtmlControl_Label("");
			l.Text = Msg;
			plhLeft.Controls.Add(l);
		}

		/// <summary>
		/// Nothing is drawn unless CalcRewards left a positive current-page value. The layout is
		/// one outer row: a nested two-row table (points, then "This Page"), followed by the
		/// partner image linked to the disclaimer popup. Any exception is shown as a label in
		/// plhLeft instead.
		/// </summary>
		private void DisplayHeader() {
			try {
				if (resreward_currpage>0) {

					Table tbl = CommonHtml.BuildHtmlControl_Table("");
					tbl.BorderStyle = BorderStyle.None;
					tbl.Width = Unit.Percentage(100);

					TableRow row = CommonHtml.BuildHtmlControl_TableRow("");
	
					// Add milestone - Step2. Progress Rz, Rewards gained & RTPr image to embedded Budget Table
					Table tbl1 = CommonHtml.BuildHtmlControl_Table("");
					tbl1.BorderStyle = BorderStyle.None;
					tbl1.Width = Unit.Percentage(100);
					
					TableRow row1 = CommonHtml.BuildHtmlControl_TableRow("");
					TableCell cell1 = CommonHtml.BuildHtmlControl_TableCell("");
					cell1.HorizontalAlign=HorizontalAlign.Left;
					cell1.CssClass = CSS_HEADER;
					cell1.Style.Add("Color",candidateRTPColor);
					// The text is symbol, points and an asterisk, for example symbol "R" and 25
					// give "R25*".
					cell1.Text = candidateRTPSymbol + Convert.ToString(resreward_currpage) + '*';
					row1.Controls.Add(cell1);

					TableRow row2 = CommonHtml.BuildHtmlControl_TableRow("");
					TableCell cell2 = CommonHtml.BuildHtmlControl_TableCell("");
					cell2.HorizontalAlign=HorizontalAlign.Center;
					cell2.CssClass = CSS_BOTTOMTXT;
					cell2.Text = THISPAGE_BOTTOMTXT;
					cell2.Style.Add("Color",candidateRTPColor);
					row2.Controls.Add(cell2);

					tbl1.Controls.Add(row1);
					tbl1.Controls.Add(row2);

					// Add the budget calc
					TableCell cell = CommonHtml.BuildHtmlControl_TableCell("");
					cell.Controls.Add(tbl1);
					row.Controls.Add(cell);

					// Add image at right. It is the RTP's image.
					TableCell cell0 = CommonHtml.BuildHtmlControl_TableCell("");
					cell0.HorizontalAlign = HorizontalAlign.Left;
					cell0.CssClass = CSS_BOTTOMTXT;
				
					HtmlAnchor candidateRTPImageLink = new HtmlAnchor();
					// The link calls PopupDisclaimer, the client function that the script
					// registered in Page_Load is expected to supply.
					candidateRTPImageLink.HRef = "javascript:PopupDisclaimer('" + PATH_OCTOPOPUP + "')";
					Image imgCandidateRTPImage = CommonHtml.BuildHtmlControl_Image("");
					imgCandidateRTPImage.ImageUrl = candidateRTPImage;
					imgCandidateRTPImage.CssClass = CSS_HEADER;
					imgCandidateRTPImage.AlternateText=ALT_OCTOPUS;
					candidateRTPImageLink.Controls.Add(imgCandidateRTPImage);
				
					cell0.Controls.Add(candidateRTPImageLink);

					row.Controls.Add(cell0);
				
					// All cells added to row.
					tbl.Controls.Add(row);
					plhLeft.Controls.Add(tbl);

				}
			
			} catch (Exception ex) {
				plhLeft.Controls.Add(CommonHtml.BuildHtmlControl_Label(ex.Message));
			}
		}

        /// <summary>
        /// Draws the bonus text right-aligned in plhRight. Only PointsEarnable is displayed; for
        /// example symbol "R" and 50 give "Bonus&amp;nbsp;R50*&lt;BR&gt;", followed by a line that
        /// takes its wording from the global resource "Rx2030".
        /// </summary>
        private void DisplayBonus(int PointsEarned, int PointsEarnable) {
            try
            {
				string BonusTxt = BONUS_TXTPREFIX + "&nbsp;" + candidateRTPSymbol + Convert.ToString(PointsEarnable) + '*' + "<BR>";

				Table tbl = CommonHtml.BuildHtmlControl_Table("");
				tbl.BorderStyle = BorderStyle.None;
				tbl.Width = Unit.Percentage(100);

				TableRow row = CommonHtml.BuildHtmlControl_TableRow("");

				TableCell cell = CommonHtml.BuildHtmlControl_TableCell("");
				cell.HorizontalAlign = HorizontalAlign.Right;
				cell.CssClass = CSS_FOOTER;

				Label l = CommonHtml.BuildHtmlControl_Label(BonusTxt);
				l.CssClass = CSS_FOOTER;
				l.Style.Add("Color",candidateRTPColor);

				Label l1 = CommonHtml.BuildHtmlControl_Label("When you get a job with your " + (string)GetGlobalResourceObject("Resources", "Rx2030") + " resume!");
				l1.CssClass = CSS_BOTTOMTXT;
				l1.Style.Add("Color",candidateRTPColor);
				
				cell.Controls.Add(l);
				cell.Controls.Add(l1);

				row.Controls.Add(cell);
				tbl.Controls.Add(row);
				plhRight.Controls.Add(tbl);

			} catch (Exception ex) {
				plhRight.Controls.Add(CommonHtml.BuildHtmlControl_Label(ex.Message));
			}

		}

		/// <summary>
		/// Footer counterpart of DisplayHeader. It is drawn only when the next-page value is
		/// positive, uses the next-page points with "Next Page", and optionally adds a second row
		/// spanning both columns with earned over earnable points. Errors become a label in
		/// plhRight.
		/// </summary>
		private void DisplayFooter(int PointsEarned, int PointsEarnable) {

			try {
				
				if (resreward_nextpage>0) {
				
					// Add Table (main)
					Table tbl = CommonHtml.BuildHtmlControl_Table("");
					tbl.BorderStyle = BorderStyle.None;
					tbl.Width = Unit.Percentage(100);

					// Add Row (1st)
					TableRow row = CommonHtml.BuildHtmlControl_TableRow("");

					// Add milestone - Step2. Progress Rz, Rewards gained & RTPr image to embedded Budget Table
					Table tbl1 = CommonHtml.BuildHtmlControl_Table("");
					tbl1.BorderStyle = BorderStyle.None;
					tbl1.Width = Unit.Percentage(100);

				
					// add Rz
					TableRow row1 = CommonHtml.BuildHtmlControl_TableRow("");
					TableCell cell1 = CommonHtml.BuildHtmlControl_TableCell("");
					cell1.HorizontalAlign=HorizontalAlign.Left;
					cell1.CssClass = CSS_FOOTER;
					cell1.Style.Add("Color",candidateRTPColor);
					cell1.Text = candidateRTPSymbol + Convert.ToString(resreward_nextpage) + '*';
					row1.Controls.Add(cell1);
				
					// add - Description
					TableRow row2 = CommonHtml.BuildHtmlControl_TableRow("");
					TableCell cell2 = CommonHtml.BuildHtmlControl_TableCell("");
					cell2.HorizontalAlign=HorizontalAlign.Center;
					cell2.CssClass = CSS_BOTTOMTXT;
					cell2.Text = NEXTPAGE_BOTTOMTXT;
					cell2.Style.Add("Color",candidateRTPColor);
					row2.Controls.Add(cell2);

					tbl1.Controls.Add(row1);
					tbl1.Controls.Add(row2);

					TableCell cell = CommonHtml.BuildHtmlControl_TableCell("");
					cell.Controls.Add(tbl1);
					row.Controls.Add(cell);

					// Add image at right. It is the RTP's image.
					TableCell cell0 = CommonHtml.BuildHtmlControl_TableCell("");
					cell0.HorizontalAlign = HorizontalAlign.Left;
					cell0.CssClass = CSS_HEADER;

					HtmlAnchor candidateRTPImageLink = new HtmlAnchor();
					candidateRTPImageLink.HRef = "javascript:PopupDisclaimer('" + PATH_OCTOPOPUP + "')";
					Image imgCandidateRTPImage = CommonHtml.BuildHtmlControl_Image("");
					imgCandidateRTPImage.ImageUrl = candidateRTPImage;
					imgCandidateRTPImage.CssClass = CSS_HEADER;
					imgCandidateRTPImage.AlternateText=ALT_OCTOPUS;
					candidateRTPImageLink.Controls.Add(imgCandidateRTPImage);

					cell0.Controls.Add(candidateRTPImageLink);
					row.Controls.Add(cell0);

					// Add Row (1st) fixed
					tbl.Controls.Add(row);

					if (ShowRewardsEarned) {
						TableRow row3 = CommonHtml.BuildHtmlControl_TableRow("");
						TableCell cell3 = CommonHtml.BuildHtmlControl_TableCell("");
						cell3.HorizontalAlign=HorizontalAlign.Center;
						cell3.CssClass = CSS_REWARDSEARNED;
						cell3.ColumnSpan=2;
            
						// Earned/Total = 20/100 Rewards Gained
						string x = Convert.ToString(PointsEarned) + "/" + Convert.ToString(PointsEarnable) + '&' 
							+ "nbsp;" + REWARDSEARNEDTXT;
            
						cell3.Text = x;
						row3.Controls.Add(cell3);
						tbl.Controls.Add(row3);
					}
					plhRight.Controls.Add(tbl);
				}

			} catch (Exception ex) {
				plhRight.Controls.Add(CommonHtml.BuildHtmlControl_Label(ex.Message));
			}
        }
        #endregion

        #region Private Events

        /// <summary>
        /// Returns false after logging through ErrorHandler when anything throws, which makes
        /// Page_Load skip all rendering.
        /// </summary>
        private bool CalcRewards() {
			bool RetValue = true;
			bool Override = false;
			
			try {

#region if the Page implements the INavMenu interface
				// Cast the current page to the INavMenu interface
				if (Page is IMagicTouch) {
					Override  = ((IMagicTouch)Page).ResReward_Override;
				}

				// If the page has over overridden the calculations then use those...
				if (Override)
				{
					resreward_currpage  = ((IMagicTouch)Page).ResReward_CurrPage;
					resreward_nextpage  = ((IMagicTouch)Page).ResReward_NextPage;
				} else {
					resreward_currpage = GetResumePoints_CurrPage();
					resreward_nextpage = GetResumePoints_NextPage();
				}
#endregion

			}
			catch (Exception ex) {
				ErrorHandler.HandleError(ex);
				RetValue = false;
			}

			return RetValue;
		}

		/// <summary>
		/// The out values are zeroed first, so callers get 0 and 0 on an empty result or on
		/// failure. Only the first row returned is read. On error the message is extended with the
		/// three arguments and wrapped around the original exception before logging, and the method
		/// returns false.
		/// </summary>
		private bool GetResumePoints(int CandidateSid, string ResRewardKey,string rtpNameKeyWord ,out int CandidateRewards, out int AdvanceResumeStepRewards) {
			CandidateRewards = 0;
			AdvanceResumeStepRewards = 0;
			bool RetValue = true;
            
			try {
				System.Collections.ArrayList arr = CandidateDBUtil.GetAdvancedResumeStep_SingleReward(CandidateSid, ResRewardKey, rtpNameKeyWord);
				if (arr.Count>0) {

					Brilabex.Admin.Biz.Entity.ResumeRewards rr = new ResumeRewards();
					rr = (ResumeRewards)arr[0];
					CandidateRewards = rr.CandidateRewards;
					AdvanceResumeStepRewards = rr.AdvancedResumeStepRewards;
				} else {
					CandidateRewards = 0;
					AdvanceResumeStepRewards = 0;
				}

			} catch (Exception ex) {
				string strEx = ex.Message + ", CandidateSid=" + CandidateSid + ", ResRewardKey=" + ResRewardKey + ", rtpNameKeyWord=" + rtpNameKeyWord;
				Exception newEx = new Exception(strEx, ex);
				ErrorHandler.HandleError(newEx);
				RetValue = false;
			}

			return RetValue;
		}
        #endregion

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent hooks Page_Load to Load before base.OnInit runs.
        /// </summary>
        override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
        #endregion
    }
}
