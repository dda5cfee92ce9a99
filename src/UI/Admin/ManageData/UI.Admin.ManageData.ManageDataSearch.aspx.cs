/*
 * Admin search page that shows panels according to the option query-string value and forwards a
 * keyword or job-position search to a result page. Page_Load picks the visible panels on every
 * request. Each button handler puts the typed text into Context.Items and calls Server.Transfer
 * with a mapped option value. Because Server.Transfer keeps the same request, the result page can
 * read the text from Context.Items rather than from the URL.
 */
namespace UI.Admin.ManageData
{
	using System;
	using UI.UserControls;
	using Brilabex.Admin.Biz.Entity;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;

	
	using BrilaBex.CommonClasses;



	/// <summary>
	/// Summary description for ManageDataSearch.
	/// </summary>
	public class ManageDataSearch : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.TextBox txtKeysearch;
		protected System.Web.UI.WebControls.Button btnKeysearch;
		protected System.Web.UI.WebControls.Panel pnlJobpos1;
		protected System.Web.UI.WebControls.TextBox txtJobposearch;
		protected System.Web.UI.WebControls.Button btnJobsearch;
		protected System.Web.UI.WebControls.Panel pnlJobpos2;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected com.brilabex.template.ContentRegion bod;
		protected System.Web.UI.WebControls.Label lblException;
		/// <summary>
		/// Set by a click handler just before the transfer; the page object does not keep it
		/// between requests.
		/// </summary>
		private string strQry;
		
		#region Load - Page_Load()
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on postbacks too, before the button click handlers fire.
			panelSelector();
		}
		#endregion
		
	

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnKeysearch.Click += new System.EventHandler(this.btnKeysearch_Click);
			this.btnJobsearch.Click += new System.EventHandler(this.btnJobsearch_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		


		private void btnKeysearch_Click(object sender, System.EventArgs e)
		{
			// Context.Items lasts only for this request, which is why Server.Transfer rather than
			// a redirect is used to hand the keyword on.
			Context.Items.Add("keyword",txtKeysearch.Text);
			// Mapping: responsibilty becomes Respose, achivement stays achivement, and any other
			// or missing option becomes personality; for example ?option=achivement transfers to
			// KeywordSearchResult.aspx?option=achivement.
			if (Request.QueryString["option"]=="responsibilty")
			{
				strQry = "Respose";
			}
			else if (Request.QueryString["option"]=="achivement")
			{
				strQry = "achivement";
			}
			else 
			{
				strQry = "personality";
			}

                    Server.Transfer("~/UI/admin/ManageData/KeywordSearchResult.aspx?option=" + strQry);
               	
		}

		private void btnJobsearch_Click(object sender, System.EventArgs e)
		{
			Context.Items.Add("position1",txtJobposearch.Text);

			
			// Only two outcomes here: responsibilty maps to Response, and every other option,
			// including none, maps to achivement.
			if (Request.QueryString["option"]=="responsibilty")
			{
				strQry = "Response";
			}
			else 
			{
				strQry = "achivement";
			}

            Server.Transfer("~/UI/admin/ManageData/JobPositionSearchResult.aspx?option=" + strQry);	
		}

		/// <summary>
		/// Only the chosen panel is switched on, and the others keep the visibility set in markup.
		/// In the fallback branch both job-position panels are hidden, so only the keyword search
		/// is offered there.
		/// </summary>
		private void panelSelector()
		{
			//selects the panel to show  depending on the request
			if (Request.QueryString["option"]=="achivement")
			{					
				Panel1.Visible = true;				
			}
			else if (Request.QueryString["option"]=="responsibilty")
			{
				Panel2.Visible = true;
			}
			else 
			{
				Panel3.Visible = true;
				pnlJobpos1.Visible = false;
				pnlJobpos2.Visible = false;
			}
		
		
		}
	}
}
