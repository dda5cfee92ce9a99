/*
 * First step of copying a closed job. On first load, the source position, company and creator ids
 * move from the query string into hidden fields. On postback, if the hidden submit-id field holds
 * "migrateFeaturesAndOpen", Copy puts those posted values and the JobSpecProperties checkbox
 * states into Context.Items. It then Server.Transfers to CopyJobSpecProperties.aspx, which reads
 * them in the same request.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace UI.Company.ClosedJob
{
	/// <summary>
	/// Summary description for MigrateJobSpecProperties.
	/// </summary>
	public class MigrateJobSpecProperties : System.Web.UI.Page
	{
		/// <summary>
		/// Copy runs only when the posted migrateFeaturesAndOpenSubmitId value equals this string;
		/// any other value makes the postback do nothing.
		/// </summary>
		private const String idMigrateFeaturesAndOpen = "migrateFeaturesAndOpen";

		protected global::UI.UserControls.JobSpecProperties jobSpecProperties;
		protected System.Web.UI.HtmlControls.HtmlInputButton migrateFeaturesAndOpen;
		protected System.Web.UI.HtmlControls.HtmlInputHidden jobPositionSid;
		protected System.Web.UI.HtmlControls.HtmlInputHidden companySid;
		protected System.Web.UI.HtmlControls.HtmlInputHidden createdBySid;
		protected System.Web.UI.HtmlControls.HtmlInputHidden migrateFeaturesAndOpenSubmitId;

		private void Page_Load(object sender, System.EventArgs e)
		{

			if (IsPostBack)
			{
				// Any isAdmin key in the query string, even an empty "?isAdmin=", yields "1"; only
				// an absent key yields "0".
				if (this.Request.QueryString["isAdmin"] == null)
				{
					this.ViewState["isAdmin"] = "0";
				}
				else
				{
					this.ViewState["isAdmin"] = "1";
				}

				String strID = migrateFeaturesAndOpenSubmitId.Value;
				if(strID!=null)
				switch (strID)
				{
					case idMigrateFeaturesAndOpen:
						Copy();
						break;
				}
			}
			else
			{
				// Filled only on first load; the hidden inputs carry the ids through the form post
				// to Copy.
				jobPositionSid.Value = this.Request.QueryString["positionSid"];
				companySid.Value = this.Request.QueryString["companySid"];
				createdBySid.Value = this.Request.QueryString["createdBySid"];
			}

		}

		private void Copy()
		{
			// Ids are taken from the posted form, so they arrive as strings; CopyJobSpecProperties
			// converts them, treating "" for company or creator as 0.
			this.Context.Items.Add("jobPositionSid",this.Request.Form["jobPositionSid"]);
			this.Context.Items.Add("organizationalAttributes",jobSpecProperties.IsCheckedOrganizationalAttributes);
			this.Context.Items.Add("reportingStructure",jobSpecProperties.IsCheckedReportingStructure);
			this.Context.Items.Add("jobResponsibilities",jobSpecProperties.IsCheckedJobResponsibilities);
			this.Context.Items.Add("personalCharacter",jobSpecProperties.IsCheckedPersonalCharacter);
			this.Context.Items.Add("winningAttributes",jobSpecProperties.IsCheckedWinningAttributes);
			this.Context.Items.Add("formatQualifications",jobSpecProperties.IsCheckedFormatQualifications);
			this.Context.Items.Add("progressionProspect",jobSpecProperties.IsCheckedProgressionProspect);
			this.Context.Items.Add("compensation",jobSpecProperties.IsCheckedCompensation);
			this.Context.Items.Add("buildAdCopy",jobSpecProperties.IsCheckedBuildAdCopy);
			this.Context.Items.Add("keyCriteria",jobSpecProperties.IsCheckedKeyCriteria);
			this.Context.Items.Add("jobGoals",jobSpecProperties.IsCheckedJobGoals);
			this.Context.Items.Add("candidates",jobSpecProperties.IsCheckedCandidates);
			this.Context.Items.Add("companySid",this.Request.Form["companySid"]);
			this.Context.Items.Add("createdBySid",this.Request.Form["createdBySid"]);
			// Set earlier in this same postback, before Copy runs.
			this.Context.Items.Add("isAdmin",ViewState["isAdmin"]);
			// Server.Transfer runs the target page within this request, which is why the
			// Context.Items entries above reach it; code after this line does not run.
			Server.Transfer("~/ui/company/closedjob/CopyJobSpecProperties.aspx");
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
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
