/*
 * Edits a candidate's cover letter in one of two languages, either typed into a text box or
 * extracted from an uploaded file, and saves it to the candidate record. The page's own language
 * comes from the "Lingo" global resource. radChin always stands for that language and radEng for
 * the other one, and every handler maps the radio choice to "Eng" or "Chin" on that basis.
 * Page_Load sets lingo, candidateSid and objCandidate before any event handler runs, and those
 * handlers rely on them. Uploads parse the file, fill the text box and save through the same
 * SaveAndUpdate path as the Next button.
 */
namespace UI.Candidate.ResumeBuilder.SelfProfiling
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using BrilaBex.CommonClasses;
	using com.brilabex.template;
	using System.IO;
	using BrilaBex.BusinessRules;
	using UI.Candidate.Popups;
	using System.Configuration;
	/// <summary>
	/// Summary description for CoverLetter.
	/// </summary>
	public class CoverLetter : System.Web.UI.Page
	{
		/// <summary>
		/// "Eng" and "Chin" are the language codes passed to Save and to the upload-status update.
		/// The two culture names are compared with lingo and passed to the status lookup.
		/// </summary>
		private const string languageEng = "Eng";
		private const string languageChin = "Chin";
		private const string lingoChin = "zh-CN";
		private const string lingoEng = "en-US";
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected System.Web.UI.WebControls.Image imgQuestion;
		private string[] coverLetter = null;
		protected System.Web.UI.WebControls.TextBox txtCoverLetter;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.WebControls.CustomValidator coverletterValidator;
		protected com.brilabex.template.MasterPage MPContainer;
		protected System.Web.UI.WebControls.Label lblOutput;
		protected System.Web.UI.HtmlControls.HtmlInputFile coverletterEngPath;
		protected System.Web.UI.HtmlControls.HtmlInputFile coverletterChinPath;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator3;
		protected System.Web.UI.WebControls.Button btnUpdateEng;
		protected System.Web.UI.WebControls.Button btnUpdateChin;
		protected System.Web.UI.WebControls.Label lblException;
		protected System.Web.UI.WebControls.RadioButton radEng;
		protected System.Web.UI.WebControls.RadioButton radChin;
		protected System.Web.UI.WebControls.Label lblCoverLt;
		protected System.Web.UI.WebControls.Label lblCoverLtName;
		protected System.Web.UI.WebControls.Label lblCoverLtUploadedDate;
		/// <summary>
		/// Loaded by Page_Load and reloaded by the radio handlers. Save writes the letter into it.
		/// </summary>
		private Brilabex.Admin.Biz.Entity.Candidate objCandidate;
		/// <summary>
		/// Holds the session copy of the candidate that UpdateCoverLetter modifies.
		/// </summary>
		private Brilabex.Admin.Biz.Entity.Candidate candidate = null;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Registers a hidden field, named by Page.postEventSourceID, that holds "btnNext".
			this.Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");
			ShowHelp();
			// When the session has no candidate sid, lingo stays empty and objCandidate stays
			// null. Nothing is then prefilled, and later handlers take the non-English branches.
			object candidate_sid = BrilaBexCommonSession.BrilaBexSession.GetCandidateItem ("CANDIDATE_SID", Session) ;
			if (candidate_sid!=null && candidate_sid.ToString().Length > 0)
			{
				lingo = this.GetGlobalResourceObject("Resources","Lingo").ToString();
				this.candidateSid = System.Convert.ToInt32(candidate_sid);
				objCandidate = BrilaBex.DBUtils.CandidateDBUtil.RetrieveCandidate(this.candidateSid,this.GetGlobalResourceObject("Resources","Lingo").ToString());	
				// On first load, radChin (the page-language option) is selected. The stored letter
				// in that language, if non-empty, fills the box together with its upload details.
				if(!IsPostBack)
				{
					radEng.Checked = false;
					radChin.Checked = true;

					if(lingo == lingoEng)
					{
						if(objCandidate != null)
						{
							if(objCandidate.CoverLetter.Length > 0)
							{	
								txtCoverLetter.Text = objCandidate.CoverLetter;
								ShowCoverLtDetails(objCandidate, languageEng);
							}
						}
					}
					else
					{
						if(objCandidate != null)
						{
							if(objCandidate.CoverLetterChinese.Length > 0)
							{	
								txtCoverLetter.Text = objCandidate.CoverLetterChinese;
								ShowCoverLtDetails(objCandidate, languageChin);
							}
						}
					}
				}
			}
		}
		
		public void ShowHelp()
		{
			// The help text is placed inside a single-quoted JavaScript string for overlib,
			// exactly as stored in Global.HelpCollection.
			string helpKey = "CANDIDATE_COVERLETTER-imgQuestion";
			if ( Global.HelpCollection.ContainsKey(helpKey) )
			{
				string tmp = Global.HelpCollection[helpKey].ToString();
				imgQuestion.Attributes.Add("onClick","JavaScript:overlib('" + tmp + "', CAPTION, 'Help');");
				imgQuestion.Attributes.Add("onmouseover" , "JavaScript:window.status='Click for more information';return true;" );
				imgQuestion.Attributes.Add("onmouseout" , "JavaScript:window.status='';return true;" );
			}
		}

		/// <summary>
		/// Runs after an upload. It shows the candidate's name and the uploaded file's name, and
		/// stamps the current server time as the upload date. It returns early if the session sid
		/// converts to 0. English pages show "first last"; other pages show the zh-CN last name
		/// then first name, with no space.
		/// </summary>
		private void SetupPage(string fileName)
		{
			this.candidateSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
			
			if(this.candidateSid == 0)
			{
				return;
			}
			Brilabex.Admin.Biz.Entity.Candidate candidateEntity	= BrilaBex.DBUtils.CandidateDBUtil.RetrieveCandidate(this.candidateSid,this.GetGlobalResourceObject("Resources","Lingo").ToString());
			if(lingo == lingoEng)
			{
				lblCoverLt.Text = candidateEntity.firstName + " " + candidateEntity.lastName;
			}
			else
			{
				lblCoverLt.Text = candidateEntity.lastNameZhCn + candidateEntity.firstNameZhCn;
			}
			lblCoverLtName.Text = fileName;
			DateTime dtResume = new DateTime();
			dtResume = DateTime.Now;
			lblCoverLtUploadedDate.Text = dtResume.ToLongDateString() + " " + dtResume.ToShortTimeString();
		}

		/// <summary>
		/// Uses the same name rule as SetupPage. It then shows the original file name and latest
		/// upload time from the first upload-status record for the given language. With no record,
		/// the name and date labels keep their values.
		/// </summary>
		private void ShowCoverLtDetails(Brilabex.Admin.Biz.Entity.Candidate objCandidate,string languageUse)
		{
			if(lingo == lingoEng)
			{
				lblCoverLt.Text = objCandidate.firstName + " " + objCandidate.lastName;
			}
			else
			{
				lblCoverLt.Text = objCandidate.lastNameZhCn + objCandidate.firstNameZhCn;
			}

			Brilabex.Admin.Biz.Entity.CandidateResumeUploadStatusEntity candidateResumeUploadStatus = null;
			System.Collections.ArrayList arrayCandidateResumeUploadStatus = null;
			if (languageUse == languageEng)
			{
				arrayCandidateResumeUploadStatus = BrilaBex.DBUtils.CandidateResumeUploadStatusDBUtils.GetCandidateResumeUploadStatus(this.candidateSid,lingoEng);
			}
			else
			{
				arrayCandidateResumeUploadStatus = BrilaBex.DBUtils.CandidateResumeUploadStatusDBUtils.GetCandidateResumeUploadStatus(this.candidateSid,lingoChin);
			}				

			if (arrayCandidateResumeUploadStatus!=null && arrayCandidateResumeUploadStatus.Count > 0)
			{
				candidateResumeUploadStatus = (Brilabex.Admin.Biz.Entity.CandidateResumeUploadStatusEntity)arrayCandidateResumeUploadStatus[0];
				if (candidateResumeUploadStatus != null)
				{
					this.lblCoverLtName.Text = candidateResumeUploadStatus.OriginalCoverletterName;
					this.lblCoverLtUploadedDate.Text = candidateResumeUploadStatus.LatestCoverLtUploadTime.ToLongDateString() + " " + candidateResumeUploadStatus.LatestCoverLtUploadTime.ToShortTimeString();		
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
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.btnUpdateEng.Click += new System.EventHandler(this.btnUpdateEng_Click);
			this.btnUpdateChin.Click += new System.EventHandler(this.btnUpdateChin_Click);
			this.radChin.CheckedChanged += new System.EventHandler(this.radChin_CheckedChanged);
			this.radEng.CheckedChanged += new System.EventHandler(this.radEng_CheckedChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region public methods
		/// <summary>
		/// SaveAndUpdate catches its own errors, so the redirect to AfterCoverLetter runs even when
		/// nothing was saved.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			SaveAndUpdate();
			Response.Redirect("~/UI/candidate/resumebuilder/SelfProfiling/AfterCoverLetter.aspx",false);
		}

		/// <summary>
		/// Maps the radio choice to a language code. On an English page, radChin gives "Eng" and
		/// radEng gives "Chin"; under any other lingo, radChin gives "Chin" and radEng gives "Eng".
		/// Blank text throws, and the catch hands it to ErrorHandler, skipping both saves.
		/// </summary>
		private void SaveAndUpdate()
		{
			try
			{
				if (this.txtCoverLetter.Text.Trim() == String.Empty)
					throw new ArgumentNullException("cover letter content should not be null");

				string languageUse;
				if(lingo == lingoEng)
				{
					if(radChin.Checked)
					{
						languageUse = languageEng;
					}
					else
					{
						languageUse = languageChin;
					}
				}
				else
				{
					if(radChin.Checked)
					{
						languageUse = languageChin;
					}
					else
					{
						languageUse = languageEng;
					}
				}
			
				Save(languageUse);
				
				// Records lblCoverLtName's text as the cover-letter file name for that language,
				// with an empty string as the second argument.
				BrilaBex.DBUtils.CandidateResumeUploadStatusDBUtils.UpdateResume(this.candidateSid, "", this.lblCoverLtName.Text, languageUse);
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
	 	}

		/// <summary>
		/// Only "Eng" or "Chin" selects a field, but the candidate is updated and stored in session
		/// as "CANDIDATE" in either case. Nothing happens when objCandidate is null, for example
		/// when Page_Load found no session sid.
		/// </summary>
		private void Save(string coverletterLanguage)
		{
			if(this.objCandidate != null)
			{
				if (coverletterLanguage == languageEng)
				{
					this.objCandidate.CoverLetter = this.txtCoverLetter.Text;
				}
				else if (coverletterLanguage == languageChin)
				{
					this.objCandidate.CoverLetterChinese = this.txtCoverLetter.Text;
				}
				
				BrilaBex.DBUtils.CandidateDBUtil.UpdateCandidate(objCandidate);
				RetrieveCandidateInfo candidateInfo = new RetrieveCandidateInfo(Session);
				int candidateSid = candidateInfo.RetrieveCandidateSid();
				BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE", Session, objCandidate);

				// The completion step is recorded only for non-empty text, under the current
				// lingo.
				if(txtCoverLetter.Text.Length != 0)
					BrilaBex.DBUtils.AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(candidateSid,"Cover Letter",true,0, lingo);
			}
		}

		/// <summary>
		/// Passes values of at most 4000 characters: 4000 passes, 4001 fails.
		/// </summary>
		protected void TextValidate (object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			args.IsValid = ( args.Value.Length <= 4000 );
		}

		/// <summary>
		/// Acts only when resumeParser was created earlier in the same request and extracted text.
		/// It writes that text to the English field of the candidate held in session under
		/// "CANDIDATE".
		/// </summary>
		private void UpdateCoverLetter(string lingo)
		{
			if (this.resumeParser != null )
			{
				if ( this.resumeParser.DocumentText.Length > 0 )
				{
					//checking candidate sid
					int candidateSid = Convert.ToInt32 (BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));

					//checking candidate entity
					candidate = (Brilabex.Admin.Biz.Entity.Candidate)BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE", Session);
					candidate.CoverLetter = this.resumeParser.DocumentText; 
					//update candidate table
					BrilaBex.DBUtils.CandidateDBUtil.UpdateCandidate(candidate);
					//update Advance Resume table
					BrilaBex.DBUtils.AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(candidateSid,"Cover Letter",true,0, lingo);
				}
			}
		}
		#endregion

		#region private events
		/// <summary>
		/// Selects radEng, the other-language option, so an English page uploads as "Chin" and any
		/// other page as "Eng". The Chinese-upload button below selects the page's own language in
		/// the same way.
		/// </summary>
		private void btnUpdateEng_Click(object sender, System.EventArgs e)
		{
			radChin.Checked = false;
			radEng.Checked = true;

			if(lingo == lingoEng)
			{
				btnUpdate_Click(coverletterEngPath, languageChin);
			}
			else
			{
				btnUpdate_Click(coverletterEngPath, languageEng);
			}
		}

		private void btnUpdateChin_Click(object sender, System.EventArgs e)
		{	
			radEng.Checked = false;
			radChin.Checked = true;
			if(lingo == lingoEng)
			{
				btnUpdate_Click(coverletterChinPath, languageEng);
			}
			else
			{
				btnUpdate_Click(coverletterChinPath, languageChin);
			}
		}
		
		private void btnUpdate_Click(System.Web.UI.HtmlControls.HtmlInputFile coverletterPath, 
			string language)
		{
			// After the null check, an empty post (a zero-length stream) does nothing.
			if (coverletterPath == null)
			{
				throw new ArgumentNullException("coverletter path should not be null");
			}
			lblException.Text = "";

			// The folder for saved files and an extra suffix come from the appSettings keys
			// "ResumeSavedPath" and "ResumeExtraPostfix".
			string savedPath = System.Convert.ToString(ConfigurationSettings.AppSettings["ResumeSavedPath"]);
			string resumePostfix = System.Convert.ToString(ConfigurationSettings.AppSettings["ResumeExtraPostfix"]);

			if (coverletterPath.PostedFile.InputStream.Length > 0)
			{
				//checking candidate sid
				int candidateSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));		
				if(candidateSid == 0)
				{
					return;
				}
				// A new parser is created per upload, and its DocumentText fills the text box
				// further down.
				resumeParser = new BrilaBex.BusinessRules.CandidateResumeParser();
				string filePath = coverletterPath.PostedFile.FileName;
				string fileExtension = GetFileExtension(coverletterPath.PostedFile.FileName);

				// Strips any client-side folder: "C:\docs\letter.doc" gives "letter.doc". With no
				// backslash, LastIndexOf returns -1 and the whole name is kept.
				string origFileName = filePath.Substring(filePath.LastIndexOf("\\") + 1, filePath.Length - filePath.LastIndexOf("\\") - 1);
				string hardFileExt = "";
					
				if (origFileName.IndexOf(".")>=0) 
				{
					hardFileExt = origFileName.Substring(origFileName.LastIndexOf(".") + 1, origFileName.Length - origFileName.LastIndexOf(".") - 1);
				}
				// Example: folder S, sid 42, language "Chin", file "letter.doc" and suffix P give
				// "S\42Chin.doc.P.cov". A name with no dot gives an empty extension and
				// "S\42Chin..P.cov". Each candidate and language maps to one file name.
				string saveAs = savedPath + "\\" + candidateSid.ToString() + language + "." + hardFileExt + "." + resumePostfix + "." + "cov";

				coverletterPath.PostedFile.SaveAs(saveAs);

				// PDF and DOC files, matched case-insensitively, are copied with overwrite to
				// TempFileLocation as "{sid}scirectemp.{ext}", and the parser reads that copy
				// instead.
				if (hardFileExt.ToLower() == "pdf" || hardFileExt.ToLower() == "doc")
				{
					string saveAsTemp = string.Format("{0}\\{1}scirectemp.{2}", ConfigurationSettings.AppSettings["TempFileLocation"], candidateSid, hardFileExt);
					File.Copy(saveAs, saveAsTemp, true);
					saveAs = saveAsTemp;
				}

				// fileExtension comes from GetFileExtension on the full posted name, not from
				// hardFileExt.
				coverLetter = resumeParser.LoadStreamForReUpload(saveAs, fileExtension);
				
				if (coverLetter != null)
				{
					lblException.Text = "Please select a valid file to Upload";
				}

				//show Coverletter Details
				SetupPage(origFileName);
				
				//update on screen
				txtCoverLetter.Text = resumeParser.DocumentText;				
				
				//save to database
				SaveAndUpdate();
			}
		}

		/// <summary>
		/// Does nothing unless this button is the checked one. It reloads the candidate and shows
		/// the page-language letter with its details; if there is none, it clears the box and the
		/// name and date labels.
		/// </summary>
		private void radChin_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radChin.Checked == true)
			{
				objCandidate = BrilaBex.DBUtils.CandidateDBUtil.RetrieveCandidate(this.candidateSid,this.GetGlobalResourceObject("Resources","Lingo").ToString());	

				if(lingo == lingoEng)
				{
					if(objCandidate != null && objCandidate.CoverLetter.Length > 0 )
					{
						txtCoverLetter.Text = objCandidate.CoverLetter;
						ShowCoverLtDetails(objCandidate, languageEng);
						return;
					}
				}
				else
				{
					if(objCandidate != null && objCandidate.CoverLetterChinese.Length > 0 )
					{
						txtCoverLetter.Text = objCandidate.CoverLetterChinese;
						ShowCoverLtDetails(objCandidate, languageChin);				
						return;
					}
				}
				lblCoverLtName.Text = string.Empty;
				lblCoverLtUploadedDate.Text = string.Empty;
				txtCoverLetter.Text = string.Empty;
			}
		}

		/// <summary>
		/// Mirrors radChin_CheckedChanged for the other language: it shows the Chinese text on an
		/// English page and the English text otherwise.
		/// </summary>
		private void radEng_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radEng.Checked == true)
			{
				objCandidate = BrilaBex.DBUtils.CandidateDBUtil.RetrieveCandidate(this.candidateSid,this.GetGlobalResourceObject("Resources","Lingo").ToString());	

				if(lingo == lingoEng)
				{
					if(objCandidate != null && objCandidate.CoverLetterChinese.Length > 0 )
					{
						txtCoverLetter.Text = objCandidate.CoverLetterChinese;
						ShowCoverLtDetails(objCandidate, languageChin);
						return;
					}
				}
				else
				{
					if(objCandidate != null && objCandidate.CoverLetter.Length > 0 )
					{
						txtCoverLetter.Text = objCandidate.CoverLetter;
						ShowCoverLtDetails(objCandidate, languageEng);	
						return;
					}
				}
				lblCoverLtName.Text = string.Empty;
				lblCoverLtUploadedDate.Text = string.Empty;
				txtCoverLetter.Text = string.Empty;
			}
		}

		/// <summary>
		/// Returns the text after the last '.'. With no dot, LastIndexOf gives -1, so the whole
		/// name comes back: "readme" gives "readme".
		/// </summary>
		public string GetFileExtension(string fileName)
		{
			return fileName.Substring(fileName.LastIndexOf('.') + 1);
		}
		#endregion

		#region common variables
		/// <summary>
		/// These fields live for one request. resumeParser is set only during an upload, and
		/// candidateSid and lingo are set by Page_Load when the session has a sid.
		/// </summary>
		private BrilaBex.BusinessRules.CandidateResumeParser resumeParser = null;
		int candidateSid = 0;
		string lingo = string.Empty;
		#endregion

	}
}
