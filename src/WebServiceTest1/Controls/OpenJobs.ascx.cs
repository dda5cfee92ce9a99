/*
 * Shows a company's open jobs in a grid. On the first request, Page_Load asks the web service for
 * an XML listing for companySid, ParseOpenJobs turns each OpenJob element into a
 * CompanyOpenPosition, and BindingData binds the list and stores it in session under "OPEN_JOB".
 * Page changes rebind from that session copy through BindingFromSession, with a page size from
 * appSettings, so the service is called only on the first load. Row commands redirect to a job
 * summary or registration page on the current host.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Xml;
using BrilaBex.CommonClasses;

namespace WebServiceTest1.Controls
{
	public class OpenJobs : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		private const string ROOT_TAG = "CompanyOpenJob";
		private const string OPENJOB_TAG = "//OpenJob";
		private const string POSITION_ID_TAG = "PositionID";
		private const string CREATTION_DATE_TAG = "CreationDate";
		private const string POSITION_DESCRIPTION_TAG = "PositionDescription";
		private const string POSITION_PROVINCE_TAG = "ProvinceName";
		private const string POSITION_COUNTRY_TAG = "CountryName";
		protected System.Web.UI.WebControls.Label lblCompany;
		protected System.Web.UI.WebControls.Label noOpenMsg;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		ArrayList arrOpenJob = new ArrayList();
		/// <summary>
		/// Set by ParseOpenJobs from the root element's CompanyName attribute.
		/// </summary>
		private string companyName = "";
		private com.brilabex.www1.GetCompanyOpenJobService webService = new com.brilabex.www1.GetCompanyOpenJobService();
		/// <summary>
		/// Sent to the service as the company key; an empty value skips the service call entirely.
		/// </summary>
		public String companySid = "4";
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				if (companySid.Length > 0)
				{
					string xml = webService.GetCompanyOpenJobs(companySid);
					// The no-jobs message is shown only when the reply is empty text; a non-empty
					// reply with no OpenJob elements leaves the grid unbound without touching the
					// message.
					if (xml.Length > 0)
					{
						ArrayList arrJob = ParseOpenJobs(xml);
						if (null != arrJob && arrJob.Count > 0)
						{
							BindingData(this.DataGrid1, arrJob);
						}
					}
					else
						noOpenMsg.Visible = true;
				}
			}
		}

		protected void DataGrid1_Page(object sender, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new index is set before rebinding so the grid renders that page from the session
			// list.
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindingFromSession(DataGrid1);
		}


		private void DataGrid1_ItemCommand(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			string posSid = (string)e.CommandArgument;
			// The host and port of the current request are reused, so links stay on the same site but
			// always use http.
			string webPath = "http://" + Request.Url.Authority ;
			if (null != posSid && posSid.Length > 0)
			{
				// CommandSource is cast to LinkButton, so a command raised by any other control
				// type throws here.
				string Command = ((System.Web.UI.WebControls.LinkButton)e.CommandSource).CommandName;
				switch(Command)
				{
					case "View":
						string Url = webPath + "/en/UI/Company/Buffer/JobSummary.aspx?positionsid=" + posSid;
						Response.Redirect(Url);
						break;
					case "ApplyNow":
						Response.Redirect(webPath + "/en/UI/candidate/CandidateRegistration.aspx?positionSid=" + posSid);
						break;
					default:
						break; 
				}
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The handlers are attached before base.OnInit runs, so they are in place before the
			// Load event fires.
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#region Xml parser

		/// <summary>
		/// Returns the inner text of the first child matching TagName, or "" when the node, tag or
		/// child is missing; for
		/// &lt;OpenJob&gt;&lt;PositionID&gt;12&lt;/PositionID&gt;&lt;/OpenJob&gt; and "PositionID"
		/// it returns "12".
		/// </summary>
		private string ParseValue(XmlNode node, string  TagName)
		{
			string value = "";
			if (null != node && null != TagName && TagName.Length > 0)
			{
				XmlNode SonNode = node.SelectSingleNode(TagName);
				if (!(null == SonNode))
				{
					value = SonNode.InnerText;
				}
			}
			return value;
		}

		/// <summary>
		/// Returns the CompanyName attribute's value, or "" when the node has no such attribute.
		/// </summary>
		private string ParseCompanyName(XmlNode node)
		{
			string value = "";
			if (null != node && null != node.Attributes && null != node.Attributes.GetNamedItem("CompanyName"))
			{
				value = node.Attributes.GetNamedItem("CompanyName").InnerText;
			}
			return value;
		}

		private ArrayList ParseOpenJobs(string xml)
		{
			ArrayList JobList = new ArrayList();
			XmlDocument document = new XmlDocument();
			// With no resolver, external references in the XML are not fetched while loading.
			document.XmlResolver = null;
			document.LoadXml(xml);

			XmlNode emplByNode = null;
			// Selected from the document node, this matches only a root element named
			// CompanyOpenJob.
			emplByNode = document.SelectSingleNode(ROOT_TAG);
			if (!(null == emplByNode))
			{
				companyName = ParseCompanyName(emplByNode);
			}

			XmlNodeList JobNodeList = null;
			// The "//" prefix matches OpenJob elements at any depth, not only direct children of
			// the root.
			JobNodeList = document.SelectNodes(OPENJOB_TAG);
			if (!(null == JobNodeList))
			{
				foreach(XmlNode jobNd in JobNodeList)
				{
					// A child element that is missing or empty leaves the matching property at its
					// default value.
					CompanyOpenPosition job = new CompanyOpenPosition();

					if (ParseValue(jobNd, POSITION_ID_TAG).Length > 0)
					{
						// Convert.ToInt32 throws on non-numeric text, so one bad PositionID aborts
						// the whole parse.
						job.Sid = Convert.ToInt32(ParseValue(jobNd, POSITION_ID_TAG));
					}

					if (ParseValue(jobNd, CREATTION_DATE_TAG).Length > 0)
					{
						string strDate = ParseValue(jobNd, CREATTION_DATE_TAG);
						job.CreationDate = strDate ;
					}

					if (ParseValue(jobNd, POSITION_DESCRIPTION_TAG).Length > 0)
					{
						job.Description = ParseValue(jobNd, POSITION_DESCRIPTION_TAG);
					}

					if (ParseValue(jobNd, POSITION_PROVINCE_TAG).Length > 0)
					{
						job.ProvinceName = ParseValue(jobNd, POSITION_PROVINCE_TAG);
					}

					if (ParseValue(jobNd, POSITION_COUNTRY_TAG).Length > 0)
					{
						job.CountryName = ParseValue(jobNd, POSITION_COUNTRY_TAG);
					}

					JobList.Add(job);

				}//end of foreach loop
			}

			return JobList;
		}
		#endregion

		private void BindingData(DataGrid grid, ArrayList arrJob)
		{
			if (null != arrJob && arrJob.Count > 0 && null != grid)
			{
				grid.DataSource = arrJob;
				grid.DataBind();
				// The list is cached in session so paging postbacks can rebind without calling the
				// service again.
				Session["OPEN_JOB"] = arrJob;
			}
		}

		private void BindingFromSession(DataGrid grid)
		{
			ArrayList arrJob = (ArrayList)Session["OPEN_JOB"];
			if (null != arrJob && arrJob.Count > 0)
			{
				// Page size is applied only here, when rebinding from session; the first bind
				// keeps the grid's own setting.
				grid.PageSize = GetPageSize();
				grid.DataSource = arrJob;
				grid.DataBind();
			}
		}

		private int GetPageSize()
		{
			int pageSize = 0;
			string PageSize = ConfigurationManager.AppSettings["PageSize"];
			if (null != PageSize && PageSize.Length > 0)
			{
				// For "10" this returns 10; an absent setting returns 0, while non-numeric text or
				// values outside the Int16 range make Convert.ToInt16 throw.
				pageSize = Convert.ToInt16(PageSize);
			}

			return pageSize;
		}

		/// <summary>
		/// This getter and the ones below each return the appSettings value for their key, or ""
		/// when it is absent or empty.
		/// </summary>
		private string GetCompanyID()
		{
			string compId = "";
			string CompanyID = ConfigurationManager.AppSettings["CompanyID"];

			if (null != CompanyID && CompanyID.Length > 0)
			{
				compId = CompanyID;
			}

			return compId;
		}

		private string GetCompanyName()
		{
			string compName = "";
			string CompanyName = ConfigurationManager.AppSettings["CompanyName"];

			if (null != CompanyName && CompanyName.Length > 0)
			{
				compName = CompanyName;
			}
			return compName;
		}
		private string GetRedirectURL()
		{
			string url = "";
			string RedirectURL = ConfigurationManager.AppSettings["RedirectURL"];
			if (null != RedirectURL && RedirectURL.Length > 0)
			{
				url = RedirectURL;
			}
			return url;
		}
		private string GetApplyNowURL()
		{
			string url = "";
			string ApplyNowURL = ConfigurationManager.AppSettings["ApplyNowURL"];
			if (null != ApplyNowURL && ApplyNowURL.Length > 0)
			{
				url = ApplyNowURL;
			}
			return url;
		}


	}
}
