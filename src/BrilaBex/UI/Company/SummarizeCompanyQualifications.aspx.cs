/*
 * Shows the position's qualifications, taken from the POSITION_QUALIFICATIONS company-session
 * item, in a repeater. The work runs on every load, postback or not, and any failure goes to the
 * error handler instead of being thrown.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;

using BrilaBex.CommonClasses;

using Gensx.Web.UI;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.UI.Company
{
    public class SummarizeCompanyQualifications : BaseCompany
    {
        private void Page_Load(object sender, System.EventArgs e)
        {

            companyQualification();

        }
        #region Web Form Designer generated code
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
        #endregion
        /// <summary>
        /// A non-empty list is bound and an empty list hides the qualifications panel. A missing
        /// item changes nothing, so the panel keeps its markup visibility and the repeater stays
        /// empty.
        /// </summary>
        private void companyQualification()
        {
            ArrayList arrp = null;
            try
            {
                // The cast throws if the session item holds another type, and the catch below
                // handles it.
                arrp = (ArrayList)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_QUALIFICATIONS", Session);
                if (arrp != null)
                {
                    if (arrp.Count > 0)
                    {
                        companyQualificationGUI(arrp);
                    }
                    else
                    {
                        pnlQualifications.Visible = false;

                    }
                }
            }
            catch (Exception exception)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(exception);
            }
        }

        private void companyQualificationGUI(ArrayList arrQualifications)
        {
            try
            {
                rptQualification.DataSource = arrQualifications;
                rptQualification.DataBind();
            }
            catch (Exception e)
            {
                BrilaBex.CommonClasses.ErrorHandler.HandleError(e);
            }
        }

        protected BrilaBex.CommonClasses.RetrieveCandidateInfo objRetrieveCandidateInfo = null;

        #region Controls
        protected System.Web.UI.WebControls.Repeater rptQualification;
        protected System.Web.UI.WebControls.Panel pnlQualifications;
        #endregion Controls
    }
}
