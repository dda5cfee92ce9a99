/*
 * On first load, binds a fixed list of functional specialties to a checkbox list with keys 1 to
 * 15. Next requires at least one checked specialty or the separate "none" box. It then writes the
 * chosen texts and keys into lblMsg; otherwise it shows lblError. Nothing is saved and Back does
 * nothing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using System.Resources;

namespace UI.Company.NewJob
{
	/// <summary>
	/// Summary description for JobTitleFunctionalSpecialty.
	/// </summary>
	public class JobTitleFunctionalSpecialty : System.Web.UI.Page
	{	
		#region controls in template
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected System.Web.UI.WebControls.Label lblMsg;
		protected System.Web.UI.WebControls.CheckBoxList chkFuncSpecial;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox chkNone;
		protected System.Web.UI.WebControls.Label lblError;
		#endregion

		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.WebControls.Button btnBack;
		protected com.brilabex.template.ContentRegion body;
	
		/// <summary>
		/// Built only on a first request; the page instance is recreated on each request, so it is
		/// null on postbacks.
		/// </summary>
		private ArrayList arrSpecial = null;

		private void Page_Load(object sender, System.EventArgs e)
		{
			#region "template"
			Page.ClientScript.RegisterHiddenField(postEventSourceID,"btnNext");
			#endregion
			// Hidden on every request and shown again only by Next when nothing is chosen.
			lblError.Visible = false;

			if(!IsPostBack)
			{
				arrSpecial = new ArrayList();
				arrSpecial.Add("Administration");
				arrSpecial.Add("Corporate Planning");
				arrSpecial.Add("Customer Service");
				arrSpecial.Add("Engineering");
				arrSpecial.Add("Finance");
				arrSpecial.Add("Customer Service");
				arrSpecial.Add("Human Resources");
				arrSpecial.Add("Information Technology");
				arrSpecial.Add("Legal");
				arrSpecial.Add("Manufacturing");
				arrSpecial.Add("Marketing");
				arrSpecial.Add("Operations");
				arrSpecial.Add("Quality Assurance");
				arrSpecial.Add("Sales");
				arrSpecial.Add("Supply Chain");

				SortedList h = null;
				h= new SortedList();

				// Reads indexes 0 to 14, so arrSpecial needs at least 15 entries; fewer throw,
				// more are ignored. Integer keys make the SortedList keep insertion order, so key
				// 1 is "Administration" and becomes that item's value.
				for (int i=1;i<=15;i++)
				{

					h.Add(i,arrSpecial[i-1]);
				}
				chkFuncSpecial.DataSource = h;
				chkFuncSpecial.DataValueField="Key";
				chkFuncSpecial.DataTextField="Value";
				//Bind To Source
				chkFuncSpecial.DataBind();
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
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

        private void btnNext_Click(object sender, System.EventArgs e)
        {
			// A checkbox appears in the posted form only when it is checked, so a non-null value
			// means the "none" box was ticked.
			string check = Request.Form["chkNone"];

			// SelectedValue is the first checked item's value, or an empty string when none is
			// checked.
			if(chkFuncSpecial.SelectedValue != string.Empty || null != check)
			{
				int selectedValues = chkFuncSpecial.Items.Count;
				string sMsg = "You have selected the following items:<br>";

				// Appends each checked item's text and then its key; checking only Finance gives
				// "...<br>Finance<br />5<br>".
				for(int i=0;i<=selectedValues-1;i++)
				{
					if(chkFuncSpecial.Items[i].Selected == true)
					{
						sMsg += chkFuncSpecial.Items[i].Text + "<br />";
						sMsg += chkFuncSpecial.Items[i].Value+ "<br>";
					}
				}
				lblMsg.Text = sMsg;
			}
			else
			{
				lblError.Visible = true;
			}
        }

		private void btnBack_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
