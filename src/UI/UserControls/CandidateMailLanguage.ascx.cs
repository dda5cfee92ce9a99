/*
 * Lets a signed-in candidate view and change the language used for their mail. On first load,
 * showLanguage reads the Candidate row keyed by the session's CandidateLogined value and selects
 * zh-CN or en-US in the drop-down. The update button writes the selection back to that row and
 * then calls showLanguage again so the list matches what was stored.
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
    public class CandidateMailLanguage : System.Web.UI.UserControl
    {
        protected Localize Localize53;
        protected DropDownList ddnMailLanguagelist;
        protected Button btnUpdate;
        protected Label lblmessage;

        /// <summary>
        /// These are per-request working values, refilled from Session, the drop-down or the
        /// database, because the control is rebuilt on every request.
        /// </summary>
        String candidatesid = string.Empty;
        String mailLanguage = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.showLanguage();
            }
            // Load runs before the button's click handler on a postback, so this clears any
            // earlier message and only text set by this click is shown.
            lblmessage.Text = "";
        }


        protected void btnUpdate_Click(object sender, EventArgs e)
        {

            using (SqlConnection connection = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString()))
            {
                candidatesid = Session["CandidateLogined"].ToString();
                mailLanguage = ddnMailLanguagelist.SelectedValue.ToString();
                // A selection of "0" writes nothing and shows the lblMessages.text resource
                // instead.
                if (mailLanguage == "0")
                {
                    lblmessage.Text = this.GetLocalResourceObject("lblMessages.text").ToString();
                }
                else {
                    string strsql = "";
                    strsql = "update Candidate set mailLanguage = @mailLanguage WHERE candidateSid = @candidateSid";

                    int rowId = SqlHelper.ExecuteNonQuery(connection, CommandType.Text, strsql,
                        new SqlParameter("@mailLanguage", mailLanguage),
                        new SqlParameter("@candidateSid", candidatesid));
                    // The stored value is re-read so the list reflects the database before the
                    // lblMessages2.text success text is set.
                    this.showLanguage();
                    lblmessage.Text = this.GetLocalResourceObject("lblMessages2.text").ToString();
                }
            }

        }
        public void showLanguage()
        {
            candidatesid = Session["CandidateLogined"].ToString();
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString()))
            {
                string strsql = "SELECT mailLanguage FROM Candidate  WHERE candidateSid = @candidateSid";
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.Text, strsql,
                    new SqlParameter("@candidateSid", candidatesid));
                // If no row matches, mailLanguage keeps its current value: empty on first load, or
                // the just-selected value after an update.
                if (ds.Tables[0].Rows.Count > 0) { 
                      mailLanguage = ds.Tables[0].Rows[0]["mailLanguage"].ToString();
                }
            }

            // Only an exact "zh-CN" selects Chinese; anything else, including an empty or DBNull
            // value (which ToString turns into ""), selects en-US.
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
