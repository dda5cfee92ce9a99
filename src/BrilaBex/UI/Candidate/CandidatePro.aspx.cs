/*
 * Renders one professional-experience entry of a candidate as rows of an HTML table. The host sets
 * objCandidateProExp (and optionally BackGroundColorStyle) before Load; Page_Load, wired in
 * InitializeComponent, then builds each non-empty field into a row through AddDispInfo, mostly in
 * phdPeporting and with the reason for leaving in phdReason. Row titles come from local resources,
 * and user values are HTML-encoded before they are placed in the markup. The responsibilities,
 * achievements and winning-attributes lists are bound to three repeaters. Other key relationships
 * are read from CandidateDBUtil by the entry's Sid.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.BusinessRules;
using BrilaBex.CommonClasses;
using Gensx.Web.UI;
namespace BrilaBex.UI.Candidate
{
	///	<summary>
	///Professional Information Page Goes Here
	///		Include Masters, Professional Experience,
	///		Functions and Domain Of Expertise
	///	</summary>
	public class ProExperienceSummary : System.Web.UI.UserControl
	{
		
		#region GUI Controls

		protected System.Web.UI.HtmlControls.HtmlTableCell proExperience;
		protected System.Web.UI.HtmlControls.HtmlTableCell totalNumbers;
		protected System.Web.UI.HtmlControls.HtmlTableCell reasonForLeaving;
		protected System.Web.UI.HtmlControls.HtmlTable proExpTable;
		protected System.Web.UI.WebControls.Repeater rptProExpResponsibilites;
		protected System.Web.UI.WebControls.Repeater rptProExpAchievements;
		protected System.Web.UI.HtmlControls.HtmlTableCell otherKeyRelationships;
		protected System.Web.UI.WebControls.Repeater rptProExpWinningAttributes;
		protected System.Web.UI.WebControls.PlaceHolder phdPeporting;
		protected System.Web.UI.WebControls.PlaceHolder phdReason;

		protected System.Web.UI.WebControls.Panel pnlResp;
		protected System.Web.UI.WebControls.Panel pnlAchi;
		protected System.Web.UI.WebControls.Panel pnlWinn;
		#endregion

		#region Class Members
		/// <summary>
		/// The entry to render. If it is still null when Load fires, Page_Load does nothing and the
		/// control shows only its static markup.
		/// </summary>
		public CandidateProExperience objCandidateProExp = null;
		/// <summary>
		/// Only the value 1 changes anything: it gives proExpTable the background #EEEEEE. Any
		/// other value keeps the table's own colour.
		/// </summary>
		public int BackGroundColorStyle = 0;
		/// <summary>
		/// headerTD and infoTD open the two cells of each row built by AddDispInfo. The header
		/// cell's &lt;B&gt; is closed by the "&lt;/b&gt;&lt;/td&gt;" that AddDispInfo appends.
		/// </summary>
		private string headerTD = "<TD vAlign='top' align='right' nowrap><B class='body_text'>";
		private string infoTD = "<TD class='body_text' vAlign='top' width='100%'>";


		#endregion
		#region Event Handlers
		///	<summary>
		///		Page_Load 
		///			Get the session objects and apply it to our
		///			screen entity objects
		///	</summary>
		///	<param name='Page_Load'>
		///		Nothing
		///	</param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(objCandidateProExp != null)
			{
				if(BackGroundColorStyle == 1)
				{
					proExpTable.BgColor="#EEEEEE";
				}

				ArrayList listRes = null;
				ArrayList listWinnAtt = null;
				ArrayList listResAchi = null;
				string dispDate;
				// dispDate is a scratch string reused for several rows. Here it starts as
				// "fromMonth-fromYear" plus the resource "to" text, with leading spaces trimmed
				// from the month; for example fromMonth "  5" and fromYear "12" give "5-12 "
				// followed by that text.
				dispDate = HttpUtility.HtmlEncode(objCandidateProExp.fromMonth.TrimStart()) + "-" +  HttpUtility.HtmlEncode(objCandidateProExp.fromYear)+" "+GetLocalResourceObject("to.text").ToString();					
				try
				{
					// When toYear parses to 1, the resource "present" text is appended in place of
					// an end month-year, with no space before it. int.Parse throws on a null or
					// non-numeric toYear.
					if(int.Parse(objCandidateProExp.toYear)==1)
						dispDate = dispDate + GetLocalResourceObject("present.text").ToString();
					else
						dispDate = dispDate + " " + HttpUtility.HtmlEncode(objCandidateProExp.toMonth) +"-"+ HttpUtility.HtmlEncode(objCandidateProExp.toYear);				
				}
				catch(System.Exception)
				{
					// The fallback matches the else branch, so a toYear such as an empty string
					// still shows as "toMonth-toYear".
					dispDate = dispDate + " " + HttpUtility.HtmlEncode(objCandidateProExp.toMonth) +"-"+ HttpUtility.HtmlEncode(objCandidateProExp.toYear);
				}				
				// dispDate is passed without further encoding because each of its parts was
				// encoded as it was added.
				AddDispInfo(phdPeporting, GetLocalResourceObject("periodOfExper.Text").ToString(), dispDate.ToString());
				//Added for Case 40370
				if(objCandidateProExp.parentCompanyName.Length > 0)
				{
					AddDispInfo(phdPeporting, GetLocalResourceObject("holdingParent.Text").ToString(), HttpUtility.HtmlEncode(objCandidateProExp.parentCompanyName.ToString()));
					// dispDate now holds the raw parent location, which is encoded when it is
					// passed on. The location row is added only when at least one location part is
					// non-empty.
					dispDate = BuildParentCompanyLocation(objCandidateProExp);
					if(dispDate.Length > 0)
					{
						AddDispInfo(phdPeporting, GetLocalResourceObject("location.Text").ToString(), HttpUtility.HtmlEncode(dispDate.ToString()));
					}
				}
				if(objCandidateProExp.hiringDeptName.Length > 0)
				{
					AddDispInfo(phdPeporting, GetLocalResourceObject("hiringCompany.Text").ToString(), HttpUtility.HtmlEncode(objCandidateProExp.hiringDeptName.ToString()));
					// The hiring location uses a different comma rule from the parent location:
					// city "A" alone gives "A,", while the parent form gives "A". A province "B"
					// alone gives "B," here and ",B" in the parent form.
					dispDate = BuildHiringLocation(objCandidateProExp);
					if(dispDate.Length > 0)
					{
						AddDispInfo(phdPeporting, GetLocalResourceObject("location.Text").ToString(), HttpUtility.HtmlEncode(dispDate.ToString()));
					}					                   
				}
				//End Addition
				if(objCandidateProExp.positionName.Length > 0)
				{
					// The title is encoded first and then wrapped in <b>, so the bold markup
					// survives.
					AddDispInfo(phdPeporting, GetLocalResourceObject("title.Text").ToString(), "<b>" + HttpUtility.HtmlEncode(objCandidateProExp.positionName.ToString())+"</b>");
				}

				if(objCandidateProExp.directSupervisor.Length > 0)
				{
					AddDispInfo(phdPeporting, GetLocalResourceObject("directReport.Text").ToString(), HttpUtility.HtmlEncode(objCandidateProExp.directSupervisor.ToString()));
				}
				if(objCandidateProExp.otherdirectSupervisor.Length > 0)
				{
					AddDispInfo(phdPeporting,GetLocalResourceObject("otherDirect.Text").ToString(), HttpUtility.HtmlEncode(objCandidateProExp.otherdirectSupervisor.ToString()));
				}
			
				// dispDate is reset to collect up to ten first-line reports. Each report is
				// encoded and followed by <BR>, except the tenth, which gets no <BR>.
				dispDate = "";
				if(string.Empty != objCandidateProExp.firstLineReports)
				{
					dispDate = dispDate + HttpUtility.HtmlEncode(objCandidateProExp.firstLineReports) + "<BR>";
				}
			
				if(string.Empty != objCandidateProExp.firstLineReport2)
				{
					dispDate = dispDate + HttpUtility.HtmlEncode(objCandidateProExp.firstLineReport2) + "<BR>";
				}
                
				if(string.Empty != objCandidateProExp.firstLineReport3)
				{
					dispDate = dispDate + HttpUtility.HtmlEncode(objCandidateProExp.firstLineReport3) + "<BR>";
				}
				
				if(string.Empty != objCandidateProExp.firstLineReport4)
				{
					dispDate = dispDate + HttpUtility.HtmlEncode(objCandidateProExp.firstLineReport4) + "<BR>";
				}
			
				if(string.Empty != objCandidateProExp.firstLineReport5)
				{
					dispDate = dispDate + HttpUtility.HtmlEncode(objCandidateProExp.firstLineReport5) + "<BR>";
				}
				
				if(string.Empty != objCandidateProExp.firstLineReport6)
				{
					dispDate = dispDate + HttpUtility.HtmlEncode(objCandidateProExp.firstLineReport6) + "<BR>";
				}
				
				if(string.Empty != objCandidateProExp.firstLineReport7)
				{
					dispDate = dispDate + HttpUtility.HtmlEncode(objCandidateProExp.firstLineReport7) + "<BR>";
				}
				
				if(string.Empty != objCandidateProExp.firstLineReport8)
				{
					dispDate = dispDate + HttpUtility.HtmlEncode(objCandidateProExp.firstLineReport8) + "<BR>";
				}
				
				if(string.Empty != objCandidateProExp.firstLineReport9)
				{
					dispDate = dispDate + HttpUtility.HtmlEncode(objCandidateProExp.firstLineReport9) + "<BR>";
				}
				
				if(string.Empty != objCandidateProExp.firstLineReport10)
				{
					dispDate = dispDate + HttpUtility.HtmlEncode(objCandidateProExp.firstLineReport10);
				}
				
				// The first-line row is added only if at least one report added text.
				if(dispDate.Length > 0)
				{
					AddDispInfo(phdPeporting, GetLocalResourceObject("firstLine.Text").ToString(), dispDate.ToString());
				}
				

				if(string.Empty != objCandidateProExp.totalNumberOfReports)
				{
					// The two resource texts are joined with <br>, so this row's header spans two
					// lines.
					AddDispInfo(phdPeporting, GetLocalResourceObject("numberOfTotal.Text").ToString()+"<br>" +GetLocalResourceObject("includingFirst.Text").ToString() , HttpUtility.HtmlEncode(objCandidateProExp.totalNumberOfReports.ToString()));
				}

				// The cast exposes Sid. The relationships row goes into phdPeporting, so it
				// follows the total-reports row.
				BuildGUIOfOtherKeyRelationships(((BaseBusinessObject)objCandidateProExp).Sid);		

				if(null != objCandidateProExp.reasonForLeaving)
				if(objCandidateProExp.reasonForLeaving.Length > 0)
				{
					// This row goes into a separate placeholder, phdReason, and its title is a
					// literal rather than resource text.
					AddDispInfo(phdReason, "Reason of moving job:", HttpUtility.HtmlEncode(objCandidateProExp.reasonForLeaving.ToString()));
				}

				// this is where the whole custom user control is filled
				// in
				listRes = objCandidateProExp.responsibilities;
				listResAchi = objCandidateProExp.achievements;
				listWinnAtt = objCandidateProExp.winningAttributes;

				// Each list is handled the same way: with entries, it is bound to its repeater;
				// when null or empty, the whole panel is hidden.
				if(null != listRes && listRes.Count > 0)
				{
					rptProExpResponsibilites.DataSource = listRes;
					rptProExpResponsibilites.DataBind();
				}
				else
				{
					pnlResp.Visible=false;
				}

				if(null != listResAchi && listResAchi.Count > 0)
				{
					rptProExpAchievements.DataSource = listResAchi;
					rptProExpAchievements.DataBind();
				}
				else
				{
					pnlAchi.Visible=false;
				}

				if(null != listWinnAtt && listWinnAtt.Count > 0)
				{
					rptProExpWinningAttributes.DataSource =  listWinnAtt ;
					rptProExpWinningAttributes.DataBind();
				}
				else
				{
					pnlWinn.Visible=false;
				}
			}
		}

		private string BuildHiringLocation(Brilabex.Admin.Biz.Entity.CandidateProExperience objCandidateProExp)
		{
			System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
			if(null != objCandidateProExp)
			{
				// Each part is appended only when it is non-null and non-empty. City and province
				// each carry their own trailing comma; the country has none.
				if(null != objCandidateProExp.hiringDeptCity && objCandidateProExp.hiringDeptCity.Length > 0)
					objStringBuilder.Append(objCandidateProExp.hiringDeptCity + ",");
				if(null != objCandidateProExp.hiringDeptProvince && objCandidateProExp.hiringDeptProvince.Length > 0)
					objStringBuilder.Append(objCandidateProExp.hiringDeptProvince + ",");
				if(null != objCandidateProExp.hiringDeptCounrty && objCandidateProExp.hiringDeptCounrty.Length > 0)
					objStringBuilder.Append(objCandidateProExp.hiringDeptCounrty);
			}
			return objStringBuilder.ToString();
		}
		private string BuildParentCompanyLocation(Brilabex.Admin.Biz.Entity.CandidateProExperience objCandidateProExp)
		{
			System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
			if(null != objCandidateProExp)
			{
				// Here the comma precedes the province and the country, so the city never gets a
				// comma after it.
				if(null != objCandidateProExp.parentCompanyCity && objCandidateProExp.parentCompanyCity.Length > 0)
					objStringBuilder.Append(objCandidateProExp.parentCompanyCity);
				if(null != objCandidateProExp.parentCompanyProvince && objCandidateProExp.parentCompanyProvince.Length > 0)
					objStringBuilder.Append("," + objCandidateProExp.parentCompanyProvince);
				if(null != objCandidateProExp.parentCompanyCountry && objCandidateProExp.parentCompanyCountry.Length > 0)
					objStringBuilder.Append("," + objCandidateProExp.parentCompanyCountry);
			}
			return objStringBuilder.ToString();
		}
		#endregion
		#region Helper Functions
		// single row building is the best to present
		private void BuildGUIOfOtherKeyRelationships(int candidateProExpSid)		
		{
			// The database is queried on every load, and each relationship adds one encoded line
			// ending in <BR>.
			ArrayList keyRelations = BrilaBex.DBUtils.CandidateDBUtil.RetrieveOtherKeyRelationships(candidateProExpSid);
			string dispData="";
			foreach(OtherKeyRelationships objOtherKeyRelationships in keyRelations)
			{
				dispData = dispData + HttpUtility.HtmlEncode(objOtherKeyRelationships.KeyRelationships) + "<BR>";
			}
			// The row is added only when at least one relationship produced text.
			if(dispData.Length > 0)
			{
				AddDispInfo(phdPeporting, GetLocalResourceObject("otherKeyRelation.Text").ToString(), dispData.ToString());
			}
		}

		/// <summary>
		/// Adds one table row as four label controls: the opening tr, the header cell holding the
		/// title, the info cell, and the closing tr. Title and info are inserted as given, so
		/// callers must encode user values first. A null argument or an empty info adds nothing,
		/// which lets callers pass empty strings freely.
		/// </summary>
		private void AddDispInfo(System.Web.UI.WebControls.PlaceHolder phd,string title,string info)
		{
			if(phd!=null && title!=null && info!=null)
			{
				if(info.Length>0)
				{
					phd.Controls.Add(
					BrilaBex.BusinessRules.Services.BuildLabelControl("<tr align='left'>"));
					phd.Controls.Add(
					BrilaBex.BusinessRules.Services.BuildLabelControl(headerTD + title + "</b></td>"));
					phd.Controls.Add(
					BrilaBex.BusinessRules.Services.BuildLabelControl(infoTD + info + "</td>"));
					phd.Controls.Add(
					BrilaBex.BusinessRules.Services.BuildLabelControl("</tr>"));
				}
			}
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent attaches Page_Load to the Load event here, so Page_Load runs only
		/// after the host has had a chance to set the public fields.
		/// </summary>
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
