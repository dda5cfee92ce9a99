/***********************************************************************
Class file : CandidateResumeSummary.aspx.cs
Description :

This is a c#.net file to store the source codes for CandidateResumeSummary.aspx.cs
This file display the summary report of candidate's resume

***********************************************************************/
namespace BrilaBex.UI.Company
{
	using System;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using BrilaBex.DBUtils;
	using System.IO;
	using Brilabex.Admin.Biz.Entity;
	using BrilaBex.UI.Templates;
	using System.Collections;
	using BrilaBex.CommonClasses;
	using System.Web.Mail;

	/// <summary>
	///		Summary description for CandidateResumeSummary.
	/// </summary>
	public class CandidateResumeSummary : BaseCompany
	{
		/// <summary>
		/// Position statuses for which GetShowAddButtonFromQueryString returns 1 without looking at
		/// the query string.
		/// </summary>
		public const string POSITION_STATUS_ACTIVATION								= "Selecting";
		public const string POSITION_STATUS_ACTIVATED								= "Shortlisting";
		
		#region Page Attributes

		protected System.Web.UI.WebControls.Button btnAddToLongList;
		protected BrilaBex.UI.Candidate.SummaryTest ctrlCandidateResume;
		protected System.Web.UI.WebControls.Button lnkViewUploadedResume;
		protected System.Web.UI.WebControls.Button lnkViewUploadedResumeZhCn;
		protected System.Web.UI.WebControls.Panel pnlViewUploadedResume;
		protected System.Web.UI.HtmlControls.HtmlInputHidden candidateID;
		protected System.Web.UI.WebControls.Button btnRequestCanApp;
		protected System.Web.UI.HtmlControls.HtmlAnchor backToSummary;

		#endregion

		/// <summary>
		/// Holds a value for one request only. Page_Load fills it from the query string, and the
		/// postback handlers reload it from the candidateID hidden field or the query string,
		/// because each request gets a new page instance with this field at 0.
		/// </summary>
		private int candidateSid									= 0;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The language code from the global "Resources" file selects which resume upload
			// status rows are read.
			string lingo											= this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			if(!IsPostBack)
			{
				try
				{
					string queryStr									= Request.QueryString.ToString();
					// The back link carries the whole incoming query string, so the abridged
					// summary page receives the same parameters.
					backToSummary.HRef								= "CandidateResumeAbridgedSummary.aspx?" + queryStr;

					// The result is 1 for the two selection statuses, otherwise the parsed shBtn
					// value or -1. Values other than 0 or 1 leave the button's visibility
					// unchanged here.
					int showAddButton								= GetShowAddButtonFromQueryString();

					if(showAddButton == 0)
					{
						btnAddToLongList.Visible					= true;
					}
					else if(showAddButton == 1)
					{
						btnAddToLongList.Visible					= false;
					}
					
					candidateSid									= GetCandidateSidFromQueryString();

					// The long-list lookup for this candidate and the session's position sets the
					// button's visibility last. A candidate already long-listed never sees the add
					// button, whatever shBtn said.
					bool candidateLongListStatus					= CompanyDBUtil.GetCandiadateLongListStatus(candidateSid, GetPositionSidFromSession());
					if(candidateLongListStatus)
						btnAddToLongList.Visible					= false;
					else
						btnAddToLongList.Visible					= true;
					
					// The sid is kept in a hidden field so the resume download handlers can
					// recover it on postback.
					candidateID.Value								= candidateSid.ToString();
					
					// set candidate sid
					if (candidateSid > 0)
					{
						// btnRequestCanApp_Click later loads the candidate record from this
						// session entry rather than from the query string.
						BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_SID", Session, candidateSid);
					}

					// Show the button for viewing resume if the resume has been uploaded for the candidate
					if (GetInvitationStatus(candidateSid) && GetResumeUploaded(candidateSid, lingo))
					{
						pnlViewUploadedResume.Visible				= true;
					}
					else
					{
						pnlViewUploadedResume.Visible				= false;
					}
					
					int positionSid						=  GetPositionSidFromSession();
					if (GeneralUtil.IsApplicant(candidateSid, positionSid))
					{
						btnRequestCanApp.Visible						= false;
					}
					else
					{
						btnRequestCanApp.Visible						= true;
					}
					btnRequestCanApp.Visible				= false;
				}
				catch(Exception ex)
				{
					// Any failure is passed to ErrorHandler, and the page renders with whichever
					// visibilities were already set.
					ErrorHandler.HandleError(ex);
				}
			}
		}

		/// <summary>
		/// Only the first upload status row for the candidate and language is examined. The result
		/// is true when that row records a non-empty original file name, and false when the list is
		/// empty or the name is null or empty.
		/// </summary>
		private bool GetResumeUploaded(int candidateID, string lingo)
		{
			CandidateResumeUploadStatusEntity objRUS				= null;
			ArrayList objRUSList									= CandidateResumeUploadStatusDBUtils.GetCandidateResumeUploadStatus(candidateID, lingo);
			if(objRUSList.Count > 0)
			{
				objRUS											= (CandidateResumeUploadStatusEntity)objRUSList[0];
				if(objRUS.OriginalResumeName != null && objRUS.OriginalResumeName.Length > 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns false without querying when the dashboard position sid is missing from the
		/// session or either sid is zero or negative. Otherwise the database decides whether this
		/// candidate was invited to that position.
		/// </summary>
		private bool GetInvitationStatus(int candidateID)
		{
			object positionSidObj = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID", Session);

			int positionSid										= 0;
			if(positionSidObj != null)
			{
				positionSid											= Convert.ToInt32(positionSidObj);
			}
			else
			{
				return false;
			}
			if(positionSid <= 0 || candidateID <= 0)
			{
				return false;
			}

			bool invitationStatus									= CompanyDBUtil.GetInvitationStatusByCandidateAndPosition(candidateID, positionSid);

			return invitationStatus;
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the Load and click handlers are attached
		/// before the page raises those events.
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
			this.lnkViewUploadedResume.Click += new System.EventHandler(this.lnkViewUploadedResume_Click);
			this.lnkViewUploadedResumeZhCn.Click += new System.EventHandler(this.lnkViewUploadedResumeZhCn_Click);
			this.btnAddToLongList.Click															+= new System.EventHandler(this.btnAddToLongList_Click);
			this.btnRequestCanApp.Click															+= new System.EventHandler(this.btnRequestCanApp_Click);
			this.Load																			+= new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnAddToLongList_Click(object sender, System.EventArgs e)
		{
			// Expects wt and canSid in the query string, since calling ToString on a missing value
			// throws. isApplicant is copied when present, otherwise it is computed as "1" or "0"
			// from the candidate and the session position.
			string wt							= Request.QueryString.Get("wt").ToString();
			string isApplicant					= Request.QueryString["isApplicant"] ?? (GeneralUtil.IsApplicant(GetCandidateSidFromQueryString(), GetPositionSidFromSession()) ? "1" : "0");
			string canSid						= Request.QueryString["canSid"].ToString();
			// Passing false to Redirect lets the current request finish instead of aborting the
			// thread.
			Response.Redirect(string.Format("{0}?wt={1}&isApplicant={2}&canSid={3}", 
				this.ResolveUrl("~/UI/Company/OpenJob/ConfirmLongList.aspx"), wt , isApplicant, canSid), false);			
		}

		/// <summary>
		/// Checks the session's dashboard position first, then the shBtn query value. Traces: an
		/// absent shBtn gives null, which passes the empty-string test and becomes 0 through
		/// Convert.ToInt32. shBtn="" keeps -1. shBtn="abc" throws FormatException, is logged, and
		/// -1 is returned.
		/// </summary>
		public int GetShowAddButtonFromQueryString()
		{
			Position objPosition								= null;
			objPosition											= (Position)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION", Session);
			int iShowAddButton									= -1;

			if(null != objPosition)
			{
				if(POSITION_STATUS_ACTIVATION == objPosition.Status || POSITION_STATUS_ACTIVATED == objPosition.Status)
				{
					iShowAddButton			= 1;
					return iShowAddButton;
				}
			}

			string strShowAddButton								= string.Empty;
			try
			{
				strShowAddButton								= Request.QueryString.Get("shBtn");
				if(string.Empty != strShowAddButton)
				{
					iShowAddButton								= Convert.ToInt32(strShowAddButton);
				}
			}
			catch(Exception e)
			{
				ErrorHandler.HandleError(e);
			}

			return iShowAddButton;

		}

		private void lnkViewUploadedResume_Click(object sender, System.EventArgs e)
		{
			viewUploadedResume("Eng");
		}

		private void lnkViewUploadedResumeZhCn_Click(object sender, System.EventArgs e)
		{
			viewUploadedResume("Chin");
		}

		/// <summary>
		/// Builds the stored file name from the candidate sid, the language tag, the original
		/// extension and the configured postfix. The file is copied into a folder named after the
		/// session ID, and the copy is streamed back as an attachment.
		/// </summary>
		private void viewUploadedResume(string resumeLanguage)
		{
			string rawResumePath	= Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["ResumeSavedPath"]);
			string dirPath			= Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["ResumeViewedPath"]);
			string postfixPath		= Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["ResumeExtraPostfix"]);

			// Restored from the hidden field because the page instance handling this postback
			// starts with candidateSid at 0.
			candidateSid			= Convert.ToInt32(candidateID.Value);

			// The uploaded resume is only offered for candidates invited to the current position
			if (!GetInvitationStatus(candidateSid))
			{
				return;
			}

			CandidateResumeUploadStatusEntity objRUS				= null;

			string lingo											= this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			ArrayList objRUSList									= CandidateResumeUploadStatusDBUtils.GetCandidateResumeUploadStatus(candidateSid, lingo);
			if(objRUSList.Count > 0)
			{
				objRUS											= (CandidateResumeUploadStatusEntity)objRUSList[0];	
				string originalFileName							= objRUS.OriginalResumeName;
							
				try
				{
					// Example: sid 42, tag "Eng" and original name "cv.docx" give "42Eng.docx."
					// plus the postfix. A name without a dot makes LastIndexOf return -1, so the
					// whole name is used as the extension.
					rawResumePath								= rawResumePath + "\\" + candidateSid.ToString() + resumeLanguage + "." 
						+ originalFileName.Substring(originalFileName.LastIndexOf(".") + 1) + "." + postfixPath;
					dirPath										= dirPath + "\\" + Session.SessionID;
					// CreateDirectory does nothing if the folder exists and Copy overwrites, so
					// repeated downloads in one session reuse the same file.
					Directory.CreateDirectory(dirPath);
					string filePath								= dirPath + "\\" + originalFileName;
					File.Copy(rawResumePath, filePath, true);
					// The whole copy is read into a single buffer before anything is written to
					// the response.
					FileStream objstr							= new FileStream(filePath, FileMode.Open);
					long len									=objstr.Length;
					byte[] buffer								= new byte[(int)len];
					objstr.Read(buffer, 0, (int)objstr.Length);
					objstr.Close();

					Response.Clear();
					// The original file name becomes the download name. Response.End then stops
					// the page, so no page markup follows the file bytes.
					Response.AddHeader("content-disposition","attachment; filename="+originalFileName+"");
					Response.BinaryWrite(buffer);
					Response.End();
				}
				catch (IOException ex)
				{
					// Only IOException is caught here, and its message is written into the
					// response in place of the file.
					Response.Write(ex.Message);
				}
			}
		}

		private void btnRequestCanApp_Click(object sender, EventArgs e)
		{
			#region send mail
			int positionSid							= GetPositionSidFromSession();
			// The email address is looked up with this query-string sid, but the candidate name
			// comes from the CANDIDATE_SID session entry set in Page_Load.
			candidateSid							= GetCandidateSidFromQueryString();

			// Absolute link built from the SiteURL setting plus the popup page path, carrying the
			// session position sid.
			string detailURL = 
				System.Configuration.ConfigurationManager.AppSettings["SiteURL"] 
				+ this.ResolveUrl(string.Format("{0}?option=candidate&positionSid={1}", "~/UI/Company/NewJob/SummarizeShortJobPopup.aspx" , positionSid));

			Candidate objCandidate					= CandidateDBUtil.RetrieveCandidate(Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session)), 
				this.GetGlobalResourceObject("Resources", "Lingo").ToString());
			string candidateName					= objCandidate.fullName;
			
			string candidatEmail					= CandidateDBUtil.GetCandidateEmailAddress(candidateSid);
			// No mail is sent and no alert is shown when the candidate has no email address or the
			// named template is absent from Global.MailMessages.
			if(candidatEmail.Length > 0)
			{
				MailMessages objMail				= (MailMessages)Global.MailMessages["Request Candidate Application Mail"];
				if(objMail != null)
				{
					Position objPos					= (Position)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION", Session);
					//replace position name with link
					objPos.SummaryPositionTitle		= "<A href=\"" + detailURL + "\">" + detailURL + "</A>";
					
					//replace fields of mail body with params
					string mailBody					= GeneralUtil.CreateRequestAppEmail(objMail.MailMessage, objPos, candidateName);
			
					string subject					= objMail.MailSubject;
					Email.SendHtmlMail(candidatEmail, subject, mailBody);
					
					string message					= "An email has been sent to this candidate to review open position.";
					MessageBox.CreateMessageAlert(this, message, "requestCanApp");
				}
			}
			#endregion
		}

		/// <summary>
		/// ASP.NET calls this before controls are created, so the culture taken from lingo2 applies
		/// to resource lookups in Page_Load. Trace: "zh" or "ZH-CN" becomes "zh-CN", "en" becomes
		/// "en-US", any other value goes to CultureInfo unchanged, and a missing lingo2 leaves the
		/// thread cultures as they were.
		/// </summary>
		protected override void InitializeCulture()
		{
			string cult=""; 
			cult=Request.QueryString["lingo2"];
			if (!String.IsNullOrEmpty(cult))
			{
			if (cult.ToLower() == "zh-cn" || cult.ToLower()=="zh")
				{
					cult="zh-CN";
				}
			else if (cult.ToLower() == "en-US" ||cult.ToLower()=="en")
				{
					cult="en-US";
				}

				System.Threading.Thread.CurrentThread.CurrentUICulture =new System.Globalization.CultureInfo(cult);
				// CreateSpecificCulture turns a neutral name into a region-specific culture for
				// number and date formatting.
				System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(cult);
			}		
		}
	}
}
