/*
 * Shows a company user an abridged résumé of one candidate and offers actions on that candidate
 * for the dashboard's position. On every request the two popupViewDetail methods attach popup
 * scripts to lnkViewDetail and lnkViewDetail2, one button per résumé language. On first load,
 * Page_Load takes the candidate sid from the query string and stores it in session. It then loads
 * the candidate, picks the name to display, saves the list filter and page number, and sets which
 * panel and buttons are visible. Postback handlers redirect to the long-list confirmation page,
 * stream an uploaded résumé file, or email the candidate. The handlers share state through session
 * items (CANDIDATE_SID, DASHBOARD_POSITION) and the candidateID hidden field.
 */
using System;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrilaBex.CommonClasses;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using BrilaBex.DBUtils;
using System.Configuration;
using Brilabex.Admin.Biz.Entity;
using System.Text;

namespace BrilaBex.UI.Company
{
	/// <summary>
	/// Summary description for CandidateResumeAbridgedSummary.
	/// </summary>
	public class CandidateResumeAbridgedSummary : BaseCompany
	{
		/// <summary>
		/// Position statuses for which GetShowAddButtonFromQueryString returns 1 without looking at
		/// the shBtn parameter.
		/// </summary>
		public const string POSITION_STATUS_ACTIVATION = "Selecting";
		public const string POSITION_STATUS_ACTIVATED = "Shortlisting";
		/// <summary>
		/// Target page of both detail popups; the popup methods add canSid, lType, wt, shBtn,
		/// optionally isApplicant, and a lingo2 language to it.
		/// </summary>
		private const string CANDIDATE_LONG_LIST_SUMMARY = "~/UI/Company/OpenJob/CandidateResumeSummary.aspx";
		protected System.Web.UI.WebControls.Button btnAddToLongList;
		protected BrilaBex.UI.Candidate.ResumeAbridgedSummary ctrlCandidateResume;
		protected System.Web.UI.WebControls.Button lnkViewDetail;
		protected System.Web.UI.WebControls.Button lnkViewDetail2;
		protected System.Web.UI.WebControls.Button lnkViewUploadedResume;
		protected System.Web.UI.WebControls.Button lnkViewUploadedResumeZhCn;
		protected System.Web.UI.WebControls.Label lblCandidateName;
		protected System.Web.UI.WebControls.Panel pnlViewUploadedResume;
		/// <summary>
		/// Carries the candidate sid from first load into later postbacks, where getUploadedResume
		/// reads it back.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden candidateID;
		protected System.Web.UI.WebControls.Button btnRequestCanApp;
		public System.Web.UI.HtmlControls.HtmlForm Form1;
		/// <summary>
		/// Instance field, so it starts at 0 on every request; handlers must set it again from the
		/// hidden field or the query string.
		/// </summary>
		private int candidateSid = 0;

		private void Page_Load(object sender, System.EventArgs e)
		{
            // Culture string from the global resources; the comparisons below lower-case it, so
            // "en-US" and "zh-CN" both match.
            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
            // These run before the IsPostBack check, so the popup scripts are attached on
            // postbacks too.
            popupViewDetail1(lingo);
            popupViewDetail2(lingo);
			if (!IsPostBack) 
			{
				try
				{
					candidateSid=GetCandidateSidFromQueryString();
					candidateID.Value = candidateSid.ToString();


					if (candidateSid > 0) 
					{
					// Only a positive sid is stored; otherwise the session keeps whatever sid an
					// earlier request stored.
					BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_SID",  Session, candidateSid) ;
					}
					// The sid is read back from session, so when the query string gave no positive
					// sid, the candidate from an earlier request is the one loaded.
					Brilabex.Admin.Biz.Entity.Candidate oCandidate=BrilaBex.DBUtils.CandidateDBUtil.RetrieveCandidate(System.Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID",  Session)),this.GetGlobalResourceObject("Resources","Lingo").ToString());

					int positionSid=GetPositionSidFromSession();
					bool isApplicant=GeneralUtil.IsApplicant(candidateSid,positionSid);
					if(oCandidate != null)
					{
						// Under en-us an applicant is shown by first name; otherwise the Chinese
						// last and first names are joined with no space. Non-applicants get a
						// generic label in either language, so their names stay hidden.
						if(lingo.ToString().ToLower()=="en-us")
						{
							if(isApplicant)
							{
								lblCandidateName.Text=HttpUtility.HtmlEncode(oCandidate.firstName);
							}
							else
							{
								lblCandidateName.Text= "Potential Candidate";
							}
						}
						else
						{
							if(isApplicant)
							{
								lblCandidateName.Text= HttpUtility.HtmlEncode(oCandidate.lastNameZhCn + oCandidate.firstNameZhCn);
							}
							else
							{
								lblCandidateName.Text= "潜在候选人";
							}
						}
						// Caches the loaded candidate in session; this only happens when the
						// lookup returned a candidate.
						BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE",  Session, oCandidate) ;
					}

					string strFilterType;
					object objFilterType=Request.QueryString["filterType"];
					if(objFilterType !=null)
					{
						strFilterType =objFilterType.ToString();
						if(strFilterType !=null && strFilterType.Length>0)
						{
						// Stored only when non-empty; an empty or absent parameter leaves any
						// earlier FILTER_TYPE in place.
						BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("FILTER_TYPE", Session, strFilterType);
						}
					}

					string strPgNo;
					object objPgNo=Request.QueryString["pageNumber"];
					if(objPgNo !=null)
					{
						strPgNo =objPgNo.ToString();
						if(strPgNo !=null && strPgNo.Length>0)
						{
						// Same rule as FILTER_TYPE: only a non-empty pageNumber replaces the
						// stored value.
						BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("PAGE_NUMBER", Session, strPgNo);
						}
					}

					// The uploaded-résumé panel needs both applicant status and an uploaded
					// original file in the current culture's language.
					if(isApplicant && GetResumeUploaded(candidateSid,lingo))
					{
						pnlViewUploadedResume.Visible=true;
					}
					else
					{
						pnlViewUploadedResume.Visible=false;
					}

					// Applicants, or any candidate when a shortlisted parameter is present, get
					// the request-application button hidden.
					if(BrilaBex.CommonClasses.GeneralUtil.IsApplicant(candidateSid, positionSid))
						btnRequestCanApp.Visible = false;
					else
					{
						if(Request.QueryString["shortlisted"] != null)
							btnRequestCanApp.Visible = false;
					}
					// A candidate already on the position's long list does not get the add button
					// again.
					bool candidateLongListStatus = BrilaBex.DBUtils.CompanyDBUtil.GetCandiadateLongListStatus(candidateSid,positionSid);
					if(candidateLongListStatus)
						btnAddToLongList.Visible = false;
					else
						btnAddToLongList.Visible = true;

					// Whatever the branches above chose, the request-application button ends
					// hidden after first load.
					this.btnRequestCanApp.Visible = false;

				}
				catch (Exception ex)
				{
					// Any exception here skips the rest of the first-load setup, so later controls
					// keep their markup defaults.
					ErrorHandler.HandleError (ex);
				}
			}
		}
		
		/// <summary>
		/// Returns true only when the first upload row for the given language has a non-empty
		/// OriginalResumeName; an empty list gives false.
		/// </summary>
		private bool GetResumeUploaded(int candidateID, string lingo )
		{
			Brilabex.Admin.Biz.Entity.CandidateResumeUploadStatusEntity resumeUploadStatus=null;
			ArrayList resumeUploads=CandidateResumeUploadStatusDBUtils.GetCandidateResumeUploadStatus(candidateID,lingo);
			if(resumeUploads.Count > 0)
			{
				resumeUploadStatus=(Brilabex.Admin.Biz.Entity.CandidateResumeUploadStatusEntity)resumeUploads[0];
				string orgResume=resumeUploadStatus.OriginalResumeName;
				if(orgResume != null && orgResume.Length > 0)
				{
					return true;
				}
			}
			return false;
		}

		private bool GetInvitationStatus(int candidateID)
		{
				object dashboardPositionSid =BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID", Session);
				int positionSid = 0;
				if(dashboardPositionSid != null)
				{
					positionSid = Convert.ToInt32(dashboardPositionSid);	
				}
				else
				{
					return false;
				}
				if(positionSid > 0 && candidateID  > 0)
				{
					return CompanyDBUtil.GetInvitationStatusByCandidateAndPosition(candidateID,positionSid);
				}
				return false;
		}
		

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the event handlers are wired before the
		/// page raises Load.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{    

            string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower();

            if (lingo.ToLower() == "en-us")
                {
                    lnkViewUploadedResume.Click += new System.EventHandler(this.lnkViewUploadedResume_Click);
                    lnkViewUploadedResumeZhCn.Click += new System.EventHandler(this.lnkViewUploadedResumeZhCn_Click);
                }
            else
                {
                    lnkViewUploadedResume.Click += new System.EventHandler(this.lnkViewUploadedResumeZhCn_Click);
                    lnkViewUploadedResumeZhCn.Click += new System.EventHandler(this.lnkViewUploadedResume_Click);
                }

            btnAddToLongList.Click +=new EventHandler(btnAddToLongList_Click);
            btnRequestCanApp.Click +=new EventHandler(btnRequestCanApp_Click);
			this.Load += new System.EventHandler(this.Page_Load);
			
		}
		#endregion

        /// <summary>
        /// Redirects to the long-list confirmation page and passes wt and canSid through unchanged.
        /// The false argument lets the current request finish instead of ending it at once.
        /// </summary>
        private void btnAddToLongList_Click(object sender, EventArgs e)
        {
            
            string screenType = Request.QueryString.Get("wt").ToString();
            // Uses the incoming isApplicant value when present; otherwise it computes "1" or "0"
            // from the query-string candidate and the session position.
            string isApplicantStatus = Request.QueryString["isApplicant"] ?? (GeneralUtil.IsApplicant(GetCandidateSidFromQueryString(), GetPositionSidFromSession()) ? "1" : "0");
            string candidateSid = Request.QueryString["canSid"].ToString();
            Response.Redirect(string.Format("{0}?wt={1}&isApplicant={2}&canSid={3}", ResolveUrl("~/UI/Company/OpenJob/ConfirmLongList.aspx"), screenType, isApplicantStatus, candidateSid), false);
        
        }

		/// <summary>
		/// Returns 1 when the dashboard position's status is Selecting or Shortlisting. Otherwise
		/// it returns the parsed shBtn value, with -1 as the default. With no shBtn, Get returns
		/// null, which differs from string.Empty, and Convert.ToInt32(null) gives 0. A non-numeric
		/// shBtn raises FormatException, which is handled, and the result stays -1.
		/// </summary>
		public int GetShowAddButtonFromQueryString()
		{
			Brilabex.Admin.Biz.Entity.Position position=null;
			position=(Brilabex.Admin.Biz.Entity.Position)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION", Session);
			int result=-1;

			if(null!=position)
			{
				if(POSITION_STATUS_ACTIVATION== position.Status || POSITION_STATUS_ACTIVATED==position.Status)
				{
					result=1;
					return (result);
				}
			}

			string strShowAddToLongList=string.Empty;

			try
			{
				strShowAddToLongList=Request.QueryString.Get("shBtn");
				if(string.Empty!=strShowAddToLongList)
				{
					result =Convert.ToInt32(strShowAddToLongList);
				}
			}
			catch(Exception e)
			{
				ErrorHandler.HandleError (e);
			}
			return result;
		}

		/// <summary>
		/// Builds the zh-cn detail popup. Under the zh-cn culture it goes on lnkViewDetail;
		/// otherwise it goes on lnkViewDetail2. popupViewDetail2 mirrors this with en-us, so each
		/// button opens a different language.
		/// </summary>
		public void popupViewDetail1(string lingo)
		{
			// canSid, lType, wt and shBtn must all be present, since ToString is called on each
			// Get result.
			string candidate_sid = Request.QueryString.Get("canSid").ToString();
			// take 1st candidate sid only
			int pos=0;
			if(candidate_sid.Length >0)
			{
				// With a list such as "12,34,56", only "12" is kept for the popup.
				pos = candidate_sid.IndexOf(",");
				if(pos >-1)
				{
					candidate_sid = candidate_sid.Substring(0,pos);
				}
			}
			string screen_type = Request.QueryString.Get("lType").ToString();
			string wt = Request.QueryString.Get("wt").ToString();
			string shBtn=Request.QueryString.Get("shBtn").ToString();
			string candidate_url=string.Empty;

			if(Request.QueryString["isApplicant"] != null)
			{
				string isApplicant = Request.QueryString["isApplicant"].ToString();
				string querystring ="?canSid=" +HttpUtility.UrlEncode(candidate_sid)+ "&isApplicant="+ HttpUtility.UrlEncode(isApplicant)+ "&canSid="+ HttpUtility.UrlEncode(candidate_sid) +"&lType="+ HttpUtility.UrlEncode(screen_type) +  "&wt="+HttpUtility.UrlEncode(wt)+"&shBtn="+HttpUtility.UrlEncode(shBtn);
				candidate_url = CANDIDATE_LONG_LIST_SUMMARY+querystring+"&lingo2=zh-cn";
			}
			else
			{
				string querystring ="?canSid=" +HttpUtility.UrlEncode(candidate_sid)+ "&canSid="+ HttpUtility.UrlEncode(candidate_sid) +"&lType="+ HttpUtility.UrlEncode(screen_type) +  "&wt="+HttpUtility.UrlEncode(wt)+"&shBtn="+HttpUtility.UrlEncode(shBtn);
				candidate_url = CANDIDATE_LONG_LIST_SUMMARY+querystring+"&lingo2=zh-cn";
			}
			if(lingo.ToString().ToLower()=="zh-cn")
			{
                // Both branches register the same script key, so a second registration on the page
                // type is ignored by ClientScript.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindow", GeneralUtil.createOpenWindowJavascriptWithMenuBar("PrintResume"), false);
				// The URL is JavaScript-string encoded because it is placed inside single quotes
				// in the onclick handler; "return false" stops the button from posting back.
				string script="openWindow( '"+ HttpUtility.JavaScriptStringEncode(this.ResolveUrl(candidate_url)) + "', 650, 790, 100, 0, 1, 0,1);return false;";
				lnkViewDetail.Attributes.Add("OnClick", script);
			}
			else
			{
				this.Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindow", GeneralUtil.createOpenWindowJavascriptWithMenuBar("PrintResume"), false);
				string script="openWindow( '"+ HttpUtility.JavaScriptStringEncode(this.ResolveUrl(candidate_url)) + "', 650, 790, 100, 0, 1, 0,1);return false;";
				lnkViewDetail2.Attributes.Add("OnClick", script);
			}
		}

		/// <summary>
		/// Same pattern as popupViewDetail1 but with lingo2=en-us, the openWindow2 script key, and
		/// a window offset of 200,200 instead of 100,0.
		/// </summary>
		public void popupViewDetail2(string lingo)
		{
			string candidate_sid = Request.QueryString.Get("canSid").ToString();
			// take 1st candidate sid only
			int pos=0;
			if(candidate_sid.Length >0)
			{
				pos = candidate_sid.IndexOf(",");
				if(pos >-1)
				{
					candidate_sid = candidate_sid.Substring(0,pos);
				}
			}
			string screen_type = Request.QueryString.Get("lType").ToString();
			string wt = Request.QueryString.Get("wt").ToString();
			string shBtn=Request.QueryString.Get("shBtn").ToString();
			string candidate_url=string.Empty;

			if(Request.QueryString["isApplicant"] != null)
			{
				string isApplicant = Request.QueryString["isApplicant"].ToString();
				string querystring ="?canSid=" +HttpUtility.UrlEncode(candidate_sid)+ "&isApplicant="+ HttpUtility.UrlEncode(isApplicant)+ "&canSid="+ HttpUtility.UrlEncode(candidate_sid) +"&lType="+ HttpUtility.UrlEncode(screen_type) +  "&wt="+HttpUtility.UrlEncode(wt)+"&shBtn="+HttpUtility.UrlEncode(shBtn);
				candidate_url = CANDIDATE_LONG_LIST_SUMMARY+querystring+"&lingo2=en-us";
			}
			else
			{
				string querystring ="?canSid=" +HttpUtility.UrlEncode(candidate_sid)+ "&canSid="+ HttpUtility.UrlEncode(candidate_sid) +"&lType="+ HttpUtility.UrlEncode(screen_type) +  "&wt="+HttpUtility.UrlEncode(wt)+"&shBtn="+HttpUtility.UrlEncode(shBtn);
				candidate_url = CANDIDATE_LONG_LIST_SUMMARY+querystring+"&lingo2=en-us";
			}
			if(lingo.ToString().ToLower()=="zh-cn")
			{
				this.Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindow2", GeneralUtil.createOpenWindowJavascriptWithMenuBar2("PrintResume2"), false);
				string script="openWindow2( '"+ HttpUtility.JavaScriptStringEncode(this.ResolveUrl(candidate_url)) + "', 650, 790, 200, 200, 1, 0,1);return false;";
				lnkViewDetail2.Attributes.Add("OnClick", script);
			}
			else
			{
				this.Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindow2", GeneralUtil.createOpenWindowJavascriptWithMenuBar2("PrintResume2"), false);
				string script="openWindow2( '"+ HttpUtility.JavaScriptStringEncode(this.ResolveUrl(candidate_url)) + "', 650, 790, 200, 200, 1, 0,1);return false;";
				lnkViewDetail.Attributes.Add("OnClick", script);
			}
		}

		/// <summary>
		/// InitializeComponent wires this handler to lnkViewUploadedResume under en-us and to
		/// lnkViewUploadedResumeZhCn otherwise, so the English file is always behind one button.
		/// </summary>
		private void lnkViewUploadedResume_Click(object sender, System.EventArgs e)
		{
			string resumeLanguage="Eng";
			getUploadedResume(resumeLanguage);
		}
		
		private void lnkViewUploadedResumeZhCn_Click(object sender, System.EventArgs e)
		{
			string resumeLanguage="Chin";
			getUploadedResume(resumeLanguage);
		}

		/// <summary>
		/// Copies the stored résumé into a per-session folder and sends it back as a download under
		/// its original name. The language suffix ("Eng" or "Chin") also selects the culture used
		/// to look up the upload row.
		/// </summary>
		private void getUploadedResume(string resumeLanguage)
		{
			string resumeSavedPath=Convert.ToString(ConfigurationManager.AppSettings["ResumeSavedPath"]);
			string resumeViewedPath=Convert.ToString(ConfigurationManager.AppSettings["ResumeViewedPath"]);
			string resumeExtraPostfix=Convert.ToString(ConfigurationManager.AppSettings["ResumeExtraPostfix"]);
			// The sid comes from the hidden field because the instance field is reset on each
			// postback.
			candidateSid=Convert.ToInt32(candidateID.Value);
			Brilabex.Admin.Biz.Entity.CandidateResumeUploadStatusEntity resumeUploadStatus=null;
			string lingo = (resumeLanguage.ToLower() == "eng")? "en-US":"zh-CN";
			ArrayList resumeUploads=CandidateResumeUploadStatusDBUtils.GetCandidateResumeUploadStatus(candidateSid,lingo);
			if(resumeUploads.Count > 0)
			{
				resumeUploadStatus=(Brilabex.Admin.Biz.Entity.CandidateResumeUploadStatusEntity)resumeUploads[0];
				string orgResume=resumeUploadStatus.OriginalResumeName;
				try
				{
					// For an original name "cv.pdf" and sid 42, the stored file is
					// ResumeSavedPath\42Eng.pdf.<ResumeExtraPostfix>. If the name has no dot,
					// LastIndexOf gives -1 and the whole name becomes the extension.
					string extension=orgResume.Substring(orgResume.LastIndexOf(".")+1);
					resumeSavedPath=resumeSavedPath + "\\" + candidateSid.ToString() + resumeLanguage + "." +extension + "." + resumeExtraPostfix;
					// One folder per SessionID keeps concurrent sessions from overwriting each
					// other's copies; the true argument to File.Copy replaces an earlier copy
					// there.
					resumeViewedPath=resumeViewedPath +"\\" + Session.SessionID;
					System.IO.Directory.CreateDirectory(resumeViewedPath);
					string tempResumeFullName=resumeViewedPath+ "\\" + orgResume;
					File.Copy(resumeSavedPath,tempResumeFullName,true);
					FileStream s = new FileStream(tempResumeFullName,FileMode.Open);
					long len=s.Length;

					byte[] read_bytes=new byte[(int)len];
					s.Read(read_bytes,0,(int)s.Length);
					s.Close();

					Response.Clear();

					// The file name is UTF-8 URL-encoded so that Chinese names survive in the
					// header.
					string rpname = System.Web.HttpUtility.UrlEncode(orgResume,System.Text.Encoding.UTF8);
					Response.AddHeader("content-disposition", "attachment; filename=" + rpname +"");
					
					Response.BinaryWrite(read_bytes); 
					// Response.End ends the request after the bytes are written, so no page markup
					// follows the file.
					Response.End();
				}
				catch(IOException ex)
				{
					// Only IOException is caught; its message is written into the response in
					// place of the file.
					Response.Write(ex.Message);
				}
			}
		}

        /// <summary>
        /// Emails the candidate a link to the position summary page. The mail is sent only when an
        /// email address exists and the "Request Candidate Application Mail" template is loaded.
        /// </summary>
        private void btnRequestCanApp_Click(object sender, EventArgs e)
        {
            int positionSid = GetPositionSidFromSession();
            candidateSid = GetCandidateSidFromQueryString();

            string openJobPageLink;
            // SiteURL is prefixed to make an absolute link, since the link is read from an email
            // rather than from this site.
            openJobPageLink = ConfigurationManager.AppSettings["SiteURL"] + this.ResolveUrl(string.Format("{0}?option=candidate&positionSid={1}", "~/UI/Company/NewJob/SummarizeShortJobPopup.aspx", positionSid));

            Brilabex.Admin.Biz.Entity.Candidate candidate = CandidateDBUtil.RetrieveCandidate(Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session)), this.GetGlobalResourceObject("Resources", "Lingo").ToString());
            string candidateName = candidate.fullName;
            string candidateEmail = CandidateDBUtil.GetCandidateEmailAddress(candidateSid);

            if (candidateEmail.Length > 0)
            {
                // Get the message template from Global.MailMessages
                Brilabex.Admin.Biz.Entity.MailMessages mailMessage = (MailMessages)Global.MailMessages["Request Candidate Application Mail"];

                if (mailMessage != null)
                {
                    // Get the position 
                    Brilabex.Admin.Biz.Entity.Position position = (Position)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION", Session);

                    var localPosition = position;
                    // The position title is replaced by an HTML anchor to the link before the
                    // template is filled in.
                    localPosition.SummaryPositionTitle = "<A href=\"" + openJobPageLink + "\">" + openJobPageLink + "</A>";

                    // Replace the Message template with the defined variables
                    string mailMessageTemplate = BrilaBex.CommonClasses.GeneralUtil.CreateRequestAppEmail(mailMessage.MailMessage, localPosition, candidateName);
                    
                    string subject = mailMessage.MailSubject;
                    // Now, send the email
                    BrilaBex.CommonClasses.Email.SendHtmlMail(candidateEmail, subject, mailMessageTemplate);
                    string message = "An email has been sent to this candidate to review open position.";
                    MessageBox.CreateMessageAlert(this, message, "requestCanApp");
                }
            }
        }
	}
}
