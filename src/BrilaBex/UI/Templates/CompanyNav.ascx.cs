/*
 * Builds the company navigation tree on each request and adjusts it to the session's position and
 * the user's role. The tree comes from a language-specific XML file. Its second node is renamed
 * when a position is in progress, and on first load the tree is locked down and handed to NavMenu.
 * The Search Candidate node is stripped when GetGAndRInfo returns 0 or the position is in an early
 * status, and non-admin users lose the last four top-level nodes. Any failure is rethrown with the
 * session's position id and a guess at session expiry added.
 */
namespace BrilaBex.UI.Templates
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Brilabex.Admin.Biz.Entity;

	/// <summary>
    ///		Summary description for CompanyNav.
    /// </summary>
    public class CompanyNav : System.Web.UI.UserControl
    {
        protected ComponentArt.Web.UI.TreeView TreeView1;
		public string arrowHome = string.Empty;
		public string arrowJobTitle = string.Empty;
		public string arrowOranisationAttributes = string.Empty;
		public string arrowReportingStruct = string.Empty;
		public string arrowJobObjective = string.Empty;
		public string arrowJobResponsibility = string.Empty;
		public string arrowProfessionalExperience = string.Empty;
		public string arrowWinningAttributes = string.Empty;
		public string arrowPersonalCharacter = string.Empty;
		public string arrowFormalQualifications = string.Empty;
		public string arrowProgressionProspects = string.Empty;
		public string arrowCompensation = string.Empty;
		public string arrowPublishing = string.Empty;
		public string arrowCompanySummary = string.Empty;
		public string arrowShortJob = string.Empty;
        public string arrowOpenJobSpec = string.Empty;
        public string arrowClosedJobSpec = string.Empty;
        public string arrowShortJobSummary = string.Empty;
		public string arrowCompanyThankYou = string.Empty;		
		public string arrowCandidateSearch = string.Empty;
		public string arrowAccountInformation = string.Empty;
		public string arrowKeyCriteriaSelection = string.Empty;
        protected System.Web.UI.WebControls.Label lblCompanyName;

		public string pageName;

        private void Page_Load(object sender, System.EventArgs e)
        {
			string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            try
            {
				bool isChinese = false;
				if(this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == "zh-cn")
				{
					TreeView1.SiteMapXmlFile = "/en/treeDataCompany.zh-cn.xml";
					isChinese = true;
				}
				else
				{
					TreeView1.SiteMapXmlFile = "/en/treeDataCompany.xml";
				}
                // Convert.ToInt32 of a missing item gives 0, so with no position the node keeps
                // its file text; any positive id renames node 1, the second top-level node.
                int position_sid = Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID",Session));
                if (position_sid > 0)
                {
					if (isChinese)
					{
						TreeView1.Nodes[1].Text = "更新职位";
					}
					else
					{
						TreeView1.Nodes[1].Text = "Update Job Spec";
					}
                }
                
                if (!Page.IsPostBack)
                {
                    TreeView1.DragAndDropEnabled = false;
                    TreeView1.KeyboardEnabled = false;
                    TreeView1.NodeEditingEnabled = false;
                    TreeView1.EnableViewState = false;
                    NavMenu nav = new NavMenu(TreeView1);
                    nav.ShowNode();
                }

                if (pageName != null && pageName.Length > 0)
                {
					// Only a non-empty pageName overwrites currentPageTitle, so a page that sets
					// none keeps the previous title.
					Session["currentPageTitle"] = pageName;
                }
                ArrayList positionAL = null;
                Position position = null;
				object obj = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
				if (obj != null)
				{
					int positionSid = Convert.ToInt32(obj);
					positionAL = BrilaBex.DBUtils.CompanyDBUtil.retrievePosition(positionSid, lingo);
					if (!(null == positionAL))
					{
						position = (Position)positionAL[0];
						int count = BrilaBex.DBUtils.CompanyDBUtil.GetGAndRInfo(position.Sid);
						// The node is removed when the count is 0 or the status is Not Posted,
						// Selecting or Shortlisting; any other status with a non-zero count keeps
						// it.
						if (count == 0 ||
							position.Status == "Not Posted" ||
							position.Status == "Selecting" ||
							position.Status == "Shortlisting"
							)
						{
							string xml = null; 
							xml = TreeView1.GetXml();
							// The match is literal text, so the node is removed only if the tree
							// XML spells it with exactly these attributes, in this order,
							// self-closed; otherwise the XML loads back unchanged.
							xml = xml.Replace(@"<Node ID=""o"" Text=""Search Candidate"" NavigateUrl=""/en/UI/Company/OpenJob/SearchCandidate.aspx"" />", "");
							TreeView1.LoadXml(xml);
						}
					}
				}
				//Session role verification.
				CompanyUsers companyUser = (CompanyUsers)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
				if (companyUser != null && companyUser.UserType != null)
                {
                    // A set user type other than CompanyAdminUser loses the last four top-level
                    // nodes; a null user or a null user type keeps the full tree.
                    if(companyUser.UserType != "CompanyAdminUser")
                    {
                        int lps = TreeView1.Nodes.Count;
                        // Removing from the highest index downward keeps the lower indices valid,
                        // so with 10 nodes it removes 9, 8, 7 and 6. With fewer than four nodes,
                        // RemoveAt throws and reaches the catch below.
                        TreeView1.Nodes.RemoveAt(lps-1);
                        TreeView1.Nodes.RemoveAt(lps-2); 
                        TreeView1.Nodes.RemoveAt(lps-3);
                        TreeView1.Nodes.RemoveAt(lps-4);  
                    }
                }
            }
            catch (Exception ex)
            {
                string sPosSid = "null";
                try
                {
                    // Reading the id fails when the item is missing, so that error is ignored and
                    // "null" is kept for the message.
                    sPosSid = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session).ToString();
                }
                catch
                {
                }
                string str = ex.Message + ",PositionSid=" + sPosSid;
                if (sPosSid == "" || sPosSid == "null")
                {
                    str += ",session expired";
                }
                else
                {
                    str += ",session is valid";
                }
                // The original exception is kept as the inner exception, and the position id and
                // session status are added to the message.
                throw new Exception(str, ex);
            }
        }

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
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
	}
}
