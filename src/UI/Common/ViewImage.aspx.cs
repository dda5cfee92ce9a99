/*
 * Writes a company logo to the response as raw image bytes. When a compSid query value is present,
 * the logo comes from that company's record; otherwise it comes from Session["COMPANY_LOGO"]. If
 * neither yields bytes, it falls back to the company record with sid 1. Output goes through
 * FileUploadUtil.DeliverFile with content type image/gif.
 */
using System;
using System.Collections;
//enh10 start
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using Brilabex.Admin.Biz.Entity;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
//enh10 end
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace UI.Common
{
    /// <summary>
    /// Summary description for ViewImage.
    /// </summary>
    public class ViewImage : System.Web.UI.Page
    {
        private void Page_Load(object sender, System.EventArgs e)
        {
            //enh10 start
            byte[] inBytes = null;
            int compSid;
            string compSidStr;

            ArrayList companyInfo = null;
            Brilabex.Admin.Biz.Entity.Company company = null;


            if (Request.QueryString["compSid"] != null)
            {
                compSid = 0;
                compSidStr = Request.QueryString["compSid"].ToString();

                // An empty or non-numeric value leaves compSid at 0, and the lookup below still
                // runs with 0.
                if (compSidStr.Length > 0 && GeneralUtil.IsNumeric(compSidStr))
                    compSid = Convert.ToInt32(compSidStr);

                companyInfo = CompanyDBUtil.RetrieveCompany(compSid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                // Only the first company in the returned list is used.
                if (companyInfo.Count > 0)
                {
                    company = (Brilabex.Admin.Biz.Entity.Company)companyInfo[0];
                    inBytes = company.Logo;
                }
            }
            else
            {
                // Used only when no compSid is in the query string.
                inBytes = (byte[])Session["COMPANY_LOGO"];
            }
            // Client outputting display image.
            if (null != inBytes)
            {
                FileUploadUtil.DeliverFile(this, inBytes, "image/gif", inBytes.Length);
            }
            else
            {
                byte[] logoImage = null;
                // Fixed fallback sid used when no logo bytes were found above.
                compSid = 1;

                companyInfo = CompanyDBUtil.RetrieveCompany(compSid, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                if (companyInfo.Count > 0)
                {
                    company = (Brilabex.Admin.Biz.Entity.Company)companyInfo[0];
                    logoImage = company.Logo;
                }

                // Client outputting display image.
                if (null != logoImage)
                {
                    // If the fallback record has no logo either, nothing is delivered.
                    FileUploadUtil.DeliverFile(this, logoImage, "image/gif", logoImage.Length);
                }
            }
            //enh10 end
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs first so the Load handler is attached before Load fires.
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
    }
}
