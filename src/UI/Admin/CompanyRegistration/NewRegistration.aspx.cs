/*
 * Runs the first step of company registration. It loads the country and province lists on the
 * first visit and reloads the provinces whenever the country changes; the same change also
 * captures any chosen logo file. On Next, valid values go into Context.Items for the page that
 * Server.Transfer runs next, in this same request. The raw phone, fax, description and location
 * ids go into the Session so that later requests can still read them.
 */
namespace UI.Admin.CompanyRegistration
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using BrilaBex.CommonClasses;

	public class NewRegistration : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtCompanyname;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox txtDivision;
		protected System.Web.UI.WebControls.TextBox txtAddress;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox txtAddress1;
		protected System.Web.UI.WebControls.TextBox txtAddress2;
		protected System.Web.UI.WebControls.TextBox txtCity;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox txtZip;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.TextBox txtPh1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.TextBox txtPh2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
		protected System.Web.UI.WebControls.TextBox txtPh3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
		protected System.Web.UI.WebControls.TextBox txtExt;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
		protected System.Web.UI.WebControls.TextBox txtFax1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator7;
		protected System.Web.UI.WebControls.TextBox txtFax2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator8;
		protected System.Web.UI.WebControls.TextBox txtFax3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator9;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.WebControls.Label lblUniquecompany;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.MasterPage MPContainer;
		protected scirecdotnet.Web.DropDownLists.WebDropDownList_CountryMaster cmbCountry;
		protected scirecdotnet.Web.DropDownLists.WebDropDownList_ProvinceMaster cmbStates;
		protected System.Web.UI.WebControls.TextBox txtCompanyDescription;
		protected System.Web.UI.WebControls.Label lblException;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected System.Web.UI.WebControls.Image imgCompanyLogo;
		protected com.brilabex.template.ContentRegion body;
		protected System.Web.UI.WebControls.CustomValidator validateCompanyDescription;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divImagePath;
		protected System.Web.UI.HtmlControls.HtmlInputFile companyLogo;
		
      	#region Intialization
		private void Page_Load(object sender, System.EventArgs e)
		{
			companyLogo.EnableViewState = true;
			// Adds a hidden field named by the page's post-event-source constant (the
			// `__EVENTTARGET` field), with the default value "btnNext".
			this.Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");
            // The dropdowns are filled only on the first visit; after that, their items come back
            // from view state.
            if (!IsPostBack)
            {
                try
                {

                    cmbCountry.Initialize("");
                    cmbCountry.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());

                    // Provinces are filled after the country list is refreshed, using the country
                    // record id that is selected at that point.
                    cmbStates.Initialize("", cmbCountry.SelectedRecordID);
                    cmbStates.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
                }
                catch (Exception ex)
                {
                    // A load failure shows its message but leaves the rest of the form usable.
                    lblException.Text = ex.Message;
                }
            }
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			((ListControl)this.cmbCountry).SelectedIndexChanged += new System.EventHandler(this.cmbCountry_SelectedIndexChanged);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		#region Next
		/// <summary>
		/// Does nothing unless every validator passed, including the 1500-character description
		/// check.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			
			if(this.Page.IsValid)
			{
					Context.Items.Add("companyname",txtCompanyname.Text);			
					Context.Items.Add("division",txtDivision.Text);
					Context.Items.Add("address",txtAddress.Text);
					Context.Items.Add("address1",txtAddress1.Text);
					Context.Items.Add("address2",txtAddress2.Text);
					Context.Items.Add("city",txtCity.Text);
					// Country and state are passed by their display text; their record ids are
					// saved in the session below.
					Context.Items.Add("country",((ListControl)cmbCountry).SelectedItem.Text);
					Context.Items.Add("state",((ListControl)cmbStates).SelectedItem.Text);
					Context.Items.Add("zipcode",txtZip.Text);
					Context.Items.Add("image",imgCompanyLogo.ImageUrl);
					// For example, parts "416", "555", "1234" and ext "22" give
					// "416-555-1234(22)". An empty extension still leaves "()".
					Context.Items.Add("phone",txtPh1.Text+"-"+txtPh2.Text+"-"+txtPh3.Text+"("+txtExt.Text+")");
					Context.Items.Add("fax",txtFax1.Text+"-"+txtFax2.Text+"-"+txtFax3.Text);
                    
					// Session keeps the separate parts, which last past this request, while
					// Context.Items lasts only for this request.
					Session["CompanyDescription"] = txtCompanyDescription.Text.Trim();
					Session["phone1"] = txtPh1.Text;
					Session["phone2"] = txtPh2.Text;
					Session["phone3"] = txtPh3.Text;
					Session["ext"] = txtExt.Text;
					Session["fax1"] = txtFax1.Text;
					Session["fax2"] = txtFax2.Text;
					Session["fax3"] = txtFax3.Text;

                    Session["countrySid"] = cmbCountry.SelectedRecordID;
                    Session["provinceSid"] = cmbStates.SelectedRecordID;
					
					// Runs CreateCompanyUser.aspx within this request, which is why the
					// Context.Items values above can be read there.
					Server.Transfer("~/UI/admin/CompanyRegistration/CreateCompanyUser.aspx");
			}
			
		}
		#endregion
		

		
		#region Event Handlers
		/// <summary>
		/// Runs on a country change. If a file is chosen, the preview is pointed at the client
		/// path, the path is shown HTML-encoded, and the file bytes are put in
		/// Session["COMPANY_LOGO"]. After that the provinces are reloaded for the new country.
		/// </summary>
		private void cmbCountry_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{  
				// Loading Companylogo
				if(companyLogo.Value !="")
				{
					imgCompanyLogo.ImageUrl = companyLogo.Value;
					divImagePath.InnerHtml = HttpUtility.HtmlEncode(companyLogo.Value);
					Session["COMPANY_LOGO"] = FileUploadUtil.GetByteArrayFromFileField(companyLogo);
				}
				else
				{
					imgCompanyLogo.ImageUrl = imgCompanyLogo.ImageUrl;
				}
				//Loading States
                cmbStates.Initialize("", cmbCountry.SelectedRecordID);
                cmbStates.RefreshData(this.GetGlobalResourceObject("Resources", "Lingo").ToString());
			}
			catch(Exception ex)
			{
				// Errors are only logged, so the page shows the form again with the state it had
				// before the change.
				ErrorHandler.HandleError(ex);
			}
		}
		#endregion

		/// <summary>
		/// Length 1500 passes and 1501 fails. Otherwise args.IsValid is left as it came in.
		/// </summary>
		protected void validateCompanyDescription_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			if (txtCompanyDescription.Text.Length > 1500)
			{
				args.IsValid = false;
			}
		}
		
	}
}
