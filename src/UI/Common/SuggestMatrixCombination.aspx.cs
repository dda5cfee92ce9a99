/*
 * Popup search for suggested job matrix entries. A valid search takes the trimmed job function and
 * industry text and the lowercased current language, and asks GeneralDBUtil for matching entries.
 * Matches are shown in a paged DataGrid; when none match, the not-found panel is shown instead.
 * Paging re-runs the same query and lets the grid show the chosen page.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Resources;
using Microsoft.ApplicationBlocks.Data;

using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using Brilabex.Admin.Biz.Entity;

namespace UI.Common
{
	/// <summary>
	/// Summary description for SuggestMatrixCombination.
	/// </summary>
	public class SuggestMatrixCombination : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.DataGrid existingRelationship;
		protected System.Web.UI.WebControls.Panel ExistingRelationshipPanel;
		protected System.Web.UI.WebControls.Panel NonExistingPanel;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label lblJobTitle;
		protected System.Web.UI.WebControls.TextBox txtJobFunction;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox txtIndustry;

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{				InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			this.existingRelationship.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.existingRelationship_PageIndexChanged);
			this.existingRelationship.SelectedIndexChanged += new System.EventHandler(this.existingRelationship_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// On every load, a hidden field named by postEventSourceID is registered with the value
		/// "btnSearch".
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//register the hidden field
			this.Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnSearch");
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			if(Page.IsValid)
			{
				// A new search restarts at the first page, so an index left from earlier results
				// is not kept for a shorter list.
				this.existingRelationship.CurrentPageIndex = 0;
				doSearch();
			}
		}

		private void doSearch()
		{
			string jobFunction = this.txtJobFunction.Text.Trim();
			string industry = this.txtIndustry.Text.Trim();
			// For example, a Lingo resource of "en-US" is passed as "en-us".
			string lingo = this.GetGlobalResourceObject("Resources","Lingo").ToString().ToLower();
			ArrayList result = GeneralDBUtil.GetSuggestedJobMatrixList(jobFunction,industry,lingo);

			if(result.Count > 0)
			{
				// The whole result list is bound each time, and the grid's CurrentPageIndex
				// selects which slice is shown.
				this.existingRelationship.DataSource = result;
				this.existingRelationship.DataBind();
				this.ExistingRelationshipPanel.Visible = true;
				this.NonExistingPanel.Visible = false;
			}
			else
			{
				ExistingRelationshipPanel.Visible = false;
				NonExistingPanel.Visible = true;
			}
		}

		private void existingRelationship_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// No result set is kept between requests, so the query runs again with the text boxes'
			// current values, without the validation that btnSearch_Click applies.
			this.existingRelationship.CurrentPageIndex = e.NewPageIndex;
			doSearch();
		}

		private void existingRelationship_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
	}
}
