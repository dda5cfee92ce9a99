/*
 * On first load, binds the company's posting status list to PostingStatusGridView, using the
 * company id from Session["companySid"]. On postbacks the grid keeps its rows from view state
 * rather than querying again.
 */
using System;
 
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

using Brilabex.Admin.Biz.Entity;
using BrilaBex.CommonClasses;
 

namespace UI.Company
{
    /// <summary>
    /// Summary description for PaymentHistory.
    /// </summary>
    public class PaymentHistory : System.Web.UI.Page
    {
        protected global::com.brilabex.template.MasterPage MPContainer;
        protected global::com.brilabex.template.ContentRegion title;
        protected System.Web.UI.WebControls.Localize resources2;
        protected global::com.brilabex.template.ContentRegion leftpanel;
        protected global::BrilaBex.UI.Templates.CompanyNav ResumeBuilder_LeftPanel1;
        protected System.Web.UI.WebControls.Localize Localize1;
        protected System.Web.UI.WebControls.GridView PostingStatusGridView;

        /// <summary>
        /// No Load wiring exists in this class; the handler depends on ASP.NET binding Page_Load by
        /// name.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
             if (!IsPostBack)
            {
                // Reads a plain session key, not the company session helper. A missing key throws
                // NullReferenceException, and a non-numeric value throws FormatException; neither
                // is handled here.
                int companyId = int.Parse(Session["companySid"].ToString());
				System.Collections.ArrayList resultlist = BrilaBex.DBUtils.CompanyDBUtil.RetrievePostingStatus(companyId);
				
			
				PostingStatusGridView.DataSource = resultlist;
				PostingStatusGridView.DataBind();
            }
        }

    }
}
