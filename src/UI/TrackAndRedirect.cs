/*
 * Records a tracked link click and redirects the browser. The request needs both p and sid. A sid
 * that is not an integer is blanked, which skips tracking but not the redirect. The p value picks
 * one of three target pages, lingo picks zh-CN or en-US, and an optional p2 is appended as
 * "param". Any other p value produces no redirect.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using BrilaBex.DBUtils;

namespace UI
{
    /// <summary>
    /// 可以根据点击的链接，记录是哪个网站点击链接，从而跳转到相应的界面
    /// </summary>
    public class TrackAndRedirect : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without both parameters nothing is tracked or redirected.
            if (Request["p"] != null && Request["sid"] != null)
            {

                string page = Request["p"].ToString();
                object extraParam = Request["p2"];
                string strParam = "";
                if (extraParam != null)
                {
                    // Appended after the fixed query string in every redirect, exactly as
                    // received.
                    strParam = "&param=" + extraParam.ToString();
                }
                

                string sidString = Request["sid"].ToString();
                try
                {
                    // Parsed only to validate; for example, "12a" fails and blanks sidString,
                    // while "12" is kept as text.
                    int sidInt = Convert.ToInt32(sidString);
                }
                catch (Exception)
                {
                    sidString = "";
                }

                string lingo = "";
                object lin = Request["lingo"];
                bool isChinese = false;
                if (lin != null)
                {

                    // Any casing of zh-cn selects Chinese; a missing lingo or any other value
                    // gives en-US.
                    isChinese = (lin.ToString().ToLower() == "zh-cn");

                }

                if (sidString.Length > 0)
                {
                    GeneralDBUtil.AddTrack(page, sidString);
                }
                // Requires the SiteURL app setting; without it ToString throws before any
                // redirect.
                String StrURL = System.Configuration.ConfigurationManager.AppSettings["SiteURL"].ToString();
                // Only the "vlcv" target forwards sid in its URL; "vprd" and "vlgn" drop it.
                if (page == "vlcv")
                {
                    if (isChinese)
                    {
                        Response.Redirect(StrURL + "/en/UI/Candidate/CVsample.aspx?lingo=zh-CN&sid=" + sidString+strParam);
                    }
                    else
                    {
                        Response.Redirect(StrURL + "/en/UI/Candidate/CVsample.aspx?lingo=en-US&sid=" + sidString+strParam);
                    }
                }
                else if (page == "vprd")
                {
                    if (isChinese)
                    {
                        Response.Redirect(StrURL + "/en/ui/landingpage.aspx?lingo=zh-CN"+strParam);
                    }
                    else
                    {
                        Response.Redirect(StrURL + "/en/ui/landingpage.aspx?lingo=en-US"+strParam);
                    }
                }
                else if (page == "vlgn")
                {
                    if (isChinese)
                    {
                        Response.Redirect(StrURL + "/en/UI/Candidate/CandidateResumeUpload.aspx?lingo=zh-CN"+strParam);
                    }
                    else
                    {
                        Response.Redirect(StrURL + "/en/UI/Candidate/CandidateResumeUpload.aspx?lingo=en-US"+strParam);

                    }
                }
            }

        }
    }
}
