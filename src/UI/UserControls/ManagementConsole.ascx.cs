/*
 * Shows the header for one position and its dashboard links. The position sid comes from the
 * positionSid query value, or else from the DASHBOARD_POSITION_SID session item. It is loaded with
 * retrievePosition. The title link is built only on the first request, while the long list, short
 * list and search links are set on every load from the dashboard row. Errors go to
 * ErrorHandler.HandleError and are not rethrown.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Biz.Entity;

using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;


namespace UI.UserControls
{
    /// <summary>
    /// 这个用户控件负责显示最上面 [职位名称]和[职位的Sid]
    /// </summary>
    public class ManagementConsole : System.Web.UI.UserControl
    {
        /// <summary>
        /// Links from the markup; each keeps its markup text when Page_Load fails before reaching
        /// it.
        /// </summary>
        protected HyperLink linkLongList;
        protected HyperLink linkNewSearch;
        protected HyperLink linkCompanyTitle;
        protected HyperLink linkShortList;

        private void Page_Load(object sender, System.EventArgs e)
        {
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            try
            {
                //Get Position Name And sid
                Position onePosition = GetPositionDetailsFromPositionSid(lingo);

                //Build the content of the first cell
                if (!IsPostBack)
                {
                    StringBuilder sbCompanyTitle = new StringBuilder();

                    // When no position was found, the title link is left as it is.
                    if (!(null == onePosition))
                    {

                        sbCompanyTitle.Append("[");
                        // The name is HTML-encoded because Text is written as markup with a
                        // literal <BR>. For example, "R&D Lead" with sid 42 gives "[R&amp;D
                        // Lead]<BR>[42]".
                        sbCompanyTitle.Append(HttpUtility.HtmlEncode(onePosition.positionName));
                        sbCompanyTitle.Append("]");
                        sbCompanyTitle.Append("<BR>");
                        sbCompanyTitle.Append("[");
                        sbCompanyTitle.Append(onePosition.Sid.ToString());
                        sbCompanyTitle.Append("]");
                        this.linkCompanyTitle.Text = sbCompanyTitle.ToString();

                        this.linkCompanyTitle.NavigateUrl = this.ResolveUrl("~/UI/Company/NewJob/CompanySummary.aspx?PositionSid=" + onePosition.Sid); ;
                    }
                }

                //Set Dashboard Display related to this position.
                CompanyOpenPositions oneCOP = null;

                // Needs onePosition to be non-null; otherwise the dereference throws into the
                // catch and none of the three links is set.
                oneCOP = new RetrieveCompanyInfo(Session).GetOpenPositionDashboard(onePosition.Sid);

                OpenPositionColumnStatus positionStatus;

                if (null != oneCOP)
                {
                    positionStatus = new OpenPositionColumnStatus();
                    // Fills positionStatus through the ref parameter with the texts, URLs and
                    // search flag used below.
                    GeneralUtil.GetGridCellValues(oneCOP, ref positionStatus, onePosition);

                    SetLinkProperties(this.linkLongList, positionStatus.LongList, positionStatus.LongListURL);
                    SetLinkProperties(this.linkShortList, positionStatus.ShortList, positionStatus.ShortListURL);

                    // When search is not allowed, the link shows "--" and its URL is cleared.
                    if (!positionStatus.ShowSearch) //no search
                    {
                        this.linkNewSearch.Text = "--";
                        this.linkNewSearch.NavigateUrl = string.Empty;
                    }
                    else
                    {
                        this.linkNewSearch.Text = this.GetGlobalResourceObject("Resources", "search").ToString();

                        // The search URL uses the dashboard row's Sid, not the position's.
                        this.linkNewSearch.NavigateUrl = this.ResolveUrl("~/UI/Company/OpenJob/SearchCandidate.aspx?positionSid=" + oneCOP.Sid);
                    }
                }

            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

        }

        /// <summary>
        /// In zh-cn only "View" is translated; "Retained", "Not Retained" and "Active" map to
        /// themselves, and any other text passes through unchanged. Text "--" leaves NavigateUrl
        /// untouched.
        /// </summary>
        private void SetLinkProperties(HyperLink itemlink, string itemText, string urlLink)
        {
            string displayText = itemText;
            if (this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == "zh-cn")
            {
                if (itemText == "View")
                {
                    displayText = "查看";
                }
                else if (itemText == "Retained")
                {
                    displayText = "Retained";
                }
                else if (itemText == "Not Retained")
                {
                    displayText = "Not Retained";
                }
                else if ( itemText == "Active" )
                {
                    displayText = "Active";
                }
            }

            itemlink.Text = displayText;
            if (itemText != "--")
            {
                itemlink.NavigateUrl = this.ResolveUrl(urlLink); ;
            }
        }


        /// <summary>
        /// 得到职位的基本信息
        /// </summary>
        /// <param name="lingo"></param>
        /// <returns></returns>
        private Position GetPositionDetailsFromPositionSid(string lingo)
        {
            Position onePosition = null;
            try
            {
                int positionSid = GetPositionSidFromQueryString();
                if ( positionSid > 0)
                {
                    ArrayList al_Pos = CompanyDBUtil.retrievePosition(positionSid,lingo);
                    if (!(null == al_Pos))
                    {
                        if (al_Pos.Count > 0)
                        {
                            
                            onePosition = (Position)al_Pos[0];
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
            return onePosition;
        }

        /// <summary>
        /// The query string wins over the session. For example, ?positionSid=15 gives 15; with no
        /// query value and session item 7 it gives 7; with neither it gives -1. Non-numeric input
        /// throws, is handled, and leaves -1.
        /// </summary>
        private int GetPositionSidFromQueryString()
        {
            int positionSid = -1;
            string strPositionSid = string.Empty;

            try 
            {
                strPositionSid = Request.QueryString.Get("positionSid");
                if (string.Empty != strPositionSid && null != strPositionSid)
                {
                    positionSid = Convert.ToInt32(strPositionSid);
                }
                else
                {
                    object position_Sid = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID", Session);
                    if( null != position_Sid )
                    {
                        positionSid = Convert.ToInt32(position_Sid);
                    }
                    
                }
            }

            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
            return positionSid;
        }

        /// <summary>
        /// Returns the itemIndex query value as an integer. An absent or empty value keeps -1, and
        /// a non-numeric value is handled and also leaves -1.
        /// </summary>
        private int GetGridItemIndexFromQueryString()
        {
            int itemIndex = -1;
            string strItemIndex = string.Empty;
            try
            {
                strItemIndex = Request.QueryString.Get("itemIndex");
                if (string.Empty != strItemIndex && null != strItemIndex)
                {
                    itemIndex = Convert.ToInt32(strItemIndex);
                }

                if (null == strItemIndex)
                {
                    if (Request.Url.AbsolutePath.ToLower().EndsWith("searchcandidate.aspx"))
                    {
                        itemIndex = -1;
                    }
                }

            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
            return itemIndex;
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
