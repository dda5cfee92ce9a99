/*
 * Shows a candidate's Octopus membership credentials and lets them save new ones. On the first
 * request, Page_Load reads the candidate sid from session and fills the card, membership, identity
 * and passport inputs from the stored record. On submit, numberValidator's server check must pass
 * first: it requires card and membership numbers and at least one of identity or passport. The
 * submit handler then copies the non-empty inputs into a new credentials entity, inserts it, and
 * raises a client alert.
 */
namespace UI.Candidate.Octopus
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
 	using System.Xml.XPath;

	using BrilaBex.DBUtils;
	using BrilaBex.CommonClasses;
	using com.brilabex.template;

	/// <summary>
	/// Summary description for OctopusMemberCredentials.
	/// </summary>
	public class OctopusMemberCredentials : System.Web.UI.Page
	{
		/// <summary>
		/// Holds the session candidate sid boxed as an int. Fields are rebuilt on each request, so
		/// every handler re-reads the sid from session.
		/// </summary>
		private object sessionCandidateSid =null ;
		private string companyTitle = string.Empty;
		private string positionTitle = string.Empty;
		protected System.Web.UI.HtmlControls.HtmlInputText txtCardNumber;
		protected System.Web.UI.HtmlControls.HtmlInputText txtMembershipNumber;
		protected System.Web.UI.HtmlControls.HtmlInputText txtIdentityNumber;
		protected System.Web.UI.HtmlControls.HtmlInputText txtPassportNumber;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.CustomValidator numberValidator;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected System.Web.UI.WebControls.Label lblOutput;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				sessionCandidateSid = Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
				System.Collections.ArrayList arrayList = MembershipCredentialsDBUtil.GetCompanyInfo(Convert.ToInt32(sessionCandidateSid));
				Brilabex.Admin.Biz.Entity.Position positionEntity = new Brilabex.Admin.Biz.Entity.Position();
				if (arrayList.Count != 0)
				{
                    positionEntity = (Brilabex.Admin.Biz.Entity.Position)arrayList[0];
				}
				// The sid is round-tripped through ToString and int.Parse. The returned entity's
				// four fields are copied straight into the inputs.
				Brilabex.Admin.Biz.Entity.OctopusMembershipCredentials membershipCredentials = MembershipCredentialsDBUtil.GetOctopusMembershipCredentialsInfo(int.Parse(sessionCandidateSid.ToString())); 
				txtCardNumber.Value = membershipCredentials.CardNumber;
				txtMembershipNumber.Value = membershipCredentials.MembershipNumber;
				txtIdentityNumber.Value = membershipCredentials.IdentityNumber;
				txtPassportNumber.Value =membershipCredentials.PassportNumber;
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
			this.numberValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.numberValidator_ServerValidate);
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region public methods
		
		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			// IsValid reflects numberValidator_ServerValidate, which ASP.NET runs before this
			// Click handler when the button causes validation.
			if (Page.IsValid)
			{
				sessionCandidateSid = Convert.ToInt32(BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
				Brilabex.Admin.Biz.Entity.OctopusMembershipCredentials octopusMembershipCredentials = new Brilabex.Admin.Biz.Entity.OctopusMembershipCredentials();
				if(sessionCandidateSid != null)
				{
					octopusMembershipCredentials.CandidateSid = Convert.ToInt32(sessionCandidateSid);
					// Empty inputs are left unset on the new entity, so only filled fields carry
					// values into the insert.
					if (txtCardNumber.Value != "")
						octopusMembershipCredentials.CardNumber = txtCardNumber.Value;
					if (txtMembershipNumber.Value != "")
						octopusMembershipCredentials.MembershipNumber= txtMembershipNumber.Value;
					if (txtIdentityNumber.Value != "")
						octopusMembershipCredentials.IdentityNumber = txtIdentityNumber.Value;
					if (txtPassportNumber.Value != "")
						octopusMembershipCredentials.PassportNumber= txtPassportNumber.Value;
					MembershipCredentialsDBUtil.InsertMembershipCredentialsInfo(octopusMembershipCredentials);
					string sMsg = "You succesfully entered your credentials";
					MessageBox.CreateMessageAlert(this,sMsg,"confirmCanCred");	
				}					
			}
		}
		
		public void GetCompanyName()
		{
			Response.Write(companyTitle);
		}

		public void GetPositionName()
		{
			Response.Write(positionTitle);
		}
		
		/// <summary>
		/// Checks run in order and stop at the first failure, so only one message shows. Example:
		/// card filled, membership empty, identity and passport both empty gives the membership
		/// message.
		/// </summary>
		private void numberValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// Clearing first means a passing validation leaves no old message on the label.
			lblOutput.Text = "";
			if (txtCardNumber.Value == "")
			{
				args.IsValid = false;
				lblOutput.Text = "Please fill in Card Number field";
			}
			else if (txtMembershipNumber.Value == "")
			{
				args.IsValid = false;
				lblOutput.Text = "Please fill in Memebrship Number field";
			}
			else if (txtIdentityNumber.Value==""  && txtPassportNumber.Value =="")
			{
				args.IsValid = false;
				lblOutput.Text = "Please fill in Identity or Passport Number field";
			}
		}
		#endregion
	}
}
