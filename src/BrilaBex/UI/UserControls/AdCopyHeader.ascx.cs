/*
 * Renders a job advertisement for the position id that AddCopy reports. On Load it registers a
 * popup script include once per page and loads the position, salary, location and company data
 * through CompanyDBUtil into private fields. It then builds server-side tables into placeholders:
 * the logo goes to plhLeft, and the title, salary, location and listing date go to plhMidLeft.
 * Unless isHeader is set, company description, summary sections, a posting link and a
 * resume-template row go to plhDetails. The display methods only read the fields that
 * GetJobPosition fills, so that call must succeed first, and isHeader, isCompany and
 * IsResumeTemplate must be set before Load runs.
 */
namespace BrilaBex.UI.UserControls {
    using System;
    using System.Web.UI;
    using System.Text;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Collections;
    using BrilaBex.CommonClasses;
    using BrilaBex.DBUtils;
    using Brilabex.Admin.Biz.Entity;
    using Brilabex.Admin.Biz.Entity.Common;

    /// <summary>
    /// Each instance renders one position per request. If loading fails, the failure's message is
    /// written as an error label in plhMidLeft and the other placeholders stay empty.
    /// </summary>
    public class AdCopyHeader : System.Web.UI.UserControl {
    
        //Constants
        public const string IMG_OCTOPUS = "/en/UI/images/oct_rewards107H.gif";
        /// <summary>
        /// Alternate text for the reward partner image that DisplayHeader_Right wraps in the
        /// disclaimer anchor.
        /// </summary>
        public const string ALT_OCTOPUS = "Octopus Rewards Disclaimer";
        public const string CSS_ERROR = "errors";
        public const string CSS_NORMAL = "body_text";
        public const string CSS_REWARDHDR = "ResumeReward_Hdr";
        public const string CSS_REWARDFTR = "ResumeReward_BottomTxt";
        public const string REWARD_BOTTOMTXT = "When you get this job!";
        /// <summary>
        /// The same value is the client script registration key and the script file name in
        /// Page_Load, and the name of the JavaScript function the reward anchor's href calls.
        /// </summary>
        public const string JSCRIPTKEY_OCTOPOPUP = "PopupDisclaimer";
        public const string PATH_OCTOPOPUP = "/en/partner/octopusdisclaimer.aspx";
        /// <summary>
        /// This is a CSS border shorthand value, not a class name; DisplayFull applies it to the
        /// left, bottom and right borders of the details cell.
        /// </summary>
        public const string CSS_OUTERTABLE_BOXSTYLE = "#7ba6de 2px solid";
        /// <summary>
        /// A public instance field rather than a const, because Page_Load overwrites the default
        /// with the global resource "ApplyNow" on every load.
        /// </summary>
        public string APPLY_TEXT = "Apply Now";
        
        //Module-level variables
        private bool isheader = false;
        /// <summary>
        /// When true, GetJobPosition also accepts positions whose status is "Not Posted" or
        /// "Closed"; otherwise those statuses raise errors.
        /// </summary>
        private bool iscompany = false;
        private int companysid = 0;
        private string companyname = "";
        private int jobpositionsid = 0;
        /// <summary>
        /// Reward amount copied from the position; DisplayHeader_Right builds its section only when
        /// this is above zero.
        /// </summary>
        private int jobreward = 0;
        /// <summary>
        /// Passed together with the position id to AddCopy.GetLinkUrlAbsolute to build the posting
        /// URL in DisplayFull.
        /// </summary>
        private int jobmatrixsid = 0;
        private string posntitle = "";
        /// <summary>
        /// Built by GetJobPosition from the benefits record; left empty when no salary should show,
        /// which makes DisplayHeader_Middle skip the salary row.
        /// </summary>
        private string posnsalaryrange = "";
        private string posnlocation = "";
        private bool isblindadname = false;
        /// <summary>
        /// This initial value stays in place when no position is loaded.
        /// </summary>
        private DateTime posnpostdate = new System.DateTime(1900, 1, 1);
        /// <summary>
        /// Read from AddCopy on load; only eCompany lets DisplayFull add the posting-URL row.
        /// </summary>
        private AddCopy.QryOptionType qryoptionType = AddCopy.QryOptionType.eNone;
        /// <summary>
        /// Keeps the absolute posting URL last produced in DisplayFull.
        /// </summary>
        private string linkText = "";
        private bool isResumeTemplate = false;
        /// <summary>
        /// Overwritten from the position record, and required to be true for the posting-URL row.
        /// </summary>
        private bool isReadyToPublish = false;

        //place holders for cells on the UI
        protected System.Web.UI.WebControls.PlaceHolder plhLeft;
        protected System.Web.UI.WebControls.PlaceHolder plhRight;
        protected System.Web.UI.WebControls.PlaceHolder plhMidLeft;
        protected System.Web.UI.WebControls.PlaceHolder plhDetails;

        //panel that houses all the data
        protected System.Web.UI.WebControls.Panel pnlHidden;

        //Toggle Display button handler
        public ToggleDisplayButtonHandler toggleDisplayHandler;

        //Public Properties
        //************************************* 
        public bool isHeader{ 
            // When true, Page_Load builds only the logo and middle header sections and skips
            // DisplayFull.
            get { return isheader; } set { isheader = value; }
        }
        
        /// <summary>
        /// Must be set before Load, because GetJobPosition reads it while it checks the position
        /// status.
        /// </summary>
        public bool isCompany{ 
            get { return iscompany; } set { iscompany = value; }
        }
        
        /// <summary>
        /// This and the read-only properties below expose fields that GetJobPosition fills; before
        /// that they return the field initializers.
        /// </summary>
        public int CompanySid{
            get { return companysid; }
        }
        
        public string CompanyName{
            get { return companyname; }
        }
        
        public int JobPositionSid {
            get { return jobpositionsid; }
        }
        
        public string PositionTitle {
            get { return posntitle; }
        }
        
        public string PositionSalaryRange{
            get { return posnsalaryrange; }
        }
        
        public string PositionLocation {
            get { return posnlocation; }
        }
        
        public DateTime PositionPostDate {
            get { return posnpostdate; }
        }

        public bool IsBlindAdName {
            get { return isblindadname; }
        }
        
        /// <summary>
        /// When true and the position type is "Express", DisplayFull appends the resume-template
        /// row.
        /// </summary>
        public bool IsResumeTemplate {
            get { return isResumeTemplate;}
            set { isResumeTemplate = value; }
        }

        /// <summary>
        /// GetJobPosition overwrites this from the position record, so a value set before Load is
        /// replaced.
        /// </summary>
        public bool IsReadyToPublish {
            get { return isReadyToPublish; }
            set { isReadyToPublish = value; }
        }

        //*************************************
        
        //Methods
        //*************************************
        private void Page_Load(object sender, System.EventArgs e) {

            // The language value is fetched once here and passed to the position and location
            // lookups.
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();

            //Register JS 
            if(!Page.ClientScript.IsClientScriptBlockRegistered(JSCRIPTKEY_OCTOPOPUP)) {    
                StringBuilder sb = new StringBuilder();
                // The script file takes its name from the key; the reward anchor's href calls a
                // function of the same name.
                sb.Append("<script language='JavaScript' src='\\en\\UI\\JavaScript\\" + JSCRIPTKEY_OCTOPOPUP + ".js'></script>");
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), JSCRIPTKEY_OCTOPOPUP, sb.ToString(), false);
            }

            //Get jobpositionsid from URL or from session (if not found)
            APPLY_TEXT = this.GetGlobalResourceObject("Resources", "ApplyNow").ToString();
            // AddCopy is created and disposed just to read the position id and the query option
            // for this request.
            using (AddCopy ac = new AddCopy()) {
                jobpositionsid = ac.GetPositionSid();
                qryoptionType = ac.GetQueryOptionType();
            }
            
            // Ids of zero or below render nothing, and pnlHidden keeps whatever visibility the
            // markup gives it.
            if(jobpositionsid > 0) {
                pnlHidden.Visible = true;
                // Display runs only when the load succeeded; on failure the error label is already
                // in plhMidLeft.
                if(GetJobPosition(lingo)) {
                    DisplayHeader();
                    if(!isheader) DisplayFull();
                }
            }
        }

        //Get info needed from database
        private bool GetJobPosition(string lingo) {
            
            // Stays true unless the catch block below runs.
            bool retVal = true;
   
            Brilabex.Admin.Biz.Entity.Position pos = null;
            try {

                pos = CompanyDBUtil.RetrievePosition(jobpositionsid, "", lingo);
                // A missing position always fails. A "Not Posted" status fails only when isCompany
                // is false. Throwing sends the message through the catch below.
                if((pos == null) || (pos != null && !iscompany && pos.Status == "Not Posted")) {
                    throw new Exception("Job Position not found: " + jobpositionsid.ToString());
                }
                // A closed position is hidden from non-company viewers and shown to company
                // viewers.
                if(!iscompany && pos.Status == "Closed") {
                    throw new Exception("Position is Closed");
                }
                
                // These fields feed every display method, so they must be filled before any
                // section is built.
                companysid = pos.CompanySid;
                companyname = pos.CompanyName;
                jobreward = pos.Reward;
                posntitle = pos.positionName;
                posnpostdate = pos.CreationDate;
                jobmatrixsid = pos.JobMatrixSID;
               
                isblindadname = pos.isBlindAdName;

                IsReadyToPublish = pos.IsReadyToPublish;


                //get salary info
                ArrayList arDetails = CompanyDBUtil.retrievePositionBenefits(jobpositionsid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());

                // Only the first benefits record is used; a null or empty list leaves the salary
                // range empty.
                if(arDetails != null && arDetails.Count > 0) {
                    PositionBenefits posnBenefits = (PositionBenefits)arDetails[0];
                    // The salary is shown only when the record allows it in ad copy; otherwise
                    // posnsalaryrange stays "".
                    if(posnBenefits.isSalaryforAdCopy) {
                        // Amounts of 1 or less are treated as not given.
                        if (posnBenefits.AnnualBaseSalary > 1)
                            posnsalaryrange = GeneralUtil.FormatHTMLCurrency_nodigits((decimal)posnBenefits.AnnualBaseSalary, "");
                        else posnsalaryrange = "";
                        // Trace: with base 40000 and upper 60000 the result is "<base> to
                        // <upper>". With base 0 and upper 60000 it is "$" followed by the upper
                        // amount. With upper 0 the range is cleared even when the base was set.
                        if(posnBenefits.AnnualBaseSalaryTo > 1) {
                            if(posnsalaryrange.Length > 0) posnsalaryrange += " to " + GeneralUtil.FormatHTMLCurrency_nodigits((decimal)posnBenefits.AnnualBaseSalaryTo, "");
                            else posnsalaryrange = "$" + GeneralUtil.FormatHTMLCurrency_nodigits((decimal)posnBenefits.AnnualBaseSalaryTo, "");
                        } else posnsalaryrange = "";
                        // The currency name is appended only when the base amount was given. For
                        // example, base 0 with upper 60000 gets no currency suffix.
                        if(posnBenefits.CurrencyName != null && posnBenefits.CurrencyName.Length > 0 && posnBenefits.AnnualBaseSalary > 1 && posnsalaryrange.Length > 0) posnsalaryrange += " " + posnBenefits.CurrencyName;
                    }
                }
                
                //get location info
                LocationEntity location = CompanyDBUtil.RetrievePositionLocation(jobpositionsid, lingo);
                // The city is used only when CitySid is positive, and the comma only when a city
                // name was set. For example, CitySid 0 gives just the country name; a missing
                // location record leaves posnlocation empty.
                if(location != null) {
                    if(location.CitySid > 0) {
                        posnlocation = location.CityName;
                    }
                    if(posnlocation.Length > 0) posnlocation += ", ";
                    posnlocation += location.CountryName;
                }
            } catch(Exception ex) {
                // Any exception here, including the status errors thrown above, becomes an error
                // label in the middle section, and the method returns false.
                DisplayError(plhMidLeft, ex.Message);
                retVal = false;
            } 
            return retVal;
        }

        /// <summary>
        /// Returns false only when the first company record's description is empty. When
        /// RetrieveCompany yields null or an empty list, it returns true with companyDesc set to
        /// "". DisplayFull adds a company row whenever this returns true.
        /// </summary>
        private bool GetCompanyDescription(int companySid, out string companyDesc) {

            bool retVal = true;
            
            companyDesc = "";

            ArrayList arrComp = CompanyDBUtil.RetrieveCompany(companySid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
            if(arrComp != null && arrComp.Count > 0) {
                Brilabex.Admin.Biz.Entity.Company comp = (Brilabex.Admin.Biz.Entity.Company)arrComp[0];
                if(comp.Description.Length > 0) {
                    companyDesc = comp.Description;
                    retVal = true;
                } else retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Appends a new label with the CSS_ERROR class to the given placeholder; each call adds
        /// one more label rather than replacing earlier ones.
        /// </summary>
        private void DisplayError(PlaceHolder plh, string Msg) {
            Label lbl = CommonHtml.BuildHtmlControl_Label("");
            lbl.CssClass = CSS_ERROR;
            lbl.Text = Msg;
            plh.Controls.Add(lbl);
        }

        /// <summary>
        /// Only the logo and the middle section are built here; the reward section in
        /// DisplayHeader_Right is not part of this sequence.
        /// </summary>
        private void DisplayHeader() {
            DisplayHeader_Left();
            DisplayHeader_Middle();
        }

        //Display logo
        private void DisplayHeader_Left() {
            try {
                Table table1 = CommonHtml.BuildHtmlControl_Table("");
                table1.BorderStyle = BorderStyle.None;
                table1.Width = Unit.Percentage(100);

                TableRow trow = CommonHtml.BuildHtmlControl_TableRow("");
                TableCell tcell = CommonHtml.BuildHtmlControl_TableCell("");
                tcell.HorizontalAlign = HorizontalAlign.Center;
                tcell.Width = Unit.Percentage(100);
                tcell.CssClass = CSS_NORMAL;
                tcell.BorderStyle = BorderStyle.None;
                Image logo = CommonHtml.BuildHtmlControl_Image("");
                logo.BorderStyle = BorderStyle.None;
                
                // For blind ads the company's identity is withheld: a generic recruiter image and
                // resource alt text replace the company logo and name.
                if(IsBlindAdName) {
                    logo.ImageUrl = "~/UI/images/120w_Recruiter.gif";
                    logo.AlternateText = (string)this.GetGlobalResourceObject("Resources", "Rx2030");
                } else {
                    // The logo image comes from the ViewImage page, keyed on the company sid
                    // loaded by GetJobPosition.
                    logo.ImageUrl = "~/UI/Common/ViewImage.aspx?compSid=" + CompanySid.ToString();
                    logo.AlternateText = CompanyName;
                }
            
                tcell.Controls.Add(logo);
                trow.Controls.Add(tcell);
                table1.Controls.Add(trow);
                plhLeft.Controls.Add(table1);
            } catch(Exception ex) {
                // Failures stay inside the left section instead of propagating to Page_Load.
                DisplayError(plhLeft, ex.Message);
            }
        }

        //Display middle section - title, salary, location, posted date
        private void DisplayHeader_Middle() {
            try {
                
                // This repeats Page_Load's guard, so the method adds nothing when called without a
                // loaded position id.
                if(jobpositionsid > 0) {
                    Table table1 = CommonHtml.BuildHtmlControl_Table("");
                    table1.BorderStyle = BorderStyle.None;
                    table1.Width = Unit.Percentage(100);
                    // An empty row is added ahead of the label/value rows.
                    TableRow trowblank = CommonHtml.BuildHtmlControl_TableRow("");
                    table1.Controls.Add(trowblank);

                    //JobTitle
                    TableRow trow = CommonHtml.BuildHtmlControl_TableRow("");
                    TableCell tcellTitle = CommonHtml.BuildHtmlControl_TableCell("");
                    tcellTitle.HorizontalAlign = HorizontalAlign.Right;
                    tcellTitle.VerticalAlign = VerticalAlign.Top;
                    tcellTitle.Width = Unit.Point(100);
                    tcellTitle.CssClass = CSS_NORMAL;
                    tcellTitle.BorderStyle = BorderStyle.None;
                    // Each row pairs a right-aligned label from the control's local resources with
                    // a left-aligned value from the fields.
                    tcellTitle.Text = GetLocalResourceObject("PositionTitle.Text").ToString();

                    TableCell tcellTitleValue = CommonHtml.BuildHtmlControl_TableCell("");
                    tcellTitleValue.HorizontalAlign = HorizontalAlign.Left;
                    tcellTitleValue.VerticalAlign = VerticalAlign.Top;
                    tcellTitleValue.Width = Unit.Point(300);
                    tcellTitleValue.CssClass = CSS_NORMAL;
                    tcellTitleValue.BorderStyle = BorderStyle.None;
                    // The title is HTML-encoded before it goes into the cell text.
                    tcellTitleValue.Text = Server.HtmlEncode(PositionTitle);
                    trow.Controls.Add(tcellTitle);
                    trow.Controls.Add(tcellTitleValue);
                    table1.Controls.Add(trow);
                    
                    //Salary
                    if(PositionSalaryRange.Length > 0) {
                        TableRow trowSalary = CommonHtml.BuildHtmlControl_TableRow("");
                        TableCell tcellSalaryHeader = CommonHtml.BuildHtmlControl_TableCell("");
                        tcellSalaryHeader.HorizontalAlign = HorizontalAlign.Right;
                        tcellSalaryHeader.VerticalAlign = VerticalAlign.Top;
                        tcellSalaryHeader.Width = Unit.Point(100);
                        tcellSalaryHeader.CssClass = CSS_NORMAL;
                        tcellSalaryHeader.BorderStyle = BorderStyle.None;
                        tcellSalaryHeader.Text = GetLocalResourceObject("SalaryRange.Text").ToString();

                        TableCell tcellSalaryHeaderValue = CommonHtml.BuildHtmlControl_TableCell("");
                        tcellSalaryHeaderValue.HorizontalAlign = HorizontalAlign.Left;
                        tcellSalaryHeaderValue.VerticalAlign = VerticalAlign.Top;
                        tcellSalaryHeaderValue.Width = Unit.Point(300);
                        tcellSalaryHeaderValue.CssClass = CSS_NORMAL;
                        tcellSalaryHeaderValue.BorderStyle = BorderStyle.None;
                        // Every '$' becomes a space, so a range that GetJobPosition prefixed with
                        // "$" shows a leading space instead.
                        tcellSalaryHeaderValue.Text = PositionSalaryRange.Replace('$', ' ');

                        trowSalary.Controls.Add(tcellSalaryHeader);
                        trowSalary.Controls.Add(tcellSalaryHeaderValue);
                        table1.Controls.Add(trowSalary);
                    }

                    //Location
                    TableRow trowLocation = CommonHtml.BuildHtmlControl_TableRow("");
                    TableCell tcellLocationHeader = CommonHtml.BuildHtmlControl_TableCell("");
                    tcellLocationHeader.HorizontalAlign = HorizontalAlign.Right;
                    tcellLocationHeader.VerticalAlign = VerticalAlign.Top;
                    tcellLocationHeader.Width = Unit.Point(100);
                    tcellLocationHeader.CssClass = CSS_NORMAL;
                    tcellLocationHeader.BorderStyle = BorderStyle.None;
                    tcellLocationHeader.Text = GetLocalResourceObject("CityCountry.Text").ToString();

                    TableCell tcellLocationHeaderValue = CommonHtml.BuildHtmlControl_TableCell("");
                    tcellLocationHeaderValue.HorizontalAlign = HorizontalAlign.Left;
                    tcellLocationHeaderValue.VerticalAlign = VerticalAlign.Top;
                    tcellLocationHeaderValue.Width = Unit.Point(300);
                    tcellLocationHeaderValue.CssClass = CSS_NORMAL;
                    tcellLocationHeaderValue.BorderStyle = BorderStyle.None;
                    tcellLocationHeaderValue.Text = PositionLocation;
                    trowLocation.Controls.Add(tcellLocationHeader);
                    trowLocation.Controls.Add(tcellLocationHeaderValue);
                    table1.Controls.Add(trowLocation);


                    //Date listed
                    TableRow trowDatePosted = CommonHtml.BuildHtmlControl_TableRow("");
                    TableCell tcellDatePostedHeader = CommonHtml.BuildHtmlControl_TableCell("");
                    tcellDatePostedHeader.HorizontalAlign = HorizontalAlign.Right;
                    tcellDatePostedHeader.Width = Unit.Point(100);
                    tcellDatePostedHeader.CssClass = CSS_NORMAL;
                    tcellDatePostedHeader.BorderStyle = BorderStyle.None;
                    tcellDatePostedHeader.Text = GetLocalResourceObject("ListDate.Text").ToString();

                    TableCell tcellDatePostedHeaderValue = CommonHtml.BuildHtmlControl_TableCell("");
                    tcellDatePostedHeaderValue.HorizontalAlign = HorizontalAlign.Left;
                    tcellDatePostedHeaderValue.Width = Unit.Point(300);
                    tcellDatePostedHeaderValue.CssClass = CSS_NORMAL;
                    tcellDatePostedHeaderValue.BorderStyle = BorderStyle.None;
                    // Abbreviated month name, two-digit day and four-digit year, formatted with
                    // the current culture.
                    tcellDatePostedHeaderValue.Text = PositionPostDate.ToString("MMM dd, yyyy");
                    trowDatePosted.Controls.Add(tcellDatePostedHeader);
                    trowDatePosted.Controls.Add(tcellDatePostedHeaderValue);
                    table1.Controls.Add(trowDatePosted);

                    plhMidLeft.Controls.Add(table1);
                }
            } catch(Exception ex) {
                DisplayError(plhMidLeft, ex.Message);
            }
        }
        
        //Display Reward Octopus and Link to Disclaimer Page
        private void DisplayHeader_Right() {

            try {
                // The section is built only for positions that carry a reward.
                if(jobreward > 0) {
                    Table table1 = CommonHtml.BuildHtmlControl_Table("");
                    table1.BorderStyle = BorderStyle.None;
                    table1.Width = Unit.Percentage(100);
                    TableRow trow = CommonHtml.BuildHtmlControl_TableRow("");

                    Table subTable = CommonHtml.BuildHtmlControl_Table("");
                    subTable.BorderStyle = BorderStyle.None;
                    subTable.Width = Unit.Percentage(100);
                    TableRow trowURow1 = CommonHtml.BuildHtmlControl_TableRow("");

                    //Get Candidate Reward Program Details
                    ArrayList arrRPPartner = CandidateDBUtil.GetCandidateRTPInfo(0,BrilaBexCommonSession.BrilaBexSession.GetRTPSession());
                    // Only the first partner entry for the session's reward value is used. A null
                    // or empty list throws here, and the catch below shows that as an error in
                    // plhRight.
                    RewardPartner objRewardPartner = (RewardPartner)arrRPPartner[0];

                    //Reward Amount
                    TableCell tcellReward = CommonHtml.BuildHtmlControl_TableCell("");
                    tcellReward.HorizontalAlign = HorizontalAlign.Left;
                    tcellReward.CssClass = CSS_REWARDHDR;
                    // Both the reward text and the bottom text are colored with the partner's
                    // primary color.
                    tcellReward.Style.Add("Color", objRewardPartner.PrimaryColor);
                    // For example, point symbol "P" and reward 250 give "P250*".
                    tcellReward.Text = objRewardPartner.PointSymbol + Convert.ToString(jobreward) + "*";   
                    trowURow1.Controls.Add(tcellReward);

                    TableRow trowURow2 = CommonHtml.BuildHtmlControl_TableRow("");

                    TableCell tcellRewardBottomTxt = CommonHtml.BuildHtmlControl_TableCell("");
                    tcellRewardBottomTxt.HorizontalAlign = HorizontalAlign.Center;
                    tcellRewardBottomTxt.CssClass = CSS_REWARDFTR;
                    tcellRewardBottomTxt.Style.Add("Color", objRewardPartner.PrimaryColor);
                    tcellRewardBottomTxt.Text = REWARD_BOTTOMTXT;
                    
                    trowURow2.Controls.Add(tcellRewardBottomTxt);

                    subTable.Controls.Add(trowURow1);
                    subTable.Controls.Add(trowURow2);

                    TableCell tcell = CommonHtml.BuildHtmlControl_TableCell("");
                    tcell.Controls.Add(subTable);
                    trow.Controls.Add(tcell);

                    //Link to disclaimer page
                    TableCell tcellOctopus = CommonHtml.BuildHtmlControl_TableCell("");
                    tcellOctopus.HorizontalAlign = HorizontalAlign.Left;
                    tcellOctopus.CssClass = CSS_REWARDFTR;
                    HtmlAnchor anchor = new HtmlAnchor();
                    // The href calls the PopupDisclaimer script function with the disclaimer page
                    // path.
                    anchor.HRef = "javascript:PopupDisclaimer('" + PATH_OCTOPOPUP + "')";
                    
                    Image octopusImage = CommonHtml.BuildHtmlControl_Image("");
                    // The image file name is built from the partner sid; for example, sid 3 gives
                    // /en/UI/images/150h_RTP3.gif.
                    octopusImage.ImageUrl = "/en/UI/images/150h_RTP" + objRewardPartner.Sid + ".gif";
                   
                    octopusImage.AlternateText = ALT_OCTOPUS;
                    tcellOctopus.Controls.Add(octopusImage);
                    anchor.Controls.Add(octopusImage);
                    tcellOctopus.Controls.Add(anchor);

                    trow.Controls.Add(tcellOctopus);
                    table1.Controls.Add(trow);
                    plhRight.Controls.Add(table1);
                }
            } catch(Exception ex) {
                DisplayError(plhRight, ex.Message);
            }
        }

        //Display company description and job description
        private void DisplayFull() {

            // Set whenever any section row is added; if it stays false, nothing goes into
            // plhDetails.
            bool isData = false;
    
            string compDesc = "";
            Table table1 = CommonHtml.BuildHtmlControl_Table("");
            table1.BorderStyle = BorderStyle.None;
            table1.Width = Unit.Percentage(100);

            //comments
            TableRow trow = CommonHtml.BuildHtmlControl_TableRow("");
            TableCell tcell = CommonHtml.BuildHtmlControl_TableCell("ShortJobSummary_CopyText");
            // The details cell gets borders on the left, bottom and right only, with no top
            // border.
            tcell.Style.Add("border-left", CSS_OUTERTABLE_BOXSTYLE);
            tcell.Style.Add("border-bottom", CSS_OUTERTABLE_BOXSTYLE);
            tcell.Style.Add("border-right", CSS_OUTERTABLE_BOXSTYLE);

            //retrieve the short job summary
            ArrayList sjsNotesArray = CompanyDBUtil.retrieveShortJobSummary(jobpositionsid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());

            //Company description
            TableRow tcr;
            // With no short job summary, the company description comes from the company record, if
            // GetCompanyDescription returns true.
            if(sjsNotesArray == null || (sjsNotesArray != null && sjsNotesArray.Count <= 0)) {
                if(GetCompanyDescription(CompanySid, out compDesc)) {
                    isData = true;
                    tcr = Display_Company(compDesc);
                    table1.Controls.Add(tcr);
                }
            }
            
            // When a summary exists, its own company text takes precedence, and the company record
            // is only a fallback for an empty summary value.
            if(sjsNotesArray != null && sjsNotesArray.Count > 0) {
                ShortJobSummary sjsNotes = (ShortJobSummary)sjsNotesArray[0];
                //Company description
                if(sjsNotes.CompDescription.Length > 0) {
                    isData = true;
                    tcr = Display_Company(sjsNotes.CompDescription);
                    table1.Controls.Add(tcr);
                } else {
                    if(GetCompanyDescription(CompanySid, out compDesc)) {
                        isData = true;
                        tcr = Display_Company(compDesc);
                        table1.Controls.Add(tcr);
                    }
                }

                //Responsibilities
                if(sjsNotes.GoalsAndRequirements.Length > 0) {
                    // Each summary section is added only when its text is non-empty, and each has
                    // the same shape: resource heading, line break, value.
                    isData = true;
                    TableRow tcrGoalsAndRequirements = CommonHtml.BuildHtmlControl_TableRow("");
                    TableCell tcellGoalsAndRequirements = CommonHtml.BuildHtmlControl_TableCell("");
                    tcellGoalsAndRequirements.HorizontalAlign = HorizontalAlign.Left;
                    tcellGoalsAndRequirements.CssClass = CSS_NORMAL;

                    Label lblGoalsAndRequirements = CommonHtml.BuildHtmlControl_Label("");
                    lblGoalsAndRequirements.Text = GetLocalResourceObject("Responsibilities.Text").ToString();

                    Label lblValueGoalsAndRequirements = CommonHtml.BuildHtmlControl_Label("");
                    // The text is encoded before CRLF pairs become <br>. Doing it in the other
                    // order would escape the inserted tags. A bare LF is left unchanged.
                    lblValueGoalsAndRequirements.Text = Server.HtmlEncode(sjsNotes.GoalsAndRequirements).Replace("\r\n", "<br>");

                    tcellGoalsAndRequirements.Controls.Add(lblGoalsAndRequirements);
                    tcellGoalsAndRequirements.Controls.Add(CommonHtml.BuildHtmlControl_Literal("<br>"));
                    tcellGoalsAndRequirements.Controls.Add(lblValueGoalsAndRequirements);

                    tcrGoalsAndRequirements.Controls.Add(tcellGoalsAndRequirements);
                    table1.Controls.Add(tcrGoalsAndRequirements);
                }

                //QualificationAndRequirement
                if(sjsNotes.QualificationAndRequirement.Length > 0) {
                    isData = true;
                    TableRow tcrQualificationAndRequirement = CommonHtml.BuildHtmlControl_TableRow("");
                    TableCell tcellQualificationAndRequirement = CommonHtml.BuildHtmlControl_TableCell("");
                    tcellQualificationAndRequirement.HorizontalAlign = HorizontalAlign.Left;
                    tcellQualificationAndRequirement.CssClass = CSS_NORMAL;

                    Label lblQualificationAndRequirement = CommonHtml.BuildHtmlControl_Label("");
                    lblQualificationAndRequirement.Text = GetLocalResourceObject("Qualifications.Text").ToString();

                    Label lblValueQualificationAndRequirement = CommonHtml.BuildHtmlControl_Label("");
                    lblValueQualificationAndRequirement.Text = Server.HtmlEncode(sjsNotes.QualificationAndRequirement).Replace("\r\n", "<br>");

                    tcellQualificationAndRequirement.Controls.Add(lblQualificationAndRequirement);
                    tcellQualificationAndRequirement.Controls.Add(CommonHtml.BuildHtmlControl_Literal("<br>"));
                    tcellQualificationAndRequirement.Controls.Add(lblValueQualificationAndRequirement);
                    tcrQualificationAndRequirement.Controls.Add(tcellQualificationAndRequirement); 
                    table1.Controls.Add(tcrQualificationAndRequirement);
                }

                //Other Info
                if(sjsNotes.OtherInfo.Length > 0) {
                    isData = true;
                    TableRow tcrOtherInfo = CommonHtml.BuildHtmlControl_TableRow("");
                    TableCell tcellOtherInfo = CommonHtml.BuildHtmlControl_TableCell("");
                    tcellOtherInfo.HorizontalAlign = HorizontalAlign.Left;
                    tcellOtherInfo.CssClass = CSS_NORMAL;

                    Label lblOtherInfo = CommonHtml.BuildHtmlControl_Label("");
                    lblOtherInfo.Text = GetLocalResourceObject("OtherInformation.Text").ToString();

                    Label lblValueOtherInfo = CommonHtml.BuildHtmlControl_Label("");
                    lblValueOtherInfo.Text = Server.HtmlEncode(sjsNotes.OtherInfo).Replace("\r\n", "<br>");

                    tcellOtherInfo.Controls.Add(lblOtherInfo);
                    tcellOtherInfo.Controls.Add(CommonHtml.BuildHtmlControl_Literal("<br>"));
                    tcellOtherInfo.Controls.Add(lblValueOtherInfo);
                    tcrOtherInfo.Controls.Add(tcellOtherInfo);
                   
                    table1.Controls.Add(tcrOtherInfo);
                }
            }
            
            //JobPosting URL          
            if (qryoptionType == AddCopy.QryOptionType.eCompany && jobpositionsid > 0 && IsReadyToPublish) {
                // The posting URL is shown only for the company query option, and only for
                // positions marked ready to publish.
                isData = true;
                Label lblURL = CommonHtml.BuildHtmlControl_Label("");
                lblURL.Text = GetLocalResourceObject("URL.Text").ToString() + (string)this.GetGlobalResourceObject("Resources", "Rx2030") + ":</b>";
                TableRow jobmatrixRow = CommonHtml.BuildHtmlControl_TableRow("");
                TableCell urlValue = CommonHtml.BuildHtmlControl_TableCell("");
                urlValue.HorizontalAlign = HorizontalAlign.Left;
                urlValue.CssClass = CSS_NORMAL;

                HyperLink hyperlinkURL = new HyperLink();
                using(AddCopy ac = new AddCopy()) {
                    // The absolute URL is kept in linkText and shown as the link's text.
                    linkText = ac.GetLinkUrlAbsolute(jobpositionsid,jobmatrixsid);
                    hyperlinkURL.Text = linkText;
                }

                urlValue.Controls.Add(CommonHtml.BuildHtmlControl_Literal("<br>"));
                urlValue.Controls.Add(lblURL);
                urlValue.Controls.Add(CommonHtml.BuildHtmlControl_Literal("<br>"));
                urlValue.Controls.Add(hyperlinkURL);

                jobmatrixRow.Controls.Add(urlValue);
                table1.Controls.Add(jobmatrixRow);
            }


            // The outer cell holding table1 is placed into plhDetails only when at least one
            // section was added.
            if(isData) {
                tcell.Controls.Add(table1);
                trow.Controls.Add(tcell);
                plhDetails.Controls.Add(trow);
            }

            //Display resume template link for Express package job orders...
            if(isResumeTemplate){

                //Get position type for the Express template retrieval
                string posnType = CompanyDBUtil.GetPositionTypeInfo(jobpositionsid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                // The position type must be exactly "Express" for the template row.
                if(posnType == "Express"){
                    // The row goes into table1, so it renders only when table1 was attached above,
                    // that is, when isData is true.
                    TableRow tr = this.Display_ResumeTemplate();
                    table1.Controls.Add(tr);
                }
            }
        }

        //Display Company Description
        private TableRow Display_Company(string companydescription) {
            
            // Builds a single-cell row with the company description heading, a line break and the
            // encoded description; both branches of DisplayFull use it.
            TableRow tcr = CommonHtml.BuildHtmlControl_TableRow("");
            TableCell tcell = CommonHtml.BuildHtmlControl_TableCell("");
            tcell.HorizontalAlign = HorizontalAlign.Left;
            tcell.CssClass = CSS_NORMAL;

            Label lblCompDescription = CommonHtml.BuildHtmlControl_Label("");
            lblCompDescription.Text = GetLocalResourceObject("CompanyDescription.Text").ToString();

            Label lblValueCompDescription = CommonHtml.BuildHtmlControl_Label("");
            lblValueCompDescription.Text = Server.HtmlEncode(companydescription).Replace("\r\n", "<br>");

            tcell.Controls.Add(lblCompDescription);
            tcell.Controls.Add(CommonHtml.BuildHtmlControl_Literal("<br>"));
            tcell.Controls.Add(lblValueCompDescription);

            tcr.Controls.Add(tcell);
            return tcr;
        }

        //Display Resume Template link
        private TableRow Display_ResumeTemplate() {
            // Builds a single-cell row whose visible content is the local resource text
            // Pleasehaveyour.Text.
            TableRow tr = CommonHtml.BuildHtmlControl_TableRow("");
            TableCell td = CommonHtml.BuildHtmlControl_TableCell("");
            td.HorizontalAlign = HorizontalAlign.Left;
            td.CssClass = CSS_NORMAL;
            Label lblResumeTemplate = CommonHtml.BuildHtmlControl_Label("");
            lblResumeTemplate.Text = GetLocalResourceObject("Pleasedownload.Text").ToString();
            lblResumeTemplate.Text += "<A href=\"" + System.Configuration.ConfigurationManager.AppSettings["SiteURL"] + "/en/resumes/2030rx_resume.doc\" class=body_text><B>Resume Template</B></A>";
            lblResumeTemplate.Text += GetLocalResourceObject("ifnecessary.Text").ToString();
            

            Label lblValueResumeInstructions = CommonHtml.BuildHtmlControl_Label("");
            lblValueResumeInstructions.Text = GetLocalResourceObject("Pleasehaveyour.Text").ToString();

            td.Controls.Add(lblValueResumeInstructions);

            tr.Controls.Add(td);
            return tr;
        }

		/// <summary>
		/// InitializeComponent hooks Page_Load to the Load event before base.OnInit runs, so the
		/// handler is in place before Load fires.
		/// </summary>
		protected override void OnInit(EventArgs e)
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
		//*************************************

        //Button handling : Toggle display handler
        public delegate void ToggleDisplayButtonHandler(bool display);

    }
}
