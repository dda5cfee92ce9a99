/*
 * Collects a prospective candidate's name, e-mail, industry and management function. On save it
 * stores the record, builds a personalised HTML mail and redirects to a confirmation page.
 * RenderPage runs a template page into a string, and its ${...} placeholders are replaced with the
 * name, three dispatcher links carrying the new candidate id, and a sample image with its size.
 * The image is chosen from the candidate's function. An optional "param" query value is carried
 * into the language links, the stored record and each mail link.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text.RegularExpressions;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using System.Text;
using System.IO;
using System.Data.SqlClient;
using System.Net.Mail;

namespace UI.Candidate
{
    public partial class InfoCollection : System.Web.UI.Page
    {
        /// <summary>
        /// Language switch links; both keep the incoming "param" query value, so switching language
        /// preserves it.
        /// </summary>
        protected String englishURL = "", chineseURL = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                String param1 = "";
                String param = Request.QueryString["param"];
                if (!String.IsNullOrEmpty(param))
                {
                    param1 = "?param=" + param;
                }
                 englishURL = "InfoCollection.aspx"+param1;
                 chineseURL = "InfoCollection.zh-cn.aspx"+param1;
                ArrayList arrIndustry = GeneralDBUtil.RetrieveIndustryList("en-US");
                if (arrIndustry != null && arrIndustry.Count > 0)
                {
                    ddnInd.DataSource = arrIndustry;
                    ddnInd.DataTextField = "description";
                    ddnInd.DataValueField = "industrySid";
                    ddnInd.DataBind();
                    // Inserted after DataBind, which would otherwise replace it. Its value "0"
                    // reaches btnSave_Click as 0 when nothing is chosen, and an empty list gets no
                    // placeholder at all.
                    ddnInd.Items.Insert(0, new ListItem(GetGlobalResourceObject("Resources", "select").ToString(), "0"));
                }
                ArrayList arrMgm = GeneralDBUtil.RetrieveManagementFunctionList("en-US");
                if (arrMgm != null && arrMgm.Count > 0)
                {
                    ddnMgm.DataSource = arrMgm;
                    ddnMgm.DataTextField = "description";
                    ddnMgm.DataValueField = "Sid";
                    ddnMgm.DataBind();
                    ddnMgm.Items.Insert(0, new ListItem(GetGlobalResourceObject("Resources", "select").ToString(), "0"));
                }

                En.InsertInfo.InsertInfoByClick click = new En.InsertInfo.InsertInfoByClick();
                click.Insert(click, this.Page);


            }
        }

        protected void CheckEmail(object source, ServerValidateEventArgs args)
        {
            // The return value becomes the validator result directly, so the field passes only
            // when CheckDuplicateEmail returns true.
            bool IsValid = CompanyDBUtil.CheckDuplicateEmail(txtContactEmail.Text.Trim());
            args.IsValid = IsValid;
        }

        protected void CheckEmailFormat(object source, ServerValidateEventArgs args)
        {

            Regex r = new Regex("[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\\.[A-Za-z]{2,4}$");
            args.IsValid =r.IsMatch(txtContactEmail.Text.Trim());

        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (!Page.IsValid) return; // the validators refuse an empty or malformed e-mail
            lblException.Text = "";
            try
            {

                String firstName = txtFirstName.Text.Trim();
                String middleName = txtMiddleName.Text.Trim();
                String lastName = txtLastName.Text.Trim();
                String email = txtContactEmail.Text.Trim();

                int ind = Convert.ToInt32(ddnInd.SelectedValue);
                 int mgf = Convert.ToInt32(ddnMgm.SelectedValue);

                // Without a query "param", every mail link ends with "&p2=default"; with param=xyz
                // they end with "&p2=xyz". The raw param, possibly null, goes to the insert
                // unchanged.
                string param2 = "&p2=default";
                string param = Request.QueryString["param"];
                
                if (!String.IsNullOrEmpty(param))
                {
                    param2 = "&p2="+param;
                }

                int cndSid = CandidateDBUtil.InsertPerCandidate(firstName, middleName, lastName, email, ind, mgf, "E", param);

                String siteUrl = ConfigurationManager.AppSettings["SiteURL"].ToString();
                String name = new Person(txtFirstName.Text.Trim(), txtLastName.Text.Trim()).GetName();
                String strCulture = "en-US";
                string strLing = "en";
                // With strLing "en" this renders "~/UI/Candidate/Mail1en.aspx".
                string pageUrl = RenderPage("~/UI/Candidate/Mail1" + strLing + ".aspx");
                // For candidate id 57 and no param, ${url} becomes the site URL plus
                // "/en/UI/Dispatcher.aspx?p=vlcv&lingo=en-US&sid=57&p2=default". ${url2} and
                // ${url3} differ only in p.
                pageUrl = pageUrl.Replace("${name}", name).Replace("${url}", siteUrl + "/en/UI/Dispatcher.aspx?p=vlcv&lingo=en-US&sid=" + cndSid + param2)
                        .Replace("${url2}", siteUrl + "/en/UI/Dispatcher.aspx?p=vprd&lingo=en-US&sid=" + cndSid + param2)
                        .Replace("${url3}", siteUrl + "/en/UI/Dispatcher.aspx?p=vlgn&lingo=en-US&sid=" + cndSid + param2);
                // The first four letters of the candidate's function, lowercased, pick both the
                // image file and its size. A function starting "Sales" gives "sale_sam.jpg" at 762
                // by 1319. A function text shorter than four characters makes Substring throw, and
                // the catch shows the message.
                var sample = CandidateDBUtil.GetPreCandidateFunction(cndSid, "en-US").Substring(0, 4).ToLower();
                string filename = sample + "_sam.jpg";
                pageUrl = pageUrl.Replace("${img}", siteUrl + "/en/UI/Images/" + strCulture + "/" + filename);
                // This default size is used when the prefix matches none of the cases.
                int imgWidth = 762;
                int ImgHeight = 1200;
                
                switch (sample)
                {
                    case "corp":
                        imgWidth = 762;
                        ImgHeight = 1160;
                        break;
                    case "fina":
                        imgWidth = 762;
                        ImgHeight = 1160;
                        break;
                    case "huma":
                        imgWidth = 762;
                        ImgHeight = 1201;
                        break;
                    case "info":
                        imgWidth = 762;
                        ImgHeight = 1167;
                        break;
                    case "manu":
                        imgWidth = 762;
                        ImgHeight = 1153;
                        break;
                    case "mark":
                        imgWidth = 762;
                        ImgHeight = 1364;
                        break;
                    case "oper":
                        imgWidth = 762;
                        ImgHeight = 1234;
                        break;
                    case "sale":
                        imgWidth = 762;
                        ImgHeight = 1319;
                        break;

                }
                pageUrl = pageUrl.Replace("${imgWidth}", imgWidth.ToString());
                pageUrl = pageUrl.Replace("${imgHeight}", ImgHeight.ToString());
                // Sends to the trimmed address that passed both e-mail validators.
                Email.SendHtmlMail(txtContactEmail.Text.Trim(), "Your sample 2030CV", pageUrl);
                // Passing false keeps the response from ending inside the try, so no
                // ThreadAbortException reaches the catch.
                Response.Redirect("Confirmation.aspx", false);

                

            }
            catch (Exception ex)
            {
                lblException.Text = ex.Message;
            }

        }


       /// <summary>
        /// 页面流
       /// </summary>
       /// <param name="pageLocation"></param>
       /// <returns></returns>
        public static string RenderPage(string pageLocation)
        {
            HttpContext context = HttpContext.Current;
            StringBuilder builder = new StringBuilder(1024);
            // Server.Execute runs the page within the current request and writes its output into
            // builder, so the template sees the same request state. The returned string is the
            // rendered HTML.
            context.Server.Execute(pageLocation, new HtmlTextWriter(new StringWriter(builder)));
            return builder.ToString();
        }


    }
}
