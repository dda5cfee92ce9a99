/*
 * Lets a candidate pick a reward partner from a grid of radio-button rows. It saves the choice
 * when it differs from the partner in session, then redirects to a destination taken from the
 * query string. Page_Load runs before the button's Click handler, so it fills currentRTPSid and
 * destinationURL, which btnSelectRTP_Click later reads. It also fills the three public title
 * strings for the markup. The grid is bound only on the first request, so the posted radio states
 * reach the click handler.
 */
namespace BrilaBex.UI.Candidate
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections;
	using BrilaBex.CommonClasses;
	
	/// <summary>
	/// Summary description for Default.RTP.Selection.
	/// </summary>
	public class DefaultRTPSelection : System.Web.UI.Page
	{
		/// <summary>
		/// Query-string keys: "destination1" gives the base redirect URL, and "destination" is
		/// appended to it as a parameter of its own.
		/// </summary>
		public const string QRYSTRING_REDIRECT_PAGE = "destination";
		public const string QRYSTRING_REDIRECT_PAGE1 = "destination1";
		private string destinationPage = string.Empty;
		private string destinationPage1 = string.Empty;
		private string destinationURL = string.Empty;
		private int jobSid = 0;
		public string jobTitle = string.Empty;
		public string currentRTPTitle = string.Empty;
		public string assignedRTPTitle = string.Empty;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.DataGrid dgRTPList;
        protected System.Web.UI.WebControls.Button btnSelectRTP;

		private int currentRTPSid = 0;
		
		#region Page_Load
		private void Page_Load(object sender, System.EventArgs e)
		{
			string lingoKeyWord = this.GetGlobalResourceObject("Resources","Lingo").ToString();

			if (Request.QueryString[QRYSTRING_REDIRECT_PAGE1]!=null)	// if the destination page are passed in
				destinationPage1 = Request.QueryString[QRYSTRING_REDIRECT_PAGE1];

			if (Request.QueryString[QRYSTRING_REDIRECT_PAGE]!=null)	// if the destination page are passed in
				destinationPage = Request.QueryString[QRYSTRING_REDIRECT_PAGE];

			// Example: destination1 "Next.aspx?a=1" and destination "Home.aspx" give
			// "Next.aspx?a=1&destination=Home.aspx". With no destination the URL is destination1
			// alone, and it is empty when neither key is passed.
			if (destinationPage.Length>0)
				destinationURL = destinationPage1 + "&destination=" + destinationPage;
			else
				destinationURL = destinationPage1;

			if (Request.QueryString.Get("positionSid") != null)
			{
				// int.Parse throws on a non-numeric positionSid, and only the first position
				// returned supplies jobTitle.
				jobSid = int.Parse(Request.QueryString.Get("positionSid"));
				System.Collections.ArrayList arrPositionInfo = BrilaBex.DBUtils.CompanyDBUtil.retrievePosition(jobSid, lingoKeyWord);
				if (arrPositionInfo!=null && arrPositionInfo.Count > 0)
				{
					Brilabex.Admin.Biz.Entity.Position positionEntity = (Brilabex.Admin.Biz.Entity.Position)arrPositionInfo[0];
					jobTitle = positionEntity.positionName;
				}
			}
			// Both sids come from session values converted by GeneralUtil, and the partner list is
			// retrieved for these two.
			currentRTPSid = GeneralUtil.GetRTPSid(BrilaBexCommonSession.BrilaBexSession.GetCandidateRTPSession());
			int assignedRTPSid = GeneralUtil.GetRTPSid(BrilaBexCommonSession.BrilaBexSession.GetRTPNameSession());
			ArrayList arrRTP = BrilaBex.DBUtils.RewardPartnerDBUtil.RetrieveDefaultRTPProgramInfo(currentRTPSid, assignedRTPSid);

			for (int i = 0; i < arrRTP.Count; i++)
			{
				Brilabex.Admin.Biz.Entity.RewardPartner r = (Brilabex.Admin.Biz.Entity.RewardPartner) arrRTP[i];

				// Because of the else-if, a partner matching both sids sets only currentRTPTitle,
				// and assignedRTPTitle stays empty.
				if (currentRTPSid == r.Sid)
				{
					currentRTPTitle = r.ProviderName;
				}
				else if (assignedRTPSid == r.Sid)
				{
					assignedRTPTitle = r.ProviderName;
				}
			}	
			
			if (arrRTP.Count > 0 && !IsPostBack) // re-binding on postback lost the chosen radio button
			{
				dgRTPList.DataSource = arrRTP;
				dgRTPList.DataBind();			
			}

			// Column 2 is hidden on every request, whether or not the grid was bound.
			dgRTPList.Columns[2].Visible = false;
		}
		#endregion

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
			this.dgRTPList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgRTPList_ItemDataBound);
			this.btnSelectRTP.Click += new System.EventHandler(this.btnSelectRTP_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region Methods

		private void dgRTPList_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			try
			{
				// Header, footer and separator rows carry no rbRTP control, so they are skipped.
				switch (e.Item.ItemType)
				{
					case ListItemType.Header:
					case ListItemType.Footer:
					case ListItemType.Separator:
						return;
				}

				RadioButton i = (RadioButton)e.Item.FindControl("rbRTP");
				if (i != null)
				{
					// Each row's radio button calls the client function MakeRbChecked with its own
					// ClientID when clicked.
					string sScript = "javascript:MakeRbChecked('"+ i.ClientID +"');";
					i.Attributes.Add("OnClick", sScript);
				}					
				
			}
			catch (Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		
		private void btnSelectRTP_Click(object sender, System.EventArgs e)
		{
			int selectedRTPSid = 0;

			// Takes the sid from the "sid" label of the first checked row. If no row is checked,
			// selectedRTPSid stays 0 and is compared and saved as 0.
			for (int i = 0; i < dgRTPList.Items.Count; i++)
			{
				DataGridItem dgi = dgRTPList.Items[i];
				Label lblSid = (Label)dgi.FindControl("sid");
				RadioButton rbRTP = (RadioButton)dgi.FindControl("rbRTP");

				if ( (rbRTP != null) && (rbRTP.Checked) && (lblSid != null) )
				{
					selectedRTPSid = Convert.ToInt32(lblSid.Text);
					break;
				}
			}

			if (currentRTPSid != selectedRTPSid)
			{
                // Writes the new partner sid and its keyword to the database, then mirrors the
                // keyword into Session["CANDIDATE_RTP"] so later requests see the change.
                int candidateSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
                string candidateReferredKeyWord = GeneralUtil.GetRTPNameKeyWord(selectedRTPSid);
                BrilaBex.DBUtils.RewardPartnerDBUtil.UpdateCandidateRTPSidInfo(candidateSid, selectedRTPSid, candidateReferredKeyWord);
                Session["CANDIDATE_RTP"] = GeneralUtil.GetRTPNameKeyWord(selectedRTPSid);
			}

			// Redirects only to a non-empty URL that passes IsLocalUrl. Passing false lets the
			// page finish its lifecycle instead of ending the response at once.
			if (destinationURL.Length>0 && IsLocalUrl(destinationURL))
				Response.Redirect (destinationURL,false);
		}

		private static bool IsLocalUrl(string url)
		{
			string path = url;
			int end = path.IndexOfAny(new char[] { '?', '#' });
			if (end >= 0)
				path = path.Substring(0, end);
			if (path.StartsWith("~"))
				path = path.Substring(1);
			foreach (char c in path)
			{
				if (c < ' ' || c == '\\' || c == ':')
					return false;
			}
			return !path.StartsWith("//");
		}
		#endregion
	}
}
