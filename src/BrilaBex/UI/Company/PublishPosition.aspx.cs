/*
 * Final wizard step: the company decides whether a position is published and sees the public link
 * for it. Page_Load can take a PositionSid from the query string, and only if that position
 * belongs to the signed-in user's company does it become the session's current position. Then a
 * position id in session is required, and on first load the link, the minimum-requirement notice
 * and the Yes/No choice are filled from the session position. btnNext_Click reloads the G and R
 * count, calls Save to turn the choice into a status and publish flag and persist them, handles
 * first activation (timestamp, default weights, notice email), and redirects according to status.
 * The session POSITION object is the state each step reads and replaces.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;

using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

namespace BrilaBex.UI.Company
{
	/// <summary>
	/// Summary description for PublishPosition.
	/// </summary>
	public class PublishPosition : BaseCompany
	{
		
        protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected System.Web.UI.WebControls.RadioButton radYes;
		protected System.Web.UI.WebControls.RadioButton radNo;
		protected System.Web.UI.WebControls.Image imgQuestion;
		protected System.Web.UI.WebControls.Button btnNext;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.TextBox txtUrl;
		protected com.brilabex.template.MasterPage MPContainer;
		protected System.Web.UI.WebControls.Label lblCurrentPosition;
		protected System.Web.UI.WebControls.Label lblMinimumRequirement;
		/// <summary>
		/// A new page object serves each request, so this starts at 0 on every postback. Save
		/// relies on it, so btnNext_Click must reload it before calling Save.
		/// </summary>
		private int gAndRCount = 0;
		private int jobId;
		private string companyName;
		private string positionName;

		private void Page_Load(object sender, System.EventArgs e)
		{
			this.Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");
			string lingo = GetGlobalResourceObject("Resources","Lingo").ToString();
			string positionNum = string.Empty;
			object PositionSid = Request.QueryString["PositionSid"];
			companyName = Session["CompanyName"].ToString();
			if(PositionSid!=null) positionNum = PositionSid.ToString();

			//if it's New
			if(positionNum.Length>0)
			{
				int jobSid = Convert.ToInt32(positionNum);
				Brilabex.Admin.Biz.Entity.Position position = CompanyDBUtil.RetrievePosition(jobSid, "", lingo);
				Brilabex.Admin.Biz.Entity.CompanyUsers user = GetCompanyUsersFromsession();
				// Both company ids are compared as Int64. A PositionSid from the query string that
				// belongs to another company is not put into session, and the page falls back to
				// whatever position session already holds.
				if (null != position && null != user && Convert.ToInt64(position.CompanySid) == Convert.ToInt64(user.CompanySid))
				{
					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION_SID",Session,int.Parse(positionNum)); 
					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem(
						Constants.CompanySessionConstants.POSITION, Session, position);
				}
			}

			lblCurrentPosition.Text = Session["CURRENT_JOB_POSITION_NAME"].ToString();
			positionName = lblCurrentPosition.Text;

			object objCompanyPositionSid = null;
			objCompanyPositionSid = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem(
				Constants.CompanySessionConstants.POSITION_SID, Session);
			if (objCompanyPositionSid != null)
			{
				jobId = Convert.ToInt32(objCompanyPositionSid.ToString());
			}

			// With no position id the user is sent to the title page. The else branch keeps the
			// rest from running even though the redirect does not end the request.
			if (null == objCompanyPositionSid)
			{
				Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx", false);
			}
			else 
			{
				try
				{
					ShowHelp(Constants.Preferences.PUBLISH_POSITION, this);
        
					if (!IsPostBack)
					{
						Brilabex.Admin.Biz.Entity.Position position = GetPositionFromsession();

						// jobId is replaced by the session position's Sid, so the link is built
						// from the position object and not from the raw session id.
						jobId = Convert.ToInt32(position.Sid);

						string redirectSiteUrl = ConfigurationManager.AppSettings["RedirectSiteURL"].ToString();
						// Maps the resource lingo, compared in lower case, to a digit in the link:
						// en-us becomes 1, zh-cn becomes 2, and anything else becomes 0.
						string fixLing = "0";
						if (lingo.ToLower() ==  "en-us") {
							fixLing = "1";
						}
						else if (lingo.ToLower() ==  "zh-cn") {
							fixLing = "2";
						}
						
						string linkText = "";
						string linkURL = "";
						linkText = companyName + "_" + positionName + "_job" + jobId + "-" + fixLing + ".aspx";
						// Example: company Co, position Dev, jobId 42 and en-US give
						// Co_Dev_job42-1.aspx, which UrlEncode leaves as it is and which is
						// appended after a slash to RedirectSiteURL. The Replace calls turn the
						// lower-case %3d and %26 that UrlEncode emits back into = and &.
						linkURL = redirectSiteUrl + "/" + System.Web.HttpUtility.UrlEncode(linkText).Replace("%3d","=").Replace("%26","&");
					
						txtUrl.Text = linkURL;


						if (null != position)
						{
							gAndRCount = CompanyDBUtil.GetGAndRInfo(position.Sid);
							// With no G and R rows the user is shown the minimum-requirement text.
							// Save also refuses to publish while the count is 0.
							if (gAndRCount == 0)
								lblMinimumRequirement.Text = GetLocalResourceObject("Aminimum.Text").ToString();
							if (!position.IsReadyToPublish)
							{
								radYes.Checked = position.IsReadyToPublish;
								
								BrilaBexCommonSession.BrilaBexSession.SetCompanyItem(
									Constants.CompanySessionConstants.POSITION, Session, position);

							}
							else
							{
								radYes.Checked = true;
							}

							
							// The two radio buttons always show opposite states of
							// IsReadyToPublish.
							radNo.Checked = !radYes.Checked;
						}
					}
				}
				catch(Exception ex)
				{
					ErrorHandler.HandleError(ex);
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
		#region Methods
		private Brilabex.Admin.Biz.Entity.Position GetPositionFromsession()
		{
			Brilabex.Admin.Biz.Entity.Position position=null;
			try
			{
				object position1=null;
				position1=BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION",Session);
				if (null!=position1)
				{
					try
					{
						position=(Brilabex.Admin.Biz.Entity.Position)position1;
					}
					catch(Exception exc)
					{
						ErrorHandler.HandleError(exc);
					}
				}
			}
			catch(Exception exc)
			{
				ErrorHandler.HandleError(exc);
			}
			return position;
		}

		/// <summary>
		/// A Closed position only has its publish flag toggled and keeps its status. Otherwise Yes
		/// publishes only when the status is not Active, Selecting or Shortlisting, the G and R
		/// count is above 0, and the company has posting balance left. The status then becomes
		/// Active if a long list exists and Posted if not, and a posting-status row is recorded. No
		/// clears the flag and sets the status to Not Posted. The method returns false only when
		/// the balance is short or an exception occurs.
		/// </summary>
		public bool Save(string lingo)
		{
			bool flag=true;
			try
			{
				Brilabex.Admin.Biz.Entity.Position position=GetPositionFromsession();
				if(null!=position)
				{
					if (position.Status == "Closed")
					{
						if (radYes.Checked) 
						{
							position.IsReadyToPublish = true;
						}
						else if (radNo.Checked) 
						{
							position.IsReadyToPublish = false;
						}
					}
					else 
					{
						if (radYes.Checked && position.Status != "Active" && position.Status != "Selecting" && position.Status != "Shortlisting" && gAndRCount > 0)
						{
							if (CompanyDBUtil.RetrieveJobPostingBalance(position.CompanySid) > 0)
							{
								position.IsReadyToPublish = true;
								Brilabex.Admin.Biz.Entity.CompanyOpenPositions objCompanyOpenPositions = CompanyDBUtil.GetCompanyOpenPositions(position.Sid);
								if(objCompanyOpenPositions.IsLongListExists)
								{
									position.Status = "Active";
								}
								else
								{
									position.Status = "Posted";
								}
								//Update the PostingStatus table to say one job has been posted
								InsertPostingStatus(position);

							}
							else
							{
								// Balance exhausted: an alert is shown and false is returned. The
								// position is still written back below, without publish changes.
								BrilaBex.CommonClasses.MessageBox.CreateMessageAlert(this, this.GetLocalResourceObject("NotEnough.text").ToString(),"strKey2");
								flag=false;
							}
						}
						else if (radNo.Checked)
						{
							position.IsReadyToPublish = false;
							position.Status = "Not Posted";
						}

					}

					// The returned position replaces the session copy, so later reads see what the
					// database stored.
					position = CompanyDBUtil.updatePosition(position, lingo);
					
					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem(
						Constants.CompanySessionConstants.POSITION, Session, position);
				}
			}
			catch(Exception exc)
			{
				ErrorHandler.HandleError(exc);
				flag=false;
			}
			return flag;
		}
		#endregion Methods
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		private void btnNext_Click(object sender, System.EventArgs e)
		{
		
			string lingo = GetGlobalResourceObject("Resources","Lingo").ToString();
			try
			{
				if(Page.IsValid)
				{
					Brilabex.Admin.Biz.Entity.Position objPosition = GetPositionFromsession();
					// Refreshed here because the field is 0 on a postback, and both Save and the
					// redirect rules below depend on it.
					gAndRCount = CompanyDBUtil.GetGAndRInfo(objPosition.Sid);
					if(radNo.Enabled&&radYes.Enabled)
					{
						// Read before Save so that a first activation can be detected. A MinValue
						// ActivationTime means the position was never activated.
						bool neverActivated = objPosition.ActivationTime==System.DateTime.MinValue;
						if(!Save(lingo))
						{
							return;
						}
						// First activation only: stamp the time, persist it, set the default
						// weights and email the new-job notice. A position that was activated
						// before skips all of this.
						if(neverActivated && radYes.Checked)
						{
							Brilabex.Admin.Biz.Entity.Position published = GetPositionFromsession();
							if(null != published && published.IsReadyToPublish)
							{
								published.ActivationTime=System.DateTime.Now;
								published = CompanyDBUtil.updatePosition(published, lingo);
								BrilaBexCommonSession.BrilaBexSession.SetCompanyItem(
									Constants.CompanySessionConstants.POSITION, Session, published);
								CompanyDBUtil.SetDefaultGRWCWeight(published.Sid);

								//  send email template after activation
								SendNewJobConfirmationEmail(published);
							}
						}
					}

					bool isShortList = false;
					// Positions in Selecting or Shortlisting go to their candidate list at item
					// index 0 and bypass the thank-you page.
					if (objPosition.Status == "Selecting")
					{
						isShortList = true;
						Response.Redirect(String.Format("{0}?positionSid={1}&itemIndex={2}",
							ResolveUrl("~/UI/Company/OpenJob/CandidateShortList.aspx"), objPosition.Sid,0), false);
					}
					else if (objPosition.Status == "Shortlisting")
					{
						isShortList = true;
						Response.Redirect(String.Format("{0}?positionSid={1}&itemIndex={2}",
							ResolveUrl("~/UI/Company/OpenJob/ActivatedShortList.aspx"), objPosition.Sid,0), false);
						
					}
					
					if (!isShortList)
					{
						// Yes with a G and R count of 0 produces no redirect, so the user stays on
						// this page with the minimum-requirement message.
						if (radYes.Checked && gAndRCount > 0)
						{
							Response.Redirect("~/UI/Company/ThankYou.aspx", false);
						}
						else if (radNo.Checked)
						{
							Response.Redirect("~/UI/Company/ThankYou.aspx", false);
						}
					}
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
		
			try
			{
				if(Page.IsValid)
				{
					if(radNo.Enabled&&radYes.Enabled)
					{
					} 
					Response.Redirect("~/UI/Company/OpenJob/KeySelectionCriteriaConfirmation.aspx", false);
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// The notice goes to the toOpenJobsEmailAddress configuration value. If that value is
		/// missing or empty, or the NewJobNotice template is absent, no email is sent.
		/// </summary>
		private void SendNewJobConfirmationEmail(Brilabex.Admin.Biz.Entity.Position position)
		{
			//  retrieve to address
			object objConfigItem = null;
			Brilabex.Admin.Biz.Entity.Configuration objConfig = null;
			string strAdminToAccountEmailAddress = string.Empty;

			objConfigItem = Global.Configuration["toOpenJobsEmailAddress"];
			if (null != objConfigItem)
			{
				objConfig = (Brilabex.Admin.Biz.Entity.Configuration)objConfigItem;
				strAdminToAccountEmailAddress = Convert.ToString(objConfig.ConfigValue);
			}
			
			if (strAdminToAccountEmailAddress.Length > 0)
			{
				Brilabex.Admin.Biz.Entity.MailMessages mailMessages = (Brilabex.Admin.Biz.Entity.MailMessages)Global.MailMessages["NewJobNotice"];

				if (null != mailMessages)
				{
					string mailMessage = GeneralUtil.CreateNewJobNotificationEmail(mailMessages.MailMessage, position);
					string mailSubject = mailMessages.MailSubject;
                
					Email.SendHtmlMail(strAdminToAccountEmailAddress, mailSubject, mailMessage);
				}
			}
		}

		/// <summary>
		/// Example user name: first A, middle empty, last B gives "A B". A non-empty middle name
		/// adds one more word between them. The final argument 0 is passed unchanged to
		/// insertPostingStatus.
		/// </summary>
		private void InsertPostingStatus(Brilabex.Admin.Biz.Entity.Position position)
		{
			Brilabex.Admin.Biz.Entity.CompanyUsers user = GetCompanyUsersFromsession();

			Brilabex.Admin.Biz.Entity.PostingStatus postingStatus = new Brilabex.Admin.Biz.Entity.PostingStatus();

			postingStatus.CompanySid = user.CompanySid;
			postingStatus.UserID = user.Sid;
			postingStatus.UserName = user.FirstName + " " + (user.MiddleName == "" ? "" : user.MiddleName + " ") + user.LastName;

			postingStatus.JobID = position.Sid;
			postingStatus.JobTitle = position.positionName;

			CompanyDBUtil.insertPostingStatus(postingStatus, 0);

		}

		/// <summary>
		/// Returns null when the session holds no COMPANY item or the item is not a CompanyUsers.
		/// The failed cast goes to ErrorHandler.
		/// </summary>
		private Brilabex.Admin.Biz.Entity.CompanyUsers GetCompanyUsersFromsession()
		{
			Brilabex.Admin.Biz.Entity.CompanyUsers newItem = null;
			try
			{
				object currentItem = null;
				currentItem = BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("COMPANY", Session);
				if (null != currentItem) 
				{
					try
					{
						newItem = (Brilabex.Admin.Biz.Entity.CompanyUsers)currentItem;
					}
					catch(Exception exc)
					{
						ErrorHandler.HandleError(exc);
					}
				}
			}
			catch(Exception exc)
			{
				ErrorHandler.HandleError(exc);
			}
			return newItem;
		}

		

	}
}
