/*
 * Lets a signed-in company user view and change their mail language, using the CompanyUsers table
 * keyed by the session's companyUserSid. The first request fills the drop-down from the stored
 * value. The update button writes the selection and then re-reads it, so the list matches the
 * database.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using System.Configuration;

namespace UI.UserControls
{
    public class CompanyMailLanguage : System.Web.UI.UserControl
    {
        protected Localize Localize53;
        protected DropDownList ddnMailLanguagelist;
        protected Button btnUpdate;
        protected Label lblmessage;

        String companyusersid = string.Empty;
        String mailLanguage = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.showLanguage();
            }
            // Load runs before the click handler, so clearing here leaves only a message set by
            // this postback's click.
            this.lblmessage.Text = "";
            
        }

        public void btnUpdate_Click(object sender, EventArgs e)
        {

            using (SqlConnection connection = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString()))
            {

                companyusersid = Session["companyUserSid"].ToString();
                mailLanguage = ddnMailLanguagelist.SelectedValue.ToString();

                // The "0" selection skips the write and shows the lblMessages.text resource.
                if (mailLanguage == "0")
                {
                    this.lblmessage.Text = this.GetLocalResourceObject("lblMessages.text").ToString();
                }
                else
                {
                    string strsql = "";
                    strsql = "update CompanyUsers set mailLanguage = @mailLanguage WHERE companyUserSid = @companyUserSid";

                    int rowId = SqlHelper.ExecuteNonQuery(connection, CommandType.Text, strsql,
                        new SqlParameter("@mailLanguage", mailLanguage),
                        new SqlParameter("@companyUserSid", companyusersid));
                    // The value is re-read after the write so the drop-down shows what was stored
                    // before the lblMessages2.text success text appears.
                    this.showLanguage();
                    this.lblmessage.Text = this.GetLocalResourceObject("lblMessages2.text").ToString();
                }
            }

        }

        public void showLanguage()
        {
            companyusersid = Session["companyUserSid"].ToString();
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString()))
            {
                string strsql = "SELECT mailLanguage FROM CompanyUsers  WHERE companyUserSid = @companyUserSid";
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.Text, strsql,
                    new SqlParameter("@companyUserSid", companyusersid));
                // The first row is read without a count check, so a CompanyUsers row must exist
                // for the session id.
                mailLanguage = ds.Tables[0].Rows[0]["mailLanguage"].ToString();
            }

            // Only an exact "zh-CN" picks Chinese; an empty or any other value selects en-US.
            if (mailLanguage == "zh-CN")
            {
                ddnMailLanguagelist.SelectedValue = "zh-CN";
            }
            else
            {
                ddnMailLanguagelist.SelectedValue = "en-US";
            }
        }
    }

}
