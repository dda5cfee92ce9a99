/*
 * Renders one professional-experience entry of a candidate résumé as table rows and lists. The
 * host assigns objCandidateProExp, and optionally BackGroundColorStyle, before Load. Page_Load
 * then appends label rows through AddDispInfo in a fixed order, mostly into phdExperience and the
 * reason for leaving into phdExperience2. It binds the three list repeaters, or hides each list's
 * placeholder when that list is empty. If objCandidateProExp is null, Page_Load adds nothing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using BrilaBex.BusinessRules;
namespace BrilaBex.UI.Candidate
{
    public class ProExperience : System.Web.UI.UserControl
    {
        //暂时不用
        protected System.Web.UI.HtmlControls.HtmlTableCell proExperience;
        protected System.Web.UI.HtmlControls.HtmlTableCell totalNumbers;
        protected System.Web.UI.HtmlControls.HtmlTableCell reasonForLeaving;

        //增加表格用来显示简历中各部分经验
        protected System.Web.UI.HtmlControls.HtmlTable proExpTable;
        protected System.Web.UI.WebControls.Repeater rptProExpResponsibilites;
        protected System.Web.UI.WebControls.Repeater rptProExpAchievements;
        protected System.Web.UI.WebControls.Repeater rptProExpWinningAttributes;
        protected System.Web.UI.WebControls.PlaceHolder phdExperience;
        protected System.Web.UI.WebControls.PlaceHolder phdExperience2;
        protected System.Web.UI.WebControls.PlaceHolder phdAchieve;
        protected System.Web.UI.WebControls.PlaceHolder phdResp;
        protected System.Web.UI.WebControls.PlaceHolder phdWinning;
        /// <summary>
        /// Must be set by the hosting page before Load runs, because Page_Load reads every
        /// displayed value from it.
        /// </summary>
        public CandidateProExperience objCandidateProExp = null;
        /// <summary>
        /// Only the value 1 is acted on and turns bgColor grey; any other value leaves bgColor
        /// null.
        /// </summary>
        public int BackGroundColorStyle = 0;
        protected string bgColor;


        private void Page_Load(object sender, System.EventArgs e)
        {
            // The Lingo global resource is passed to the database lookup below. ToString throws if
            // the resource is missing.
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            if (null != objCandidateProExp)
            {
                if (BackGroundColorStyle == 1)
                {
                    bgColor = "#EEEEEE";    //grey
                }
                ArrayList arList;
                ArrayList arList1;
                ArrayList arList2;
                string cont;
                // The period row is written only when fromMonth is non-empty. Other rows do not
                // depend on it.
                if (null != objCandidateProExp.fromMonth && objCandidateProExp.fromMonth.Length > 0)
                {
                    CandidateProExperience tempCandidateProExp;
                    // The record is re-read by Sid only to learn its Current flag, while the
                    // period text still comes from the passed-in object. For example, fromMonth M
                    // and fromYear Y give "M-Y " followed by the to and present texts.
                    tempCandidateProExp = CandidateDBUtil.RetrieveCandidateProExperienceByPK(objCandidateProExp.Sid, lingo);
                    if (tempCandidateProExp.Current)
                    {
                        // Unlike the else branch, no space is placed between the to text and the
                        // present text.
                        cont = objCandidateProExp.fromMonth + "-" + objCandidateProExp.fromYear + " "
                            + GetLocalResourceObject("to.Text").ToString() + GetLocalResourceObject("present.Text").ToString();
                    }
                    else
                    {
                        cont = objCandidateProExp.fromMonth + "-" + objCandidateProExp.fromYear + " " + GetLocalResourceObject("to.Text").ToString()
                            + " " + objCandidateProExp.toMonth + "-" + objCandidateProExp.toYear;
                    }
                    tempCandidateProExp = null;
                    AddDispInfo(phdExperience, GetLocalResourceObject("periodOfExperience.Text").ToString(), cont);
                }
                // These Length checks have no null guard, so the parent and hiring name and
                // location fields tested this way must be non-null strings.
                if (objCandidateProExp.parentCompanyName.Length > 0)
                {
                    AddDispInfo(phdExperience, GetLocalResourceObject("holdingCompany.Text").ToString(), objCandidateProExp.parentCompanyName);
                }
                if (objCandidateProExp.parentCompanyCity.Length > 0
                    || objCandidateProExp.parentCompanyProvince.Length > 0
                    || objCandidateProExp.parentCompanyCountry.Length > 0)
                {
                    // All three parts are joined unconditionally, so a city alone yields "City, ,
                    // ". GetHiringCompanyInfo handles the hiring location differently.
                    cont = objCandidateProExp.parentCompanyCity + ", "
                        + objCandidateProExp.parentCompanyProvince + ", " + objCandidateProExp.parentCompanyCountry;
                    AddDispInfo(phdExperience, GetLocalResourceObject("location.Text").ToString() , cont);
                }
                if (null != objCandidateProExp.hiringDeptName && objCandidateProExp.hiringDeptName.Length > 0)
                {
                    AddDispInfo(phdExperience, GetLocalResourceObject("hiringCompany.Text").ToString(), objCandidateProExp.hiringDeptName);
                }
                if (objCandidateProExp.hiringDeptCity.Length > 0
                    || objCandidateProExp.hiringDeptProvince.Length > 0
                    || objCandidateProExp.hiringDeptCounrty.Length > 0)
                {
                    // The hiring location reuses the location label, so it appears as a second
                    // Location row under the hiring company.
                    AddDispInfo(phdExperience, GetLocalResourceObject("location.Text").ToString() , GetHiringCompanyInfo());
                }
                if (null != objCandidateProExp.positionName && objCandidateProExp.positionName.Length > 0)
                {
                    AddDispInfo(phdExperience, GetLocalResourceObject("title.Text").ToString() , objCandidateProExp.positionName);
                }
                if (null != objCandidateProExp.directSupervisor && objCandidateProExp.directSupervisor.Length > 0)
                {
                    AddDispInfo(phdExperience, GetLocalResourceObject("directReportUp.Text").ToString() , objCandidateProExp.directSupervisor);
                }
                // Up to ten first-line report names are collected. Each name after a non-empty
                // field is followed by <BR>, which AddDispInfo keeps as a line break. A null field
                // is not equal to string.Empty, so it appends a bare <BR>.
                cont = "";
                if (string.Empty != objCandidateProExp.firstLineReports)
                {
                    cont += objCandidateProExp.firstLineReports + "<BR>";
                }
                if (string.Empty != objCandidateProExp.firstLineReport2)
                {
                    cont += objCandidateProExp.firstLineReport2 + "<BR>";
                }
                if (string.Empty != objCandidateProExp.firstLineReport3)
                {
                    cont += objCandidateProExp.firstLineReport3 + "<BR>";
                }
                if (string.Empty != objCandidateProExp.firstLineReport4)
                {
                    cont += objCandidateProExp.firstLineReport4 + "<BR>";
                }
                if (string.Empty != objCandidateProExp.firstLineReport5)
                {
                    cont += objCandidateProExp.firstLineReport5 + "<BR>";
                }
                if (string.Empty != objCandidateProExp.firstLineReport6)
                {
                    cont += objCandidateProExp.firstLineReport6 + "<BR>";
                }
                if (string.Empty != objCandidateProExp.firstLineReport7)
                {
                    cont += objCandidateProExp.firstLineReport7 + "<BR>";
                }
                if (string.Empty != objCandidateProExp.firstLineReport8)
                {
                    cont += objCandidateProExp.firstLineReport8 + "<BR>";
                }
                if (string.Empty != objCandidateProExp.firstLineReport9)
                {
                    cont += objCandidateProExp.firstLineReport9 + "<BR>";
                }
                if (string.Empty != objCandidateProExp.firstLineReport10)
                {
                    // The tenth name gets no trailing <BR>, so a list that stops earlier ends with
                    // one.
                    cont += objCandidateProExp.firstLineReport10;
                }
                // When every report field equals string.Empty, the first-line report row is
                // skipped.
                if (cont.Length > 0)
                {
                    AddDispInfo(phdExperience, GetLocalResourceObject("firstLineReport.Text").ToString() , cont);
                }
                // The title below contains a raw <br>. This works because AddDispInfo inserts
                // titles without encoding them.
                if (objCandidateProExp.totalNumberOfReports.Length > 0)
                {
                    AddDispInfo(phdExperience, GetLocalResourceObject("numberOfTotalReports.Text").ToString()
                        + "<br>"
                        + GetLocalResourceObject("includingFirstLineStaff.Text").ToString(),
                        objCandidateProExp.totalNumberOfReports);
                }
                if (null != objCandidateProExp.reasonForLeaving && objCandidateProExp.reasonForLeaving.Length > 0)
                {
                    // The reason for leaving goes to a separate placeholder, phdExperience2,
                    // rather than the main one.
                    AddDispInfo(phdExperience2, GetLocalResourceObject("reasonOfMoveingJob.Text").ToString() , objCandidateProExp.reasonForLeaving);
                }

                //各部分经验的显示
                arList = objCandidateProExp.responsibilities;
                arList1 = objCandidateProExp.achievements;
                arList2 = objCandidateProExp.winningAttributes;
                // Each repeater is bound only when its list has items. Otherwise its surrounding
                // placeholder is hidden, so no empty section heading is shown.
                if (arList != null && arList.Count > 0)
                {
                    rptProExpResponsibilites.DataSource = arList;
                    rptProExpResponsibilites.DataBind();
                }
                else
                {
                    phdResp.Visible = false;
                }
                if (arList1 != null && arList1.Count > 0)
                {
                    rptProExpAchievements.DataSource = arList1;
                    rptProExpAchievements.DataBind();
                }
                else
                {
                    phdAchieve.Visible = false;
                }
                if (arList2 != null && arList2.Count > 0)
                {
                    rptProExpWinningAttributes.DataSource = arList2;
                    rptProExpWinningAttributes.DataBind();
                }
                else
                {
                    phdWinning.Visible = false;
                }
            }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent must run before base.OnInit so that Page_Load is attached to Load.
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
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        /// <summary>
        /// Builds "city, province, country", adding a separator only when a later part follows. For
        /// example, city A, province empty and country C give "A, C". If all parts are empty, it
        /// returns an empty string. It is called only after at least one part was found non-empty.
        /// </summary>
        private string GetHiringCompanyInfo()
        {
            StringBuilder tempSB = new StringBuilder();
            if (objCandidateProExp.hiringDeptCity.Length > 0)
            {
                tempSB.Append(objCandidateProExp.hiringDeptCity);
                if (objCandidateProExp.hiringDeptProvince.Length > 0 || objCandidateProExp.hiringDeptCounrty.Length > 0)
                    tempSB.Append(", ");
            }

            if (objCandidateProExp.hiringDeptProvince.Length > 0)
            {
                tempSB.Append(objCandidateProExp.hiringDeptProvince);
                if (objCandidateProExp.hiringDeptCounrty.Length > 0)
                    tempSB.Append(", ");
            }

            if (objCandidateProExp.hiringDeptCounrty.Length > 0)
            {
                tempSB.Append(objCandidateProExp.hiringDeptCounrty);
            }
            return tempSB.ToString();
        }

        /// <summary>
        /// Appends one table row as four literal label controls: the opening tr, the title cell,
        /// the value cell and the closing tr. Nothing is added when any argument is null or info is
        /// empty. The title is inserted as given, so it may carry markup.
        /// </summary>
        private void AddDispInfo(System.Web.UI.WebControls.PlaceHolder phd, string title, string info)
        {
            if (null != phd && null != title && null != info
                && info.Length > 0)
            {
                phd.Controls.Add(Services.BuildLabelControl("<tr>"));
                phd.Controls.Add(Services.BuildLabelControl("<TD vAlign='top' align='right' style='WIDTH: 175px'><b class='body_text'>" + title + "</b></td>"));
                // The value is HTML-encoded and then only the encoded uppercase BR tag is
                // restored. For example, "a<BR>b & c" becomes "a<BR>b &amp; c", while a lowercase
                // <br> stays escaped.
                phd.Controls.Add(Services.BuildLabelControl("<td class='body_text'>" + HttpUtility.HtmlEncode(info).Replace("&lt;BR&gt;", "<BR>") + "</td>"));
                phd.Controls.Add(Services.BuildLabelControl("</tr>"));
            }
        }
    }
}
