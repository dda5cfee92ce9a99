/*
 * Configures the candidate-side navigation tree on each load. The language resource first picks a
 * sitemap file, tree interaction and view state are switched off, and NavMenu.ShowNode runs. If
 * CandidateDBUtil reports that CV writing is enabled for the logged-in candidate, the tree is
 * pointed at the matching "Temp" sitemap file instead. There is no error handling here, so session
 * or lookup failures reach the page.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using ComponentArt.Web.UI;
using BrilaBex.DBUtils;

namespace BrilaBex.UI.Templates
{
    /// <summary>
    ///		Summary description for ResumeBuilder_LeftPanel.
    /// </summary>
    public class ResumeBuilder_LeftPanel : System.Web.UI.UserControl
    {
        /// <summary>
        /// The tree from the markup; its sitemap file is set twice in Page_Load for candidates with
        /// CV writing enabled.
        /// </summary>
        protected ComponentArt.Web.UI.TreeView TreeView1;

        #region Global Variables
        /// <summary>
        /// Backing field for the SiteMapXmlFile property; starts empty and is separate from
        /// TreeView1.SiteMapXmlFile.
        /// </summary>
        private string sitemapxmlfile = "";
        public string SiteMapXmlFile
        {
            get { return sitemapxmlfile; }
            set { sitemapxmlfile = value; }
        }
        public String arrowPersonalinfo = string.Empty;
        public String arrowQualification = string.Empty;
        public String arrowCompensation = string.Empty;
        public String arrowMyResume = string.Empty;
        public String arrowProfessionalExp = string.Empty;
        public String arrowResponsibilites = string.Empty;
        public String arrowResponsibilitesSum = string.Empty;
        public String arrowWinningAttributeSummary = string.Empty;
        public String arrowReferences = string.Empty;
        public String arrowCharcterattributes = string.Empty;
        public String arrowProfessinalachievement = string.Empty;
        public String arrowOthercertification = string.Empty;
        public String arrowPublishing = string.Empty;
        public String arrowCandidateSummary = string.Empty;
        public String arrowCandidateHome = string.Empty;
        public String arrowCandidateJobSearch = string.Empty;
        public String arrowThankYou = string.Empty;
        public String arrowCoverLetter = string.Empty;
        public String arrowCandidateAppliedJob = string.Empty;
        public String arrowCandidateFAQ = string.Empty;
        public String arrowInvitation = string.Empty;
        public String arrowViewUploadedResume = string.Empty;
        public String arrowUploadResume = string.Empty;
        #endregion
        private void Page_Load(object sender, System.EventArgs e)
        {

            #region 国际化
            // Compared after ToLower, so any casing of zh-cn selects the Chinese file.
            if (this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == "zh-cn")
            {
                TreeView1.SiteMapXmlFile = "/en/treeData.zh-cn.xml";
            }
            else
            {
                TreeView1.SiteMapXmlFile = "/en/treeData.xml";
            }
            #endregion 国际化

            TreeView1.DragAndDropEnabled = false;
            TreeView1.KeyboardEnabled = false;
            TreeView1.NodeEditingEnabled = false;
            // No tree state persists between requests; the file choice is made again on every
            // load.
            TreeView1.EnableViewState = false;

            // Runs against the file chosen above, before the CV check can switch it.
            NavMenu navMenu = new NavMenu(TreeView1);
            navMenu.ShowNode();

            // Requires Session["CandidateLogined"] to hold an integer string. A missing value
            // throws NullReferenceException and a non-numeric one throws FormatException.
            string candidateSid = Session["CandidateLogined"].ToString();
            int intCandidateSid = Convert.ToInt32(candidateSid);

            // This replaces the sitemap file after ShowNode has already run, keeping the same
            // language choice.
            if (CandidateDBUtil.CVWriteEnabled(intCandidateSid))
            {
                //candidate write cv enabled now
                if (this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == "zh-cn")
                {
                    TreeView1.SiteMapXmlFile = "/en/treeDataTemp.zh-cn.xml";
                }
                else
                {
                    TreeView1.SiteMapXmlFile = "/en/treeDataTemp.xml";
                }
            }

            string from = "NoRTP";
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

    }
}
