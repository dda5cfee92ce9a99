/*
 * Fills a list box with companies in the current language and sets up the submit button to call a
 * client-side RetrieveValue function. The name passed to RetrieveValue comes from the "fill"
 * query-string value. All of this setup, along with the stylesheet link placed in a literal, runs
 * only on the first request and not on postbacks.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.DBUtils;


namespace BrilaBex.UI.Candidate
{
	/// <summary>
	/// Summary description for CompanySummary.
	/// </summary>
	public class CompanySummary : System.Web.UI.Page
	{
		#region Web controls
		protected System.Web.UI.WebControls.ListBox lstCompanySummary;
		protected System.Web.UI.WebControls.RadioButton rdoNewCompany;
		protected System.Web.UI.WebControls.TextBox txtCompanyName;
		protected System.Web.UI.WebControls.Literal ltllink;
		protected System.Web.UI.WebControls.RadioButton rdoCompanyList;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnsubmit;
		#endregion
		
		#region Page Load,OnInnit

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The Lingo global resource picks the language in which company names are retrieved.
			string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			
			if(!IsPostBack)
			{
				string strControl = Request.QueryString["fill"];
				// The query value is JavaScript-string-encoded before it goes inside the
				// single-quoted argument, so a quote or backslash in it cannot end the literal
				// early. A missing "fill" value gives an empty argument.
				string strStyle  = "Javascript:RetrieveValue('" + HttpUtility.JavaScriptStringEncode(strControl) + "')";
				btnsubmit.Attributes.Add("onclick",strStyle);
				
				ArrayList companyArr = null;
				companyArr = new ArrayList();

				companyArr = CompanyDBUtil.RetrieveCompany(lingo);
				lstCompanySummary.DataSource = companyArr;
				// Each item shows the element's "name" property and posts back its "Sid", so the
				// objects returned by RetrieveCompany must expose both or DataBind throws.
				lstCompanySummary.DataTextField = "name";
				lstCompanySummary.DataValueField = "Sid";
				lstCompanySummary.DataBind();
				string appPath = this.ResolveUrl("/en/UI/Images/main.css");
				ltllink.Text = BrilaBex.CommonClasses.GeneralUtil.ReturnStyleSheetPath(appPath);

				
			}
		}

		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		#endregion

		
		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
	}
}
