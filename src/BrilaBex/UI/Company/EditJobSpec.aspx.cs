/*
 * Asks the company user to confirm throwing away a position that is being created. No returns to
 * the organizational attributes step of the new-job flow. Yes deletes the position whose id is
 * stored in the company session under POSITION_SID, clears the company session cache and restarts
 * the new-job flow at the position title step. The logged-in company user object is read before
 * the cache is cleared and written back afterwards, so the company user stays available to later
 * pages.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.DBUtils;
using com.brilabex.template;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.UI.Company
{
    /// <summary>
    /// Summary description for EditJobSpec.	
    /// </summary>
    public class EditJobSpec : BaseCompany
    {
        protected System.Web.UI.WebControls.Button btnNo;
        protected System.Web.UI.WebControls.Button btnYes;

        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        protected override void OnInit(EventArgs e)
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
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        private void btnNo_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("~/UI/Company/NewJob/OrganizationalAttributes.aspx", false);
        }

        private void btnYes_Click(object sender, System.EventArgs e)
        {
            object positionId;
            int pId;
            object companyObj;
            CompanyUsers loginCompany = null;


            try
            {
                positionId = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
                // When the session holds no position id, nothing is deleted and there is no
                // redirect, so the page is shown again unchanged.
                if (null != positionId)
                {
                    pId = System.Convert.ToInt32(positionId);
                    CompanyDBUtil.DeletePosition(pId);

                    companyObj = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);

                    if (null != companyObj)
                    {
                        try
                        {
                            // A failed cast is logged and leaves loginCompany null. The cache is
                            // then still cleared, but no COMPANY or COMPANY_SID item is put back.
                            loginCompany = (CompanyUsers)companyObj;
                        }
                        catch (Exception ex) { ErrorHandler.HandleError(ex); }
                    }

                    // This runs only after COMPANY has been copied into loginCompany, so that
                    // object can be restored below together with its CompanySid.
                    BrilaBexCommonSession.BrilaBexSession.RemoveCompanyCache(Session);

                    if (null != loginCompany)
                    {
                        BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY", Session, loginCompany);
                        BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("COMPANY_SID", Session, loginCompany.CompanySid);
                    }
                    
                    // Passing false lets the request finish normally instead of aborting the
                    // thread, so the explicit return is what ends the handler.
                    Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx", false);
                    return;
                }
            }
            catch (Exception ex) { ErrorHandler.HandleError(ex); }
        }
    }
}
