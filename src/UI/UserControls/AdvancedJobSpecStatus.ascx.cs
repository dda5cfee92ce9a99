/*
 * Renders the progress checklist for building a new job specification as raw HTML table rows. When
 * a POSITION_SID is in the company session, GenerateAdvancedNewJobSpecStatusTable loads that
 * position's JobSpecStatus from CompanyDBUtil. It writes one row per step, in a fixed order of
 * nine steps from Job Title to Build Ad Copy. Each row links to the step's page under the SiteURL
 * app setting and shows a check or uncheck image, and finished steps also get a bold, underlined
 * link. Without a position id it writes one message row, and since the load handler is empty,
 * nothing appears unless a caller invokes the method.
 */
namespace UI.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Gensx.Web.UI;
	using Brilabex.Admin.Biz.Entity;
	using BrilaBex.DBUtils;
	using BrilaBex.CommonClasses;
	using System.Configuration;
	/// <summary>
	///		Summary description for AdvancedJobSpecStatus.
	/// </summary>
	public class AdvancedJobSpecStatus : System.Web.UI.UserControl
	{
		# region Overridden Methods

		/// <summary>
		/// Does nothing; all of the control's output comes from
		/// GenerateAdvancedNewJobSpecStatusTable.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		protected override void OnInit(System.EventArgs e)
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

		#region Public Methods

		/// <summary>
		/// Writes straight to Response, so the rows land in the output at the moment of the call.
		/// Only tr elements are emitted, so the caller must supply the enclosing table element.
		/// </summary>
		public void GenerateAdvancedNewJobSpecStatusTable()
		{
			string nextPage = string.Empty;
			// The session item is read twice, once for this presence check and once for the
			// conversion below.
			if (BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session)!=null)
			{
				bool jobTitleStatus, reportingStructureStatus,jobGoalsStatus,jobResponsibilitiesStatus,
					characterAttributesStatus,winningAttributesStatus,formalQualificationsStatus,compensationStatus,buildAdCopyStatus;

				// Convert.ToInt32 accepts a boxed number or a numeric string here; anything else
				// throws, and nothing in this method catches it.
				int positionSid = Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session));
			
				// GetJobSpecStatus is called once per call of this method; its nine flags are
				// copied into locals so each row below tests a plain bool.
				JobSpecStatus jobStatus = CompanyDBUtil.GetJobSpecStatus(positionSid);
				jobTitleStatus = jobStatus.JobTitleStatus;
				reportingStructureStatus = jobStatus.ReportingStructureStatus;
				jobGoalsStatus = jobStatus.JobGoalsStatus;
				jobResponsibilitiesStatus = jobStatus.JobResponsibilitiesStatus;
				characterAttributesStatus= jobStatus.CharacterAttributesStatus;
				winningAttributesStatus = jobStatus.WinningAttributesStatus;
				formalQualificationsStatus = jobStatus.FormalQualificationsStatus;
				compensationStatus = jobStatus.CompensationStatus;
				buildAdCopyStatus = jobStatus.BuildAdCopyStatus;

				//Job Title
				nextPage = ConfigurationManager.AppSettings["SiteURL"]+""+this.ResolveUrl("~/UI/Company/NewJob/CompanyPositionTitle.aspx");
				// Each step repeats one pattern: a true flag wraps the link in b and u tags and
				// picks check.gif, and a false flag writes a plain link with uncheck.gif. The link
				// is SiteURL followed by the path from ResolveUrl; with the application at the
				// site root, this row points to SiteURL plus
				// /UI/Company/NewJob/CompanyPositionTitle.aspx.
				if(jobTitleStatus)
				{
				
					  // The anchor opens inside the b and u tags and is closed before them at the
					  // end of the cell.
					  Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\"><b><u><a href=\"");
					  Response.Write(nextPage);
					  Response.Write("\">");
					  Response.Write("Job Title");
					  Response.Write("</a></u></b></td>");

					  // Image paths are absolute from the host root under /en/UI/images, not
					  // resolved against the application path the way the links are.
					  Response.Write("<td align=\"center\"><img src=\"/en/UI/images/");
					  Response.Write("check.gif");
					  Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td></tr>");

				}
				else
				{
					  // The plain branch writes the same cell without b and u, so only the
					  // formatting and the image name differ between the branches.
					  Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\"><a href=\"");
					  Response.Write(nextPage);
					  Response.Write("\">");
					  Response.Write("Job Title");
					  Response.Write("</a></td>");

					  Response.Write("<td align=\"center\"><img src=\"/en/UI/images/");
					  Response.Write("uncheck.gif");
					  // Both states use a fixed 25 by 18 image, so the row layout stays the same
					  // when a step changes state.
					  Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td></tr>");
				}

				//Reporting Structure
				nextPage = ConfigurationManager.AppSettings["SiteURL"]+""+this.ResolveUrl("~/UI/Company/NewJob/ReportingStructure.aspx");
				// nextPage was reassigned just above, so this row, like each later one, uses only
				// its own page URL.
				if(reportingStructureStatus)
				{
				
	
					  Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\"><b><u><a href=\"");
					  Response.Write(nextPage);
					  Response.Write("\">");
					  Response.Write("Reporting Structure");
					  Response.Write("</a></u></b></td>");

					  Response.Write("<td align=\"center\"><img src=\"/en/UI/images/");
					  Response.Write("check.gif");
					  Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td></tr>");

				}
				else
				{
					 
				
					  Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\"><a href=\"");
					  Response.Write(nextPage);
					  Response.Write("\">");
					  Response.Write("Reporting Structure");
					  Response.Write("</a></td>");

					  Response.Write("<td align=\"center\"><img src=\"/en/UI/images/");
					  Response.Write("uncheck.gif");
					  Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td></tr>");
				}

				//Job Objectives
				nextPage = ConfigurationManager.AppSettings["SiteURL"]+""+this.ResolveUrl("~/UI/Company/NewJob/JobObjectives.aspx");;
				// The flag jobGoalsStatus drives the row captioned Job Goals, which links to
				// JobObjectives.aspx.
				if(jobGoalsStatus)
				{
				
					 
					  Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\"><b><u><a href=\"");
					  Response.Write(nextPage);
					  Response.Write("\">");
					  Response.Write("Job Goals");
					  Response.Write("</a></u></b></td>");

					  Response.Write("<td align=\"center\"><img src=\"/en/UI/images/");
					  Response.Write("check.gif");
					  Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td></tr>");

				}
				else
				{
					

					  Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\"><a href=\"");
					  Response.Write(nextPage);
					  Response.Write("\">");
					  Response.Write("Job Goals");
					  Response.Write("</a></td>");

					  Response.Write("<td align=\"center\"><img src=\"/en/UI/images/");
					  Response.Write("uncheck.gif");
					  Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td></tr>");
				}

				//Job Responsibilities
				nextPage = ConfigurationManager.AppSettings["SiteURL"]+""+this.ResolveUrl("~/UI/Company/NewJob/JobResponsibilities.aspx");;
				// Job Responsibilities links to JobResponsibilities.aspx and follows the same
				// two-branch pattern.
				if(jobResponsibilitiesStatus)
				{
				
					 
					
					  Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\"><b><u><a href=\"");
					  Response.Write(nextPage);
					  Response.Write("\">");
					  Response.Write("Job Responsibilities");
					  Response.Write("</a></u></b></td>");

					  Response.Write("<td align=\"center\"><img src=\"/en/UI/images/");
					  Response.Write("check.gif");
					  Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td></tr>");


				}
				else
				{

					  Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\"><a href=\"");
					  Response.Write(nextPage);
					  Response.Write("\">");
					  Response.Write("Job Responsibilities");
					  Response.Write("</a></td>");

					  Response.Write("<td align=\"center\"><img src=\"/en/UI/images/");
					  Response.Write("uncheck.gif");
					  Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td></tr>");
				}

				//Character Attributes
				nextPage = ConfigurationManager.AppSettings["SiteURL"]+""+this.ResolveUrl("~/UI/Company/NewJob/PersonalCharacters.aspx");
				// Character Attributes links to PersonalCharacters.aspx, a page name that differs
				// from the caption.
				if(characterAttributesStatus)
				{

				
					
					  Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\"><b><u><a href=\"");
					  Response.Write(nextPage);
					  Response.Write("\">");
					  Response.Write("Character Attributes");
					  Response.Write("</a></u></b></td>");

					  Response.Write("<td align=\"center\"><img src=\"/en/UI/images/");
					  Response.Write("check.gif");
					  Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td></tr>");
				}
				else
				{
					
					  Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\"><a href=\"");
					  Response.Write(nextPage);
					  Response.Write("\">");
					  Response.Write("Character Attributes");
					  Response.Write("</a></td>");

					  Response.Write("<td align=\"center\"><img src=\"/en/UI/images/");
					  Response.Write("uncheck.gif");
					  Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td></tr>");
				}

				//Winning Attributes
				nextPage = ConfigurationManager.AppSettings["SiteURL"]+""+this.ResolveUrl("~/UI/Company/NewJob/WinningAttributes.aspx");
				// The caption written for this row is the literal in the two text Write calls,
				// used unchanged in both branches.
				if(winningAttributesStatus)
				{
				
					 
				
					  Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\"><b><u><a href=\"");
					  Response.Write(nextPage);
					  Response.Write("\">");
					  Response.Write("Winnning Attributes");
					  Response.Write("</a></u></b></td>");

					  Response.Write("<td align=\"center\"><img src=\"/en/UI/images/");
					  Response.Write("check.gif");
					  Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td></tr>");

				}
				else
				{
					 
				
					  Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\"><a href=\"");
					  Response.Write(nextPage);
					  Response.Write("\">");
					  Response.Write("Winnning Attributes");
					  Response.Write("</a></td>");

					  Response.Write("<td align=\"center\"><img src=\"/en/UI/images/");
					  Response.Write("uncheck.gif");
					  Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td></tr>");
				}

				//Formal Qualifications
				nextPage = ConfigurationManager.AppSettings["SiteURL"]+""+this.ResolveUrl("~/UI/Company/NewJob/CompanyQualifications.aspx");
				// Formal Qualifications links to CompanyQualifications.aspx.
				if(formalQualificationsStatus)
				{
				

					  Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\"><b><u><a href=\"");
					  Response.Write(nextPage);
					  Response.Write("\">");
					  Response.Write("Formal Qualifications");
					  Response.Write("</a></u></b></td>");

					  Response.Write("<td align=\"center\"><img src=\"/en/UI/images/");
					  Response.Write("check.gif");
					  Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td></tr>");


				}
				else
				{
				
					  Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\"><a href=\"");
					  Response.Write(nextPage);
					  Response.Write("\">");
					  Response.Write("Formal Qualifications");
					  Response.Write("</a></td>");

					  Response.Write("<td align=\"center\"><img src=\"/en/UI/images/");
					  Response.Write("uncheck.gif");
					  Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td></tr>");

				}

				//Compensation
				nextPage = ConfigurationManager.AppSettings["SiteURL"]+""+this.ResolveUrl("~/UI/Company/Newjob/Compensation.aspx");
				// Compensation takes its URL from the path literal just above, resolved the same
				// way as the other steps.
				if(compensationStatus)
				{
				

					  Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\"><b><u><a href=\"");
					  Response.Write(nextPage);
					  Response.Write("\">");
					  Response.Write("Compensation");
					  Response.Write("</a></u></b></td>");

					  Response.Write("<td align=\"center\"><img src=\"/en/UI/images/");
					  Response.Write("check.gif");
					  Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td></tr>");
				}
				else
				{
					  Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\"><a href=\"");
					  Response.Write(nextPage);
					  Response.Write("\">");
					  Response.Write("Compensation");
					  Response.Write("</a></td>");

					  Response.Write("<td align=\"center\"><img src=\"/en/UI/images/");
					  Response.Write("uncheck.gif");
					  Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td></tr>");
				}

				//Job Ad Copy
				nextPage = ConfigurationManager.AppSettings["SiteURL"]+""+this.ResolveUrl("~/UI/Company/NewJob/JobSpecification.aspx");
				 
				// Last row: Build Ad Copy links to JobSpecification.aspx, and its flag comes from
				// BuildAdCopyStatus.
				if(buildAdCopyStatus)
				{
				
					  Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\"><b><u><a href=\"");
					  Response.Write(nextPage);
					  Response.Write("\">");
					  Response.Write("Build Ad Copy");
					  Response.Write("</a></u></b></td>");

					  Response.Write("<td align=\"center\"><img src=\"/en/UI/images/");
					  Response.Write("check.gif");
					  Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td></tr>");
				}
				else
				{
					  Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\"><a href=\"");
					  Response.Write(nextPage);
					  Response.Write("\">");
					  Response.Write("Build Ad Copy");
					  Response.Write("</a></td>");

					  Response.Write("<td align=\"center\"><img src=\"/en/UI/images/");
					  Response.Write("uncheck.gif");
					  Response.Write("\" width=\"25\" height=\"18\" alt=\"\" border=\"0\"></td></tr>");
				}


			}
			else
			{
					// Written only when no POSITION_SID is in session, as a single-cell row in
					// place of all nine step rows; no status is loaded in that case.
					Response.Write("<tr><td bgcolor=\"#eeeeee\" class=\"body_text\">");
					Response.Write("No new created Job.");
					Response.Write("</td></tr>");
			}
		}

		#endregion

		#region Private Methods
		#endregion

	}
}
