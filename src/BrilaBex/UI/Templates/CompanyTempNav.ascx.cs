/*
 * Builds the company-side navigation tree on every load. A language resource picks the sitemap
 * file and two fallback XML menus. The second root node is relabelled when a position is selected
 * in the company session. For a company flagged as deleted, the tree is swapped for a shorter
 * menu. After NavMenu.ShowNode runs, the Search Candidate node is removed for positions without
 * interviews or in early statuses, and non-admin users lose the last four root nodes. Any failure
 * inside the try is rethrown with the position sid and a session hint added.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ComponentArt.Web.UI;

using Brilabex.Admin.Biz.Entity;

using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;

namespace BrilaBex.UI.Templates
{
    /// <summary>
    ///		Summary description for CompanyTempNav.
    /// </summary>
    public class CompanyTempNav : System.Web.UI.UserControl
    {
        /// <summary>
        /// Bound to the tree in the markup; every step of Page_Load reads or rewrites its nodes.
        /// </summary>
        protected ComponentArt.Web.UI.TreeView TreeView1;
        protected System.Web.UI.WebControls.Label lblCompanyName;
        /// <summary>
        /// When non-empty, copied into Session["currentPageTitle"] during Page_Load.
        /// </summary>
        public string pageName;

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

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Read outside the try, so a missing Lingo resource throws without the position and
            // session details added in the catch.
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            // Set only when Lingo is zh-cn; picks the Chinese label for the relabelled node.
            bool isChinese = false;
            try
            {
              
                #region 国际化

                string xmlAdministrator = "";
                string xmlNotAdmin = "";
                string xmlZhCnAdmin = "";
                string xmlZhCnNotAdmin = "";

                // Convert.ToInt32 turns a null session item into 0, so with no selected position
                // the relabel below is skipped rather than failing.
                int intPositionSid =System.Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session));

                // Fallback menu with two nodes, loaded only for a newly registered company that is
                // not active.
                xmlAdministrator = "";
                xmlAdministrator+="<SiteMap>";
                xmlAdministrator+="<Node ID=\"Comp7a2\" Text=\"Company Information\" NavigateUrl=\"/en/UI/Company/ManageCompany.aspx\" />";
                xmlAdministrator+="<Node ID=\"Comp7a3\" Text=\"Account Information\" NavigateUrl=\"/en/UI/Company/AccountInformation.aspx\" />";
                xmlAdministrator+="</SiteMap>";

                // Fallback menu with four nodes, loaded only for an accepted company that is not
                // active.
                xmlNotAdmin = "";
                xmlNotAdmin+="<SiteMap>";
                xmlNotAdmin+="<Node ID=\"Comp7a2\" Text=\"Company Information\" NavigateUrl=\"/en/UI/Company/ManageCompany.aspx\" />";
                xmlNotAdmin+="<Node ID=\"Comp5\" Text=\"Account Infomation\" NavigateUrl=\"/en/UI/Company/AccountInformation.aspx\" />";
                xmlNotAdmin+="<Node ID=\"Comp7a1\" Text=\"Job posting and&lt;br&gt;purchase of advertising options\" NavigateUrl=\"/en/UI/Company/Purchase2.aspx\" />";
                xmlNotAdmin+="<Node ID=\"Comp7a3\" Text=\"User Account Information\" NavigateUrl=\"/en/UI/Company/ManageCompanyUser.aspx\" />";
                xmlNotAdmin+="</SiteMap>";

                xmlZhCnAdmin += "<SiteMap>";
                xmlZhCnAdmin += "<Node ID=\"Comp7a2\" Text=\"公司信息\" NavigateUrl=\"/en/UI/Company/ManageCompany.aspx\" />";
                xmlZhCnAdmin += "<Node ID=\"Comp7a3\" Text=\"账户信息\" NavigateUrl=\"/en/UI/Company/AccountInformation.aspx\" />";
                xmlZhCnAdmin += "</SiteMap>";

                xmlZhCnNotAdmin = "";
                xmlZhCnNotAdmin += "<SiteMap>";
                xmlZhCnNotAdmin += "<Node ID=\"Comp7a2\" Text=\"公司信息\" NavigateUrl=\"/en/UI/Company/ManageCompany.aspx\" />";
                xmlZhCnNotAdmin += "<Node ID=\"Comp5\" Text=\"账户信息\" NavigateUrl=\"/en/UI/Company/AccountInformation.aspx\" />";
                xmlZhCnNotAdmin += "<Node ID=\"Comp7a1\" Text=\"购买职位广告及广告选项\" NavigateUrl=\"/en/UI/Company/Purchase2.aspx\" />";
                xmlZhCnNotAdmin += "<Node ID=\"Comp7a3\" Text=\"公司用户管理\" NavigateUrl=\"/en/UI/Company/ManageCompanyUser.aspx\" />";
                xmlZhCnNotAdmin += "</SiteMap>";

                // Compared after ToLower, so "zh-CN" and "ZH-CN" both select the Chinese menus and
                // sitemap file.
                if (this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == "zh-cn")
                {
                    xmlAdministrator = xmlZhCnAdmin;
                    xmlNotAdmin = xmlZhCnNotAdmin;
                    this.TreeView1.SiteMapXmlFile = "/en/treeDataCompanyTemp.zh-cn.xml";
                    isChinese = true;
                }
                else
                {
                    // Self-assignments; the English strings built above stay in use.
                    xmlAdministrator = xmlAdministrator;
                    xmlNotAdmin = xmlNotAdmin;
                    this.TreeView1.SiteMapXmlFile = "/en/treeDataCompanyTemp.xml";
                }

                #region different position status

                // Needs at least two root nodes in the tree; with fewer, indexing throws and the
                // catch wraps the error.
                if (intPositionSid > 0)
                {
                    if (isChinese)
                    {
                        ((NavigationNode)(TreeView1.Nodes[1])).Text = "更新职位";
                    }
                    else
                    {
                        ((NavigationNode)(TreeView1.Nodes[1])).Text = "Update Job Spec";
                    }
                }
                #endregion
                #endregion 国际化

                bool IsPageHolder = false;
                // With view state off, nothing here persists between requests, so the whole menu
                // is rebuilt on each load.
                TreeView1.DragAndDropEnabled = false;
                TreeView1.KeyboardEnabled = false;
                TreeView1.NodeEditingEnabled = false;
                TreeView1.EnableViewState = false;

                // A missing companyUserSid throws here; if POSITION_SID is also gone, the catch
                // tags the error as an expired session.
                string sCompanyUserSid = Session["companyUserSid"].ToString();
                int iCompanyUserSid = Convert.ToInt32(sCompanyUserSid);
                // Only the Deleted flag of the result is used, to store "false" for deleted
                // companies and "true" otherwise.
                CompanyUsers oSelectedCompany = BrilaBex.DBUtils.CompanyDBUtil.RetrieveCompanySid(iCompanyUserSid);

                #region not activated when new login
                //get active status: "true"表示已激活,"false"表示在Deleted库中
                Session["Actived"] = oSelectedCompany.Deleted ? "false" : "true";
                #endregion

                // Active companies keep the tree from the sitemap file. Otherwise it is replaced
                // only when Accepted or NewRegister is "true", with Accepted checked first. If
                // neither is set, the sitemap tree stays.
                if (Session["Actived"] != null && Session["Actived"].ToString() == "true")
                {
                    //nothing
                }
                else
                {
                    if (Session["Accepted"] != null && Session["Accepted"].ToString() == "true")
                    {
                        TreeView1.LoadXml(xmlNotAdmin);
                    }
                    else if (Session["NewRegister"] != null && Session["NewRegister"].ToString() == "true")
                    {
                        TreeView1.LoadXml(xmlAdministrator);
                    }
                }

                // Runs after the tree source is final, so it works on whichever menu was chosen
                // above.
                NavMenu navMenu = new NavMenu(TreeView1);
                navMenu.ShowNode();

                // A null or empty pageName leaves the session title from an earlier page in place.
                if (pageName != null && pageName.Length > 0)
                {
                    Session["currentPageTitle"] = pageName;
                }
                

                
               #region 如果没有安排面试的话，则不显示search Candidate菜单项
                
                ArrayList al_Pos = null;
                
                Position onePosition = null;
                
                // Read as object so that a missing position skips the block, unlike the integer
                // conversion above.
                object selectedPosition = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
                
                if (selectedPosition != null)
                {
                    int selectedPosition_Sid = Convert.ToInt32(selectedPosition);
                    al_Pos = BrilaBex.DBUtils.CompanyDBUtil.retrievePosition(selectedPosition_Sid, lingo);
                    if (!(null == al_Pos))
                    {
                        // Only the first entry is used; an empty list throws here and the catch
                        // wraps the error.
                        onePosition = (Position)al_Pos[0];
                        int GandRInfo = BrilaBex.DBUtils.CompanyDBUtil.GetGAndRInfo(onePosition.Sid);//监测有没有安排面试
                        
                        // The node is removed if either test holds. For example, status
                        // "Selecting" with an interview count of 3 still loses Search Candidate,
                        // and so does any status with a count of 0.
                        if (GandRInfo == 0 || onePosition.Status == "Not Posted" || onePosition.Status =="Selecting" || onePosition.Status =="Shortlisting" )
                        {
                            //if没有安排面试显示此控件.清除treeview的数据
                            string xmlStr = null;
                            
                            // The node is removed by matching exact text in the tree XML and
                            // reloading it. If the serialized node differs in attribute order or
                            // spacing, the string does not match and the tree reloads unchanged.
                            xmlStr = TreeView1.GetXml();
                            xmlStr = xmlStr.Replace("<Node ID=\"o\" Text=\"Search Candidate\" NavigateUrl=\"/en/UI/Company/OpenJob/SearchCandidate.aspx\" />", "");
                            TreeView1.LoadXml(xmlStr);

                        }
                    }
                }
                #endregion
                

               #region 初级职位->去掉几个菜单 

                // The session item is cast to CompanyUsers; a null item skips the trimming
                // entirely.
                CompanyUsers oCompanyUser = (CompanyUsers)BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);

                if (oCompanyUser != null)
                {
                    if (oCompanyUser.UserType != null)
                    {
                        // Any other value, including the same word in another case, counts as a
                        // non-admin user.
                        if (oCompanyUser.UserType != "CompanyAdminUser")
                        {
                            // Count is captured once, so each RemoveAt hits the current last node.
                            // With 10 nodes, indexes 9, 8, 7 and 6 are removed in turn. With fewer
                            // than four nodes, RemoveAt throws into the catch.
                            int tApCount = TreeView1.Nodes.Count;
                            TreeView1.Nodes.RemoveAt(tApCount - 1);
                            TreeView1.Nodes.RemoveAt(tApCount - 2);
                            TreeView1.Nodes.RemoveAt(tApCount - 3);
                            TreeView1.Nodes.RemoveAt(tApCount - 4);
                        }
                    }
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Stays as the text "null" if the lookup below fails or returns nothing.
                string posSid = "null";

                try
                {
                    // Calling ToString on a null item throws; the empty catch below keeps the
                    // default.
                    posSid = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session).ToString();
                }
                catch
                {
                    //firstly , we don't cat it, secondly, we don't handle it.

                }

                // For example: "<message>,PositionSid=null,session expired" when the position sid
                // could not be read.
                string posinformation = ex.Message + ",PositionSid=" + posSid;
                if (posSid == "" || posSid == "null")
                {
                    posinformation += ",session expired";
                }
                else
                {
                    posinformation += ",session is valid";
                }
                // The original exception is kept as the inner exception so its stack trace
                // survives.
                throw new Exception(posinformation, ex);
            }

        }

        #region Web Form Designer generated code
        /// <summary>
        /// Load is wired before base.OnInit so that Page_Load runs when the control loads.
        /// </summary>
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
