namespace UI.UserControls
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using BrilaBex.DBUtils;
    using BrilaBex.CommonClasses;

    /// <summary>
    ///		Summary description for CityList.
    /// </summary>
    public class CityList : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.ListBox CityListBox1;
        /// <summary>
        /// Defaults to 3, and a host page can set another id before Load. A value of zero or less
        /// skips loading and leaves the list empty.
        /// </summary>
        public int countryID = 3;

        private void Page_Load(object sender, System.EventArgs e)
        {

            // The list is bound only on first load; on postback its items come back from view
            // state.
            if (!IsPostBack && countryID > 0)
            {
                System.Data.DataSet countries = GeneralDBUtil.GetCityList(countryID, this.GetGlobalResourceObject("Resources", "Lingo").ToString());

                CityListBox1.DataSource = countries;
                CityListBox1.DataValueField = "Sid";
                CityListBox1.DataTextField = "CityName";
                CityListBox1.DataBind();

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
