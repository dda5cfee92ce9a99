/*
 * Backs a user control that edits a candidate's education: degree, graduation year, major, school
 * program, and a professional certification with its year. On first load it registers a
 * client-side check for the degree drop-down, fills that list, and, when the session holds a
 * candidate id above zero, stores the last retrieved qualification in the session under
 * "CANDIDATE_QUALIFICATION". The host uses BuildGUIFromEntity to copy a qualification into the
 * controls and Save to write them back. Save reads the session qualification, or a new one, fills
 * it through BuildEntityFromGUI, inserts or updates it, then writes the certification and its
 * year.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.UI.UserControls
{
    public partial class QualificationEducation : System.Web.UI.UserControl
    {
        #region Constants
        /// <summary>
        /// Used both as the key for registering the script block and as the name of the JavaScript
        /// function that block defines.
        /// </summary>
        private const string JSCRIPTKEY_CMBDEGREE = "ValidatecmbDegree";
        #endregion

        #region Member Variables
        bool isValid = false;
        private string align = "";
        #endregion

        #region Properties
        public string Align
        {
            get { return align; }
            set { align = value; }
        }

        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }
        #endregion

        #region Page Events
        /// <summary>
        /// Page_Load is attached before the base Init runs, so the handler is in place before this
        /// control's Load event fires.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new EventHandler(Page_Load);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            int candidateSid = 0;

            //register client side scripts  for custom validation
            //add the user defined client side scripts to the page
            if (!Page.ClientScript.IsClientScriptBlockRegistered(JSCRIPTKEY_CMBDEGREE))
            {

                // This check runs on every request, postbacks included, so a second instance of
                // the control does not add the same function twice.
                StringBuilder script_cmbDegree = customclientValidator_cmbDegree(JSCRIPTKEY_CMBDEGREE);
                // The last argument is false because the builder already writes its own script
                // tags.
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), JSCRIPTKEY_CMBDEGREE, script_cmbDegree.ToString(), false);

            }
            // Filling the list and caching the qualification happen only on the first request, so
            // a postback neither refills the list nor replaces the cached entity.
            if (!Page.IsPostBack)
            {
                //Initialize the drop down lists
                cmbDegree.Initialize("");
                cmbDegree.RefreshData(GetGlobalResourceObject("Resources", "Lingo").ToString());

                // Save Candidate Qualification in session
                candidateSid = GetCandidateSid();
                if (candidateSid > 0)
                {
                    ArrayList resultList = BrilaBex.DBUtils.CandidateDBUtil.RetrieveCandidateQualification(candidateSid, GetGlobalResourceObject("Resources", "Lingo").ToString());
                    if (resultList != null)
                    {
                        // Only the last item is kept. For three results, index is 2. An empty list
                        // gives -1, nothing is cached, and Save later works on whatever the
                        // session already holds, or on a new entity.
                        int index = resultList.Count - 1;
                        if (index >= 0)
                        {
                            CandidateQualification cq = (CandidateQualification)resultList[index];
                            BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_QUALIFICATION", Session, cq);
                        }
                    }
                }
            }
        }

        #endregion

        #region Utility Methods
        private int GetCandidateSid()
        {
            // If the session item is null, Convert.ToInt32 yields 0, so Page_Load skips the
            // database lookup.
            return Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
        }


        // This function returns the client side script to  validate Degree drop down control.
        // This is a custom validation function 

        private StringBuilder customclientValidator_cmbDegree(string funcName)
        {
            StringBuilder openscript = new StringBuilder();

            // user defined client script that validates the drop down list cmbDegree
            openscript.Append("<script language=\"javascript\">\n");
            openscript.Append("// ensure that user has picked a Degree attained from drop down list\n");
            openscript.Append("function " + funcName + "(oSrc, args){\n");
            // The element id is UniqueID with '$' replaced by '_'. For example,
            // "ctl00$Main$cmbDegree" becomes "ctl00_Main_cmbDegree". Only selectedIndex above 0
            // passes, so the first entry counts as no choice.
            openscript.Append("\tif(document.getElementById(\"" + cmbDegree.UniqueID.Replace("$", "_") + "\").selectedIndex > 0)\n");

            openscript.Append("  args.IsValid = true;\n");
            openscript.Append(" else\n");
            openscript.Append("  args.IsValid = false;\n");
            openscript.Append("}\n");
            openscript.Append("</script>\n");

            return openscript;
        }
        #endregion

        #region Business Rules
        void InsertEntity(CandidateQualification candidateQualification, string lingo)
        {
            CandidateDBUtil.InsertCandidateQualification(candidateQualification, lingo);
        }

        void UpdateEntity(CandidateQualification candidateQualification, string lingo)
        {
            CandidateDBUtil.UpdateCandidateQualification(candidateQualification, lingo);
        }
        #endregion

        #region GUI <-> Entity Transformation

        /// <summary>
        /// Returns false if any step throws; ErrorHandler logs the error and it is not rethrown.
        /// The steps run in order, so a failure in the certification calls leaves the qualification
        /// already inserted or updated.
        /// </summary>
        public bool Save(string lingo)
        {
            bool res = true;

            try
            {
                // Deliberately casting to CandidateQualification because there is no detail class in heirarchy
                CandidateQualification candQ = (CandidateQualification)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_QUALIFICATION", Session);

                if (candQ == null)
                {
                    candQ = new CandidateQualification();
                }

                BuildEntityFromGUI(candQ);


                // A Sid of -1 takes the insert path; any other value updates the existing record.
                if (candQ.Sid == -1)
                    InsertEntity(candQ, lingo);
                else
                    UpdateEntity(candQ, lingo);
                // save the certification

                if (txtCertification.Text.Length > 0)
                {
                    // The certification is written only when its text is non-empty. The id
                    // returned and the name are then stored on candQ, which is the object read
                    // from the session unless a new one was created.
                    candQ.profCertSid = BrilaBex.DBUtils.GeneralDBUtil.UpdateProfessionalCertification(candQ.Sid, candQ.candidateSid, txtCertification.Text, true, false);
                    candQ.profCertName = txtCertification.Text;
                }
                // Runs even when the certification text is empty, passing the year text exactly as
                // typed.
                BrilaBex.DBUtils.GeneralDBUtil.UpdateCertificationYear(candQ.Sid, txtYearCertification.Text);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Degree, graduation year and certification year are set only when they are above zero.
        /// The text fields are copied unconditionally. An exception is logged and swallowed, so
        /// fields after the failing one stay as they were.
        /// </summary>
        public void BuildGUIFromEntity(CandidateQualification objCandidateQualification)
        {
            try
            {
                if (objCandidateQualification != null)
                {
                    if (objCandidateQualification.degreeSid > 0) cmbDegree.SelectedValue = objCandidateQualification.degreeSid.ToString();
                    if (objCandidateQualification.gradYear > 0)
                    {
                        txtGradYear.Text = objCandidateQualification.gradYear.ToString();
                    }
                    txtMajor.Text = objCandidateQualification.major;
                    txtSchoolprogram.Text = objCandidateQualification.schoolProgName;
                    if (objCandidateQualification.attainedYearCert > 0)
                    {
                        txtYearCertification.Text = objCandidateQualification.attainedYearCert.ToString();
                    }
                    txtCertification.Text = objCandidateQualification.profCertName;
                }
            }

            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }


        /// <summary>
        /// candidateSid is always overwritten from the session. Every other field changes only when
        /// its input is non-empty, so clearing a box keeps the entity's old value. For example, an
        /// empty txtMajor leaves an existing major in place.
        /// </summary>
        public void BuildEntityFromGUI(CandidateQualification objCandidateQualification)
        {
            try
            {
                objCandidateQualification.candidateSid = GetCandidateSid();
                if (cmbDegree.SelectedItem.Text.Length > 0)
                    objCandidateQualification.degreeName = cmbDegree.SelectedItem.Text.Trim();
                if (cmbDegree.SelectedRecordID.Value > 0)
                    objCandidateQualification.degreeSid = (int)cmbDegree.SelectedRecordID.Value;
                // Convert.ToInt16 throws on non-numeric text or values beyond 32767. The catch
                // below logs and rethrows it, so Save stores nothing.
                if (txtGradYear.Text.Trim() != string.Empty)
                    objCandidateQualification.gradYear = Convert.ToInt16(txtGradYear.Text.Trim());
                if (txtMajor.Text.Length > 0)
                    objCandidateQualification.major = txtMajor.Text.Trim();
                if (txtSchoolprogram.Text.Length > 0)
                    objCandidateQualification.schoolProgName = txtSchoolprogram.Text.Trim();
                if (txtYearCertification.Text.Trim() != string.Empty)
                    objCandidateQualification.attainedYearCert = Convert.ToInt16(txtYearCertification.Text.Trim());
                if (txtCertification.Text.Length > 0)
                    objCandidateQualification.profCertName = txtCertification.Text.Trim();
            }

            catch (Exception ex)
            {
                // The error is logged here and then rethrown, which sends Save to its own catch so
                // it returns false before any insert or update.
                ErrorHandler.HandleError(ex);
                throw;
            }
        }
        #endregion


    }
}
