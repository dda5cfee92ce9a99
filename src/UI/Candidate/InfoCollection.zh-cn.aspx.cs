/*
 * A zh-CN page that collects a prospective candidate's name, e-mail, industry and management
 * function. The first load fills the industry and function lists in zh-CN and builds the
 * language-switch links, both carrying the incoming param value. Save stores a pre-candidate and
 * renders Mail1Cn.aspx into a string. It then fills that string's ${...} placeholders with the
 * name, three links, a sample image and its size, e-mails the result and redirects to the
 * confirmation page. Any exception shows in lblException instead.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Configuration;
using System.Text.RegularExpressions;
using System.IO;
using System.Net.Mail;
using System.Xml.Serialization;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Priremex.BrilaBex.DataAccess;
using BrilaBex.UI.Templates;
using System.Text ;

namespace UI.Candidate
{
    public class InfoCollectionCN : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Localize resources1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected BrilaBex.UI.Templates.Template_Top Template_Top1;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary2;
        protected System.Web.UI.WebControls.Label lblException;
        protected System.Web.UI.WebControls.TextBox txtFirstName;
        protected System.Web.UI.WebControls.TextBox txtMiddleName;
        protected System.Web.UI.WebControls.TextBox txtLastName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.CustomValidator CustomValidatorName;
        protected System.Web.UI.WebControls.RegularExpressionValidator rrevCheckFirstName;
        protected System.Web.UI.WebControls.RegularExpressionValidator revChenckLastName;
        protected System.Web.UI.WebControls.RegularExpressionValidator revCheckMiddleName;
        protected System.Web.UI.WebControls.TextBox txtContactEmail;
        protected System.Web.UI.WebControls.RequiredFieldValidator vldContactEmail;
        protected System.Web.UI.WebControls.CustomValidator CustomValidatorEmail;
        protected System.Web.UI.WebControls.CustomValidator CustomValidatorFormat;
        protected System.Web.UI.WebControls.RegularExpressionValidator lblCheckemail;
        protected System.Web.UI.WebControls.DropDownList ddnInd;
        protected System.Web.UI.WebControls.CustomValidator Customvalidator2;
        protected System.Web.UI.WebControls.DropDownList ddnMgm;
        protected System.Web.UI.WebControls.CustomValidator Customvalidator1;
        protected System.Web.UI.WebControls.TextBox txtYears;
        protected System.Web.UI.WebControls.DropDownList ddnLev;
        protected System.Web.UI.WebControls.TextBox txtSalary;
        protected scirecdotnet.Web.DropDownLists.WebDropDownList_DegreeMaster cmbDegree;
        protected System.Web.UI.WebControls.Button btnSave;
        protected BrilaBex.UI.Templates.Template_Bottom Template_Bottom1;

        /// <summary>
        /// Filled only on the first load; after a postback they stay empty, because page fields are
        /// created anew for each request.
        /// </summary>
        protected string englishURL = "";
        protected string chineseURL = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string param = "";
                string p = Request.QueryString["param"];
                if (!string.IsNullOrEmpty(p))
                {
                    param = "?param=" + p;
                }
                this.englishURL = "InfoCollection.aspx" + param;
                this.chineseURL = "InfoCollection.zh-cn.aspx" + param;

                ArrayList indList = BrilaBex.DBUtils.GeneralDBUtil.RetrieveIndustryList("zh-CN");
                if (indList != null && indList.Count > 0)
                {
                    this.ddnInd.DataSource = indList;
                    this.ddnInd.DataTextField = "description";
                    this.ddnInd.DataValueField = "industrySid";
                    this.ddnInd.DataBind();
                    // The placeholder goes in after DataBind so that it stays first, with value 0;
                    // when the retrieval returns nothing, the list gets no items at all.
                    this.ddnInd.Items.Insert(0, new ListItem(GetGlobalResourceObject("Resources", "select").ToString(), "0"));
                }
                ArrayList fuctionList = BrilaBex.DBUtils.GeneralDBUtil.RetrieveManagementFunctionList("zh-CN");
                if (fuctionList != null && fuctionList.Count > 0)
                {
                    this.ddnMgm.DataSource = fuctionList;
                    this.ddnMgm.DataTextField = "description";
                    this.ddnMgm.DataValueField = "Sid";
                    this.ddnMgm.DataBind();
                    this.ddnMgm.Items.Insert(0, new ListItem(GetGlobalResourceObject("Resources", "select").ToString(), "0"));
                }

                global::En.InsertInfo.InsertInfoByClick insert = new global::En.InsertInfo.InsertInfoByClick();
                insert.Insert(insert, this.Page);

            }
        }
        protected void CheckEmail(Object source, ServerValidateEventArgs args)
        {
            bool ret = BrilaBex.DBUtils.CompanyDBUtil.CheckDuplicateEmail(txtContactEmail.Text.Trim());
            // The address passes only when CheckDuplicateEmail returns true for the trimmed text.
            args.IsValid = ret;
        }
        protected void CheckEmailFormat(Object source, ServerValidateEventArgs args)
        {
            Regex re = new Regex(@"[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,4}$");
            args.IsValid = re.IsMatch(txtContactEmail.Text.Trim());
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (!Page.IsValid) return; // the validators refuse an empty or malformed e-mail
            lblException.Text = "";
            try
            {


                string firstName = this.txtFirstName.Text.Trim();
                string middleName = this.txtMiddleName.Text.Trim();
                string lastName = this.txtLastName.Text.Trim();
                string contactEmail = this.txtContactEmail.Text.Trim();
                // An empty list gives a SelectedValue of "", which Convert.ToInt32 rejects with a
                // FormatException that the catch below shows.
                int industrySid = Convert.ToInt32(this.ddnInd.SelectedValue);
                int functionSid = Convert.ToInt32(this.ddnMgm.SelectedValue);

                // Example: param=abc gives &p2=abc on all three links, and no param gives
                // &p2=default, while the raw value, possibly null, goes to InsertPerCandidate.
                string param2 = "&p2=default";
                string p = Request.QueryString["param"];
                if (!string.IsNullOrEmpty(p))
                {
                    param2 = "&p2=" + p;
                }

                int precandidateSid = BrilaBex.DBUtils.CandidateDBUtil.InsertPerCandidate(firstName, middleName, lastName, contactEmail, industrySid, functionSid, "S", p);
                // A missing SiteURL setting makes ToString throw, and the catch shows that message
                // before any mail is sent.
                string restURL = System.Configuration.ConfigurationManager.AppSettings["SiteURL"].ToString();
                string p_name = new BrilaBex.CommonClasses.Person(txtFirstName.Text.Trim(), txtLastName.Text.Trim()).GetName();
                string suffix = "Cn";
                string lingo = "zh-CN";

                // Runs Mail1Cn.aspx through Server.Execute within this request; its HTML output
                // becomes the mail body.
                string content = RenderPage("~/UI/Candidate/Mail1" + suffix + ".aspx");
                content = content.Replace("${name}", p_name);
                // Example: sid 42 with no param gives
                // /en/UI/Dispatcher.aspx?p=vlcv&lingo=zh-CN&sid=42&p2=default after the site URL;
                // the three links differ only in p.
                content = content.Replace("${url}", restURL + "/en/UI/Dispatcher.aspx?p=vlcv&lingo="+lingo+"&sid=" + precandidateSid + param2);
                content = content.Replace("${url2}", restURL + "/en/UI/Dispatcher.aspx?p=vprd&lingo=" + lingo + "&sid=" + precandidateSid + param2);
                content = content.Replace("${url3}", restURL + "/en/UI/Dispatcher.aspx?p=vlgn&lingo=" + lingo + "&sid=" + precandidateSid + param2);
                // Takes the first four letters, lower-cased, of the function description read in
                // en-US: one starting 'Sales' gives 'sale' and sale_sam.jpg. A description shorter
                // than four characters throws and lands in the catch.
                string categoryFlag = BrilaBex.DBUtils.CandidateDBUtil.GetPreCandidateFunction(precandidateSid, "en-US").Substring(0, 4).ToLower();
                string picName = categoryFlag + "_sam.jpg";
                content = content.Replace("${img}", restURL + "/en/UI/Images/" + lingo + "/" + picName);

                // These sizes apply when the flag matches none of the branches below; every branch
                // keeps the width at 762 and changes only the height, so 'mark' gives 762 by 1364.
                int imgWidth = 762;
                int imgHeight = 1200;
                if (categoryFlag == "corp")
                {
                    imgWidth = 762;
                    imgHeight = 1160;
                }
                else if (categoryFlag == "fina")
                {
                    imgWidth = 762;
                    imgHeight = 1160;
                }
                else if (categoryFlag == "huma")
                {
                    imgWidth = 762;
                    imgHeight = 1201;
                }
                else if (categoryFlag == "info")
                {
                    imgWidth = 762;
                    imgHeight = 1167;
                }
                else if (categoryFlag == "manu")
                {
                    imgWidth = 762;
                    imgHeight = 1153;
                }
                else if (categoryFlag == "mark")
                {
                    imgWidth = 762;
                    imgHeight = 1364;
                }
                else if (categoryFlag == "oper")
                {
                    imgWidth = 762;
                    imgHeight = 1234;
                }
                else if (categoryFlag == "sale")
                {
                    imgWidth = 762;
                    imgHeight = 1319;
                }

                // Replacing ${img} earlier does not touch these tokens, since that token needs a
                // closing brace right after img.
                content = content.Replace("${imgWidth}", imgWidth.ToString());
                content = content.Replace("${imgHeight}", imgHeight.ToString());

                // The mail goes to the trimmed address the user typed, before the redirect, so a
                // mail failure leaves the user on this page with the error shown.
                BrilaBex.CommonClasses.Email.SendHtmlMail(this.txtContactEmail.Text.Trim(), "你的2030简历范例", content);
                Response.Redirect("Confirmation.zh-cn.aspx", false); // no thread abort: under Mono it broke the next request

            }
            catch (Exception ex)
            {
                // Only the message is shown; if the pre-candidate insert already ran, it stays in
                // place.
                lblException.Text = ex.Message;
            }
        }

        /// <summary>
        /// Needs a current HTTP request, since it reads HttpContext.Current; Server.Execute writes
        /// the executed page's output into the writer over outStringBuilder, whose text is
        /// returned.
        /// </summary>
        public static string RenderPage(string pageLocation)
        {
            HttpContext httpContext = HttpContext.Current;
            StringBuilder outStringBuilder = new StringBuilder(1024);
            StringWriter outStringWriter = new StringWriter(outStringBuilder);
            HtmlTextWriter htmlTextWriter = new HtmlTextWriter(outStringWriter);
            httpContext.Server.Execute(pageLocation, htmlTextWriter);
            return outStringBuilder.ToString();
        }     
    }
}
