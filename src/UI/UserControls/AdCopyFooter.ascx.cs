/*
 * Shows open positions in a paged DataGrid with keyword, city, industry, function and salary
 * filters. On first load, Page_Load stores the RTP name and colour in Session. BindDataToGrid then
 * fetches one page through CompanyDBUtil.RetrieveTopPositions, using the page index kept in
 * Session, and the list fillers build each dropdown from the loaded rows. btnSearch_Click turns
 * the keyword and selections into the five paramArray slots, saves them in ViewState and rebinds
 * from page 0; the paging handler restores them before loading the chosen page. Row binding points
 * each title link at a target chosen by brand and current path, and applies the row's bold, colour
 * and image flags.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Mail;
using System.Drawing;

using BrilaBex.Interfaces;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;

namespace UI.UserControls
{
	public partial class AdCopyFooter : System.Web.UI.UserControl
	{
		/// <summary>
		/// These are cell indexes into each grid item, used by dgOpenPositions_ItemDataBound and
		/// Page_Load. They must match the column order declared for dgOpenPositions, and the title
		/// cell must hold a HyperLink as its first control.
		/// </summary>
		private const int TITLE_COLUMN = 4;
		private const int REWARD_COLUMN = 8;
		private const int HIDDEN_POSITION_SID_COLUMN = 9;

		/// <summary>
		/// Holds the rows loaded by BindDataToGrid, which the list fillers read, so those fillers
		/// must run after a bind or they throw on null.
		/// </summary>
		private DataView dvTop40Positions = null;

		private string brandName = "";
		private string rtpName = "";

        /// <summary>
        /// Label for the no-filter choice in each dropdown. Page_Load replaces it with the
        /// localized resource, and btnSearch_Click compares selections against it to decide whether
        /// to skip a filter.
        /// </summary>
        private string defaultAll = "- Default (All)";
        /// <summary>
        /// Band edges compared with the usEquivalent column. Index 0 sits below any real value, so
        /// the bands are: under 25000, 25000 to 39999, 40000 to 57999, 58000 to 72999, 73000 to
        /// 89999, and 90000 and above.
        /// </summary>
        private int[] salaryArray = { -1, 25000, 40000, 58000, 73000, 90000 };
        /// <summary>
        /// Arguments for CompanyDBUtil.RetrieveTopPositions: slot 0 is the keyword condition, 1
        /// city, 2 industry, 3 function and 4 the salary condition. Unchosen slots stay null, and
        /// the array starts empty on each request until it is filled or restored from ViewState.
        /// </summary>
        private string[] paramArray = new string[5];
        private int pageCurrentIndex = 0;

        private static int NewPageIndex = 0;

		#region Public variables
		public string BrandName
		{
			get
			{
				return brandName;
			}
			set
			{ 
				brandName = value;
			}
		}

		public string RTPName
		{
			get
			{
				return rtpName;
			}
			set
			{ 
				rtpName = value;
			}
		}

        public int PageCurrentIndex
        {
            get
            {
                return pageCurrentIndex;
            }
            set
            {
                pageCurrentIndex = value;
            }
        }
		#endregion
      
		#region Events
		private void Page_Load(object sender, System.EventArgs e)
		{
            defaultAll = this.GetGlobalResourceObject("Resources", "defaultAll").ToString();
            if (!IsPostBack)
            {
                // The RTP name is written to Session only on first load; postbacks read it from
                // there.
                Session["RTP_NAME"] = rtpName;
                if (Session["RTP_NAME"].ToString().ToUpper() != "NORTP")
                {
                    // When the lookup returns entries, the first one's PrimaryColor becomes
                    // RTP_COLOR, which colours the reward cell of every row.
                    ArrayList rtpArray = CandidateDBUtil.GetCandidateRTPInfo((Int64)0, Session["RTP_NAME"].ToString());
                    Brilabex.Admin.Biz.Entity.RewardPartner rtp = null;
                    if (rtpArray.Count > 0)
                    {
                        rtp = (Brilabex.Admin.Biz.Entity.RewardPartner)rtpArray[0];
                        Session["RTP_COLOR"] = rtp.PrimaryColor;
                    }
                }
                
                // BindDataToGrid must come first because the list fillers build their choices from
                // the rows it loads.
                BindDataToGrid();
                FillCityList();
                FillIndustryList();
                FillFunctionList();
                FillSalaryList();
            }
            // This check runs on every request, postbacks included, and ToUpper makes the NORTP
            // match case-insensitive.
            if (Session["RTP_NAME"] != null && Session["RTP_NAME"].ToString().ToUpper() == "NORTP")
            {
                dgOpenPositions.Columns[REWARD_COLUMN].Visible = false;
            }
        }

        private void BindDataToGrid()
        {
            string lingoStr = (string)this.GetGlobalResourceObject("Resources", "Lingo");
            lingoStr = lingoStr.ToLower();
            DataSet dsTop40Positions=null;
            // The page index lives in Session so that paging and searches can set it before
            // rebinding; with no stored value, the first page is used.
            PageCurrentIndex = (Session["CurrentPageIndex"]!=null ? Convert.ToInt32(Session["CurrentPageIndex"]) : 0);
            // Only one specific brand name is passed to the query; every other brand passes an
            // empty string.
            if (brandName == "Galberen")
            {
                dsTop40Positions = CompanyDBUtil.RetrieveTopPositions(false, brandName, rtpName, lingoStr, dgOpenPositions.PageSize, PageCurrentIndex, paramArray);
            }
            else
            {
                dsTop40Positions = CompanyDBUtil.RetrieveTopPositions(false, "", rtpName, lingoStr, dgOpenPositions.PageSize, PageCurrentIndex, paramArray);
            }
                
            // The query result holds two tables: table 0, row 0, column 0 is the total row count,
            // and table 1 holds the positions.
            dvTop40Positions = dsTop40Positions.Tables[1].DefaultView;
            int virItemCount=Convert.ToInt32(dsTop40Positions.Tables[0].Rows[0][0]);
            dgOpenPositions.VirtualItemCount=virItemCount;
            dgOpenPositions.CurrentPageIndex = PageCurrentIndex;

            dgOpenPositions.DataSource = dvTop40Positions;
            BindGrid();


        }
		#endregion

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit so that the Load and grid handlers are
			// attached before those events fire.
			base.OnInit(e);

		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.dgOpenPositions.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgOpenPositions_PageIndexChanged);
            this.dgOpenPositions.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgOpenPositions_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);

		}

        /// <summary>
        /// paramArray is empty on each new request, so the saved search is restored from ViewState
        /// before rebinding to keep the filters across pages.
        /// </summary>
        public void dgOpenPositions_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dgOpenPositions.CurrentPageIndex = e.NewPageIndex;
            Session["CurrentPageIndex"] = e.NewPageIndex;
            if (ViewState["SearchParams"] != null) paramArray = (string[])ViewState["SearchParams"];
            BindDataToGrid();
        }

        /// <summary>
        /// Groups the loaded salaries into band labels from getSalaryRange. The Hashtable keeps one
        /// entry per label, valued with the first salary seen in that band. Hashtable order is not
        /// defined, so the list order can vary.
        /// </summary>
        private void FillSalaryList()
        {
            Hashtable salaryList = new Hashtable();

            DataRow aRow = null;
            salaryList.Add(defaultAll, defaultAll);
            for (int i = 0; i < dvTop40Positions.Table.Rows.Count; i++)
            {
                aRow = dvTop40Positions.Table.Rows[i];
                string salaryStr = defaultAll;
               
                string salary=aRow["usEquivalent"].ToString();
                salaryStr = getSalaryRange(salary);

                if (!salaryList.ContainsKey(salaryStr))
                {
                    salaryList.Add(salaryStr, salary);
                }
            }
         
            dgdSalary.DataSource = salaryList;
            dgdSalary.DataBind();

        }

        /// <summary>
        /// Finds the largest edge not above the salary and names its band. For 45000 the first loop
        /// stops with pos 3, so sa = salaryArray[2] = 40000, and the second loop returns "40000 ~
        /// 57999". For 10000 the loop breaks at once, giving sa = -1 and "Less than 25000". For
        /// 100000 every edge passes, and the final check returns "90000 and Above".
        /// </summary>
        private string getSalaryRange(string salary)
        {
            // Only the exact strings "" and "0" map to the default label. A non-numeric value
            // makes Convert.ToDecimal throw, and the int cast truncates fractions.
            if (salary == "" || salary == "0")
            {
                return defaultAll;
            }
            int sv =(int) Convert.ToDecimal(salary);
            int pos = 1;
            string key = "";
            for (int i = 0; i < salaryArray.Length; i++)
            {
                if (sv >= salaryArray[pos])
                {
                    pos = i;
                }
                else
                {
                    break;
                }
            }
            int sa = salaryArray[(pos - 1)];
            if (sa < salaryArray[1])
            {
                key = "Less than " + salaryArray[1];
            }
            else
            {
                for (int i = 2; i < salaryArray.Length; i++)
                {
                    //将大于等于xx，小于xx+1归类
                    if (sa < salaryArray[i])
                    {
                        key = salaryArray[i - 1] + " ~ " + (salaryArray[i] - 1);
                        break;
                    }
                }
            }
            if (sv >= salaryArray[salaryArray.Length - 1])
            {
                key = salaryArray[salaryArray.Length - 1] + " and Above";
            }
            return key;
        }


        /// <summary>
        /// Lists distinct city names in order of first appearance, after the default entry;
        /// ArrayList.Contains makes each check a linear search.
        /// </summary>
        private void FillCityList()
        {
            ArrayList cityList = new ArrayList();

            DataRow aRow = null;
            string city=null;
            cityList.Add(defaultAll);
            for (int i = 0; i < dvTop40Positions.Table.Rows.Count; i++)
            {
                aRow = dvTop40Positions.Table.Rows[i];
                city = aRow["City"].ToString();
                if (!cityList.Contains(city))
                {
                    cityList.Add(city);
                }
            }
            dgdCity.DataSource = cityList;
            dgdCity.DataBind();
        }

        private void FillIndustryList()
        {
            ArrayList industryList = new ArrayList();

            DataRow aRow = null;
            string industry = null;
            industryList.Add(defaultAll);
            for (int i = 0; i < dvTop40Positions.Table.Rows.Count; i++)
            {
                aRow = dvTop40Positions.Table.Rows[i];
                industry = aRow["Industry"].ToString();
                if (!industryList.Contains(industry))
                {
                    industryList.Add(industry);
                }
            }
            dgdIndustry.DataSource = industryList;
            dgdIndustry.DataBind();

        }
        private void FillFunctionList()
        {
            ArrayList FunctionList = new ArrayList();

            DataRow aRow = null;
            string function = null;
            FunctionList.Add(defaultAll);
            for (int i = 0; i < dvTop40Positions.Table.Rows.Count; i++)
            {
                aRow = dvTop40Positions.Table.Rows[i];
                function = aRow["Func"].ToString();
                if (!FunctionList.Contains(function))
                {
                    FunctionList.Add(function);
                }
            }
            dgdFunction.DataSource = FunctionList;
            dgdFunction.DataBind();
        }
		
		private void BindGridFromSession()
		{
			DataView dvTop40Positions = (DataView)Session["SESSIONKEY_OPENPOSITIONS"];
			if ( dvTop40Positions!=null )
			{
				dgOpenPositions.DataSource = dvTop40Positions;
				BindGrid();
            }
		}

		/// <summary>
		/// Any exception from the first DataBind, such as a current page index beyond the available
		/// pages, resets to page 0 and binds again. A second failure propagates.
		/// </summary>
		private void BindGrid()
		{
            try
            {
                dgOpenPositions.DataBind();
            }
            catch
            {
                dgOpenPositions.CurrentPageIndex = 0;
                dgOpenPositions.DataBind();
                
            }
		}
        		
		/// <summary>
		/// Header, footer and separator items are left alone. Other items get their title link,
		/// reward colour and per-row flags.
		/// </summary>
		private void dgOpenPositions_ItemDataBound(Object sender, DataGridItemEventArgs e)
		{
			switch ( e.Item.ItemType )
			{
				case ListItemType.Header:
				case ListItemType.Footer:
				case ListItemType.Separator:
					return;
			}

			Object objDataRow = e.Item.DataItem;

			string hyperLinkUrl = String.Empty;
			TableCell titleCell = (TableCell)e.Item.Controls[TITLE_COLUMN];
			HyperLink titleHyperLink = (HyperLink)titleCell.Controls[0];
            #region Route title hyperlink
            string stradd;
            // On the job search page, everything after the first '=' of the raw query string is
            // saved as POSITION_SID; for example, "ID=123" stores "123". The link target then
            // depends on the brand name.
            if (this.Request.Path.EndsWith("/CandidateJobSearch.aspx"))
            {
                stradd = this.Request.QueryString.ToString();                   
                if (stradd.Length > 0 && stradd.IndexOf("=") != -1)
                {
                    int k = stradd.IndexOf("=");
                    Session["POSITION_SID"] = (this.Request.QueryString.ToString()).Substring(k + 1);

                }
                // The hidden column's cell text supplies the position id appended to each link.
                if (brandName == "Galberen") hyperLinkUrl = "~/Partner/DraraTia.aspx?positionSid=" + e.Item.Cells[HIDDEN_POSITION_SID_COLUMN].Text;
                else if (brandName == "Octopus") hyperLinkUrl = "~/Job.aspx?ID=" + e.Item.Cells[HIDDEN_POSITION_SID_COLUMN].Text;
                else hyperLinkUrl = "~/UI/Candidate/SearchJob/CandidateJobSearch.aspx?ID=" + e.Item.Cells[HIDDEN_POSITION_SID_COLUMN].Text;
            }
            else
            {
                if (brandName == "Galberen") hyperLinkUrl = "~/Partner/DraraTia.aspx?positionSid=" + e.Item.Cells[HIDDEN_POSITION_SID_COLUMN].Text;
                else if (brandName == "Octopus") hyperLinkUrl = "~/Job.aspx?ID=" + e.Item.Cells[HIDDEN_POSITION_SID_COLUMN].Text;
                else hyperLinkUrl = "~/NoRTP.aspx?ID=" + e.Item.Cells[HIDDEN_POSITION_SID_COLUMN].Text;
            }
            titleHyperLink.NavigateUrl = hyperLinkUrl;

            #endregion
           
            TableCell rewardCell = (TableCell)e.Item.Controls[REWARD_COLUMN];
            if (Session["RTP_COLOR"] != null)
                rewardCell.Style.Add("Color", Session["RTP_COLOR"].ToString());


			// Items not bound to a DataRowView stop here, after the link and reward colour have
			// already been set.
			DataRowView drView = e.Item.DataItem as DataRowView;
			if (drView == null) return;
			TableRow tableRow = e.Item;
			if (null == tableRow) return;

			bool isApplyBold= false, isApplyColor= false, isApplyAvator= false, isApplyFlash= false;
            // DBNull flags count as false; non-null values must be bool, or the cast throws.
            if (!(drView["isApplyBold"] == DBNull.Value)) isApplyBold=(bool)drView["isApplyBold"];
            if (!(drView["isApplyColor"] == DBNull.Value)) isApplyColor= (bool)drView["isApplyColor"];
            if (!(drView["isApplyAvator"] == DBNull.Value)) isApplyAvator= (bool)drView["isApplyAvator"];
            if (!(drView["isApplyFlash"] == DBNull.Value)) isApplyFlash = (bool)drView["isApplyFlash"];

			if(isApplyBold ==true)
			{
				tableRow.Style.Add("font-weight", "bold");
				titleHyperLink.Style.Add("font-weight", "bold");
			}
			if(isApplyColor ==true)
			{
				tableRow.Style.Add("Color", "red");
				titleHyperLink.Style.Add("Color", "red");
			}
			// Each item must contain imgStar and imgFlash; if one is missing, the as-cast yields
			// null and the Visible assignment throws.
			System.Web.UI.WebControls.Image imgStar = e.Item.FindControl("imgStar") as System.Web.UI.WebControls.Image;
			imgStar.Visible = isApplyAvator;
			System.Web.UI.WebControls.Image imgFlash = e.Item.FindControl("imgFlash") as System.Web.UI.WebControls.Image;
			imgFlash.Visible = isApplyFlash;
        }

        #region 判断keyword，分割查询
        /// <summary>
        /// Turns a comma-separated keyword list into an OR of positionName LIKE tests, trimming
        /// each part, skipping empty parts and doubling single quotes. For example, "java, c#"
        /// gives "(positionName like '%java%'  or positionName like '%c#%' )", and a blank list
        /// gives "".
        /// </summary>
        private string getConditionStr(string keyword)
        {
            string resultStr = "";
            string[] strArray = keyword.Split(new char[] { ',' });
            string tmpStr = "";
            for (int i = 0; i < strArray.Length; i++)
            {
                tmpStr = strArray[i].Trim();
                if (tmpStr.Length == 0) continue;
                if (resultStr.Length > 0)
                {
                    resultStr = resultStr + " or ";
                }
                if (tmpStr.Contains("'")) tmpStr = tmpStr.Replace("'", "''");
                resultStr = resultStr + "positionName like '%" + tmpStr + "%' ";
            }
            if (resultStr.Length > 0) resultStr = "(" + resultStr + ")";
            return resultStr;
        }
        #endregion

		#region AOP section related to Searching
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
            // The hosting page must implement ISearchActivated, or this cast throws.
            bool ssralstsr = ((ISearchActivated)this.Page).IsSearchActivated;

            // A keyword that GeneralUtil.IsNumeric accepts is cleared, so it adds no keyword
            // condition.
            if (GeneralUtil.IsNumeric(txtKeyword.Text.Trim()))
            {
                txtKeyword.Text = "";
            }

            string keyword = getConditionStr(txtKeyword.Text.Trim());            
            if (!String.IsNullOrEmpty(keyword))
            {
                paramArray[0] = keyword;
            }


            // Slots 1 to 3 receive the selected values with quotes doubled, while slot 4 receives
            // a ready-made condition from SalaryStatement.
            string strCity = dgdCity.SelectedValue.ToString().Trim();
            string strIndustry = dgdIndustry.SelectedValue.ToString().Trim();
            string strFunction = dgdFunction.SelectedValue.ToString().Trim();
            string strSalary = dgdSalary.SelectedValue.ToString().Trim();

            if (strCity != defaultAll)
            {
                if (strCity.Contains("'")) strCity = strCity.Replace("'", "''");
                paramArray[1] = strCity;
            }
            if (strIndustry != null && strIndustry != defaultAll)
            {
                if (strIndustry.Contains("'")) strIndustry = strIndustry.Replace("'", "''");
                paramArray[2] = strIndustry;
            }
            if (strFunction != null && strFunction != defaultAll)
            {
                if (strFunction.Contains("'")) strFunction = strFunction.Replace("'", "''");
                paramArray[3] = strFunction;
            }
            if (strSalary != null && strSalary != defaultAll)
            {
                strSalary = SalaryStatement(strSalary);
                if (!String.IsNullOrEmpty(strSalary)) paramArray[4] = strSalary;
            }
            // Saving the parameters lets dgOpenPositions_PageIndexChanged reuse them, and
            // resetting the stored index starts the new search on the first page.
            ViewState["SearchParams"] = paramArray;
            Session["CurrentPageIndex"] = 0;
            // A failing query leaves an empty grid, which the check below reports as no match.
            try
            {
                BindDataToGrid();
            }
            catch
            {
                dgOpenPositions.DataSource = null;
                dgOpenPositions.DataBind();
                
            }
            if (dgOpenPositions.Items.Count == 0)
            {
                lblMessage.ForeColor = Color.Red;
                lblMessage.Text = this.GetLocalResourceObject("Wedidnotfind.Text").ToString();
            }
            else
            {
                lblMessage.Text = "";
            }

		}
		#endregion

        /// <summary>
        /// Treats SummaryPositionTitle as a virtual path; when no file exists there, it replaces
        /// the third cell's content with a default image. Items without data, such as the header,
        /// are skipped, and a DBNull title makes the string cast throw.
        /// </summary>
        protected void dgOpenPositions_OnItemDataBound(object src, DataGridItemEventArgs e)
        {
            DataRowView drv = (DataRowView)e.Item.DataItem;

            if (drv == null)
            {
                return;
            }
            else
            {

                string strHyperlink =
                    (string)drv["SummaryPositionTitle"];

                string serverpath = Server.MapPath(strHyperlink);
                System.IO.FileInfo myFile = new System.IO.FileInfo(serverpath);

                if (!myFile.Exists)//文件不存在
                {
                    //设置样式
                    e.Item.Cells[2].Text = "<img  style=\"border-right-width: 0px; border-top-width: 0px; border-bottom-width: 0px; border-left-width: 0px;\" src='UI/Images/50w_Recruiter.gif' complete=\"complete\"/>";
                }
            }
        }

        #region 简历薪酬统计

        /// <summary>
        /// Uses the same band search as getSalaryRange but returns a condition on usEquivalent. For
        /// example, 45000 gives " (usEquivalent &gt;= 40000 and usEquivalent &lt;58000) ", 10000
        /// gives " (usEquivalent &lt; 25000) " and 95000 gives " (usEquivalent &gt;= 90000) ". The
        /// strings "" and "0" return the default label.
        /// </summary>
        private string SalaryStatement(string salary)
        {
            if (salary == "" || salary == "0")
            {
                return defaultAll;
            }
            int sv = (int)Convert.ToDecimal(salary);
            int pos = 1;
            string key = "";
            for (int i = 0; i < salaryArray.Length; i++)
            {
                if (sv >= salaryArray[pos])
                {
                    pos = i;
                }
                else
                {
                    break;
                }
            }
            int sa = salaryArray[(pos - 1)];
            if (sa < salaryArray[1])
            {
                key = " (usEquivalent < " + salaryArray[1] + ") ";
            }
            else
            {
                for (int i = 2; i < salaryArray.Length; i++)
                {
                    //将大于等于xx，小于xx+1归类
                    if (sa < salaryArray[i])
                    {
                        key = " (usEquivalent >= " + salaryArray[i - 1] + " and usEquivalent <" + salaryArray[i] + ") ";
                        break;
                    }
                }
            }
            if (sv >= salaryArray[salaryArray.Length - 1])
            {
                key = " (usEquivalent >= " + salaryArray[salaryArray.Length - 1] + ") ";
            }
            return key;
        }

        #endregion
    }
}
