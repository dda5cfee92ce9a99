/*
 * Shows dropdowns for industry, business function, level and management function, plus an optional
 * country and city pair, and hands the user's choices back through public fields. The host sets
 * the in_ fields and the flags before this control's Load event runs. On the first request
 * BindingData fills every list from GeneralDBUtil, using the "Lingo" global resource as the
 * language, and puts a prompt item at index 0. On postback GetScreenValues reads the selections
 * into out_JobMatrix, out_IndustryDesc and out_Location, treating index 0 as "nothing chosen". A
 * country change rebinds the cities, and the server validator rejects lists still left on their
 * prompt.
 */
#region


using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Brilabex.Admin.Biz.Entity.Common;
using System.Text;


#endregion

namespace Brilabex.UserControls.Common
{
    public class JobMatrixSelect : System.Web.UI.UserControl
    {
        protected DropDownList ddnInd;
        protected DropDownList ddnBusFun;
        protected DropDownList ddnLev;
        protected DropDownList ddnMgm;
        protected CustomValidator validator;
        protected ValidationSummary ValidationSummary1;
        protected DropDownList ddnCountry;
        protected DropDownList ddnCity;
        protected Panel pnlLocation;
        protected Label starIndustry;
        protected Label starBusinessFunction;
        protected Label starLevelOfPosition;
        protected Label starJobFunction;

        /// <summary>
        /// 传入的地理位置信息
        /// </summary>
        public LocationEntity in_Location = null;

        /// <summary>
        /// 传入的行业及覆盖职能信息。格式：Sid1***Sid2
        /// </summary>
        public string jobFunctionAndIndustry = string.Empty;

        /// <summary>
        /// 返回的行业信息
        /// </summary>
        public string out_IndustryDesc = string.Empty;

        /// <summary>
        /// 返回的地理位置信息
        /// </summary>
        public LocationEntity out_Location = null;

        /// <summary>
        /// 是否显示地理位置信息。true显示，false不显示
        /// </summary>
        public bool isShowLocation = false;

        /// <summary>
        /// 是否显示红色星号。true显示，false不显示
        /// </summary>
        public bool isShowStar = true;

        /// <summary>
        /// 传入的岗位描述
        /// </summary>
        public JobMatrix in_JobMatrix;

        /// <summary>
        /// 返回的岗位描述
        /// </summary>
        public JobMatrix out_JobMatrix;

        #region Web 窗体设计器生成的代码

        /// <summary>
        /// Wires the event handlers before base.OnInit runs, so they are attached before any later
        /// page events fire.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN:	该调用是 ASP.NET Web 窗体设计器所必需的。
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
            this.ddnCountry.SelectedIndexChanged += new System.EventHandler(this.ddnCountry_SelectedIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);
            this.validator.ServerValidate += new ServerValidateEventHandler(validator_ServerValidate);
        }

        #endregion

        #region 初始化

        /// <summary>
        /// 初始化页面控件数据绑定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Lists are bound only on the first request and are not rebound on postback, so the
            // posted selections are kept. isShowLocation and isShowStar must be set again on every
            // request, because GetScreenValues and the validator read them.
            if (!IsPostBack)
            {
                BindingData();
            }
            else//提交回发
            {
                //获取控件数据
                this.GetScreenValues();
            }
        }

        #endregion

        #region 控件事件

        /// <summary>
        /// 当国家地区选中发生变化时根据其选中值发生相应的变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void ddnCountry_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 is the prompt item, so only a real country loads cities. Convert.ToInt16
            // throws if the value is outside the short range. Passing -1 as the second argument
            // means no city is preselected.
            if (ddnCountry.SelectedIndex > 0)
            {
                //绑定省市，直辖市
                BindCity(System.Convert.ToInt16(ddnCountry.SelectedValue), -1);
            }
            else
            {
                //绑定省市，直辖市
                BindCity(-1, -1);
            }
        }
        #endregion

        #region 绑定

        /// <summary>
        /// 绑定控件数据
        /// </summary>
        private void BindingData()
        {
            // Each list gets its language from the "Lingo" global resource. An empty or null
            // result leaves that dropdown unbound, without even a prompt item.
            ArrayList lsIndustry = BrilaBex.DBUtils.GeneralDBUtil.RetrieveIndustryList(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
            if (lsIndustry != null && lsIndustry.Count > 0)
            {
                ddnInd.DataSource = lsIndustry;
                ddnInd.DataTextField = "description";
                ddnInd.DataValueField = "industrySid";
                ddnInd.DataBind();
                // The prompt is inserted after DataBind, so the real items move to indexes 1..n.
                // The "SelectedIndex > 0" tests elsewhere depend on this.
                this.ddnInd.Items.Insert(0, this.GetLocalResourceObject("SELECT.Text").ToString());
                //绑定传入信息
                if (null != this.in_JobMatrix && 0 < this.in_JobMatrix.IndustrySid)
                {
                    // in_JobMatrix wins over jobFunctionAndIndustry when its sid is positive. If
                    // the value is not among the bound items, setting SelectedValue throws.
                    this.ddnInd.SelectedValue = this.in_JobMatrix.IndustrySid.ToString();
                }
                else if (this.jobFunctionAndIndustry.Length > 3)
                {
                    // jobFunctionAndIndustry must contain "***". For "12***34", IndexOf gives 2,
                    // so the industry value is Substring(5), which is "34".
                    this.ddnInd.SelectedValue = this.jobFunctionAndIndustry.Substring(this.jobFunctionAndIndustry.IndexOf("***") + 3);
                }
            }

            ArrayList lsBusinessFunction = BrilaBex.DBUtils.GeneralDBUtil.RetrieveBusinessFunctionList(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
            if (lsBusinessFunction != null && lsBusinessFunction.Count > 0)
            {
                ddnBusFun.DataSource = lsBusinessFunction;
                ddnBusFun.DataTextField = "description";
                ddnBusFun.DataValueField = "Sid";
                ddnBusFun.DataBind();
                this.ddnBusFun.Items.Insert(0, this.GetLocalResourceObject("SELECT.Text").ToString());
                //绑定传入信息
                if (null != this.in_JobMatrix && 0 < this.in_JobMatrix.BusinessFunctionSid)
                {
                    this.ddnBusFun.SelectedValue = this.in_JobMatrix.BusinessFunctionSid.ToString();
                }
            }

            ArrayList lsLev = BrilaBex.DBUtils.GeneralDBUtil.RetrieveLevelList(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
            if (lsLev != null && lsLev.Count > 0)
            {
                ddnLev.DataSource = lsLev;
                ddnLev.DataTextField = "description";
                ddnLev.DataValueField = "Sid";
                ddnLev.DataBind();
                this.ddnLev.Items.Insert(0, this.GetLocalResourceObject("SELECT.Text").ToString());
                //绑定传入信息
                if (null != this.in_JobMatrix && 0 < this.in_JobMatrix.LevelSid)
                {
                    this.ddnLev.SelectedValue = this.in_JobMatrix.LevelSid.ToString();
                }
            }

            ArrayList lsMgm = BrilaBex.DBUtils.GeneralDBUtil.RetrieveManagementFunctionList(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
            if (lsMgm != null && lsMgm.Count > 0)
            {
                ddnMgm.DataSource = lsMgm;
                ddnMgm.DataTextField = "description";
                ddnMgm.DataValueField = "Sid";
                ddnMgm.DataBind();
                this.ddnMgm.Items.Insert(0, this.GetLocalResourceObject("SELECT.Text").ToString());
                //绑定传入信息
                if (null != this.in_JobMatrix && 0 < this.in_JobMatrix.ManagementFunctionSid)
                {
                    this.ddnMgm.SelectedValue = this.in_JobMatrix.ManagementFunctionSid.ToString();
                }
                else if (this.jobFunctionAndIndustry.Length > 3)
                {
                    // Takes the part before "***" as the management function. For "12***34" that
                    // is Substring(0, 2), which is "12". Without "***", IndexOf returns -1 and
                    // Substring throws.
                    this.ddnMgm.SelectedValue = this.jobFunctionAndIndustry.Substring(0, this.jobFunctionAndIndustry.IndexOf("***"));
                }
            }

            // When location is hidden, the country and city lists are never bound. out_Location
            // also stays null, because GetScreenValues skips it.
            if (isShowLocation)//显示地理位置
            {
                //获取国家地区

                this.pnlLocation.Visible = true;

                //绑定传入信息
                if (null != in_Location)
                {
                    // The country is bound before the cities so the two preselections match. A sid
                    // of 0 or less selects nothing.
                    BindCountry(this.in_Location.CountrySid);
                    BindCity(this.in_Location.CountrySid, this.in_Location.CitySid);
                }
                else
                {
                    BindCountry(-1);
                    this.BindCity(-1, -1);
                }

            }
            else
            {
                this.pnlLocation.Visible = false;
            }

            // Hiding the stars also turns off the four required-field checks in
            // validator_ServerValidate. The location checks do not depend on this flag.
            if (!isShowStar)
            {
                this.starBusinessFunction.Visible = false;
                this.starIndustry.Visible = false;
                this.starLevelOfPosition.Visible = false;
                this.starJobFunction.Visible = false;
            }
        }

        /// <summary>
        /// 绑定国家
        /// </summary>
        private void BindCountry(int selectedValue)
        {
            // If the DataSet has no tables, no prompt item is added. A positive selectedValue is
            // then applied to an empty list.
            DataSet ds = BrilaBex.DBUtils.GeneralDBUtil.GetCountryList(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
            if (ds.Tables.Count != 0)
            {
                ddnCountry.DataSource = ds;
                ddnCountry.DataValueField = "ID1";
                // Both branches pick the same text column, so the language test has no effect on
                // the display.
                if (this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == "zh-cn")
                    ddnCountry.DataTextField = "Display";
                else
                    ddnCountry.DataTextField = "Display";

                ddnCountry.DataBind();


                // Drops the first bound row's item and puts the country prompt at index 0 in its
                // place.
                ddnCountry.Items.RemoveAt(0);
                this.ddnCountry.Items.Insert(0, this.GetLocalResourceObject("SELECTCOUNTRY.Text").ToString());
            }
            if (0 < selectedValue)
            {
                this.ddnCountry.SelectedValue = selectedValue.ToString();
            }
        }

        /// <summary>
        /// 绑定城市
        /// </summary>
        /// <param name="countryID"></param>
        private void BindCity(int countryID, int selectedValue)
        {
            // The list is cleared first so that rebinding after a country change replaces the
            // cities instead of adding to them.
            this.ddnCity.Items.Clear();
            if (0 < countryID)
            {
                DataSet ds = BrilaBex.DBUtils.GeneralDBUtil.GetCityList(countryID, this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                ddnCity.DataSource = ds;
                ddnCity.DataValueField = "Sid";
                ddnCity.DataTextField = "CityName";
                ddnCity.DataBind();
            }
            // The city prompt is added even when no country is chosen, so index 0 is always the
            // prompt and the list is never empty.
            this.ddnCity.Items.Insert(0, this.GetLocalResourceObject("SELECTCITY.Text").ToString());

            if (0 < selectedValue)
            {
                this.ddnCity.SelectedValue = selectedValue.ToString();
            }
        }

        #endregion

        #region 获取控件数据

        /// <summary>
        /// 获取控件数据
        /// </summary>
        private void GetScreenValues()
        {
            // A new JobMatrix is built on every postback. Any list left on its prompt keeps
            // JobMatrix's default for that field.
            this.out_JobMatrix = new JobMatrix();

            if (this.ddnInd.SelectedIndex > 0)
            {
                // Values come from the bound sid columns. Int32.Parse throws if a bound value is
                // not an integer.
                this.out_JobMatrix.IndustrySid = Int32.Parse(this.ddnInd.SelectedValue);
                // out_IndustryDesc is set only when an industry is chosen; otherwise it keeps its
                // initial empty string.
                this.out_IndustryDesc = this.ddnInd.SelectedItem.Text;
            }
            if (this.ddnBusFun.SelectedIndex > 0)
            {
                this.out_JobMatrix.BusinessFunctionSid = Int32.Parse(this.ddnBusFun.SelectedValue);
            }
            if (this.ddnLev.SelectedIndex > 0)
            {
                this.out_JobMatrix.LevelSid = Int32.Parse(this.ddnLev.SelectedValue);
            }
            if (this.ddnMgm.SelectedIndex > 0)
            {
                this.out_JobMatrix.ManagementFunctionSid = Int32.Parse(this.ddnMgm.SelectedValue);
            }
            // out_Location is created only when location is shown. Country and city are filled
            // independently, each only if its list is past the prompt.
            if (this.isShowLocation)//显示地理位置
            {
                out_Location = new LocationEntity();
                if (this.ddnCountry.SelectedIndex > 0)
                {
                    // Convert.ToInt16 limits country and city sids to the short range; larger
                    // values throw OverflowException.
                    out_Location.CountrySid = Convert.ToInt16(this.ddnCountry.SelectedItem.Value);
                    out_Location.CountryName = this.ddnCountry.SelectedItem.Text;
                }
                if (this.ddnCity.SelectedIndex > 0)
                {
                    out_Location.CitySid = Convert.ToInt16(this.ddnCity.SelectedItem.Value);
                    out_Location.CityName = this.ddnCity.SelectedItem.Text;
                }
            }
        }
        #endregion


        /// <summary>
        /// Collects one resource message for each list still on its prompt. The messages are joined
        /// with no separator.
        /// </summary>
        private void validator_ServerValidate(object source, ServerValidateEventArgs args)
        {
            StringBuilder sb = new StringBuilder();
            if (isShowStar)
            {
                if (!(this.ddnInd.SelectedIndex > 0))//判断行业
                {
                    sb.Append(this.GetLocalResourceObject("YoumustCS1.Text").ToString());
                }
                if (!(this.ddnBusFun.SelectedIndex > 0))//判断业务分类
                {
                    sb.Append(this.GetLocalResourceObject("YoumustCS2.Text").ToString());
                }
                if (!(this.ddnLev.SelectedIndex > 0))//判断层级
                {
                    sb.Append(this.GetLocalResourceObject("YoumustCS3.Text").ToString());
                }
                if (!(this.ddnMgm.SelectedIndex > 0))//判断管理分类
                {
                    sb.Append(this.GetLocalResourceObject("YoumustCS4.Text").ToString());
                }
            }
            // The location checks apply whenever location is shown, whatever isShowStar is set to.
            // "<= 0" also catches an empty list, where SelectedIndex is -1.
            if (isShowLocation && this.ddnCountry.SelectedIndex <= 0)//判断国家地区
            {
                sb.Append(this.GetLocalResourceObject("YoumustCS5.Text").ToString());
            }
            if (isShowLocation && this.ddnCity.SelectedIndex <= 0)//判断城市
            {
                sb.Append(this.GetLocalResourceObject("YoumustCS6.Text").ToString());
            }

            // When no message was added, args.IsValid is left unchanged, so validation passes.
            if (sb.Length > 0)
            {
                validator.ErrorMessage = sb.ToString();
                args.IsValid = false;
            }

        }

    }
}
