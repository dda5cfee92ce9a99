/*
 * Popup that runs a free-form text search chosen by the RespFlag query value and lists the
 * matches. Page_Load reads the language setting and, on the first request, calls SetOperation.
 * SetOperation takes FromString from the query and shows the part before its last marker via
 * GetFreeFormText. It then rewrites the part before the first marker into root words and binds the
 * first result table of one of four search calls to the list box. SQL error 7619 switches the page
 * to its error panel.
 */
namespace UI.Common
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class PopupCommonFreeForm : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblSubmitted;
		protected System.Web.UI.WebControls.Label lblFromString;
		protected System.Web.UI.HtmlControls.HtmlInputHidden txtHiddenVar;
		protected System.Web.UI.WebControls.ListBox lvwFreeForm;
		protected System.Web.UI.WebControls.Panel panelMain;
		protected System.Web.UI.WebControls.Label error;
		protected System.Web.UI.WebControls.TextBox txtUse;
		protected System.Web.UI.WebControls.Label lblUse;
		protected System.Web.UI.WebControls.Panel panelError;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton rdoYes;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton rdoNo;
		protected System.Web.UI.WebControls.TextBox txtEnglish;
		protected System.Web.UI.WebControls.TextBox txtChinese;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorEnglish;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorChinese;
		
		/// <summary>
		/// Language code from the Lingo resource, set on every request before SetOperation runs.
		/// </summary>
		protected string lingo;
		private void Page_Load(object sender, System.EventArgs e)
		{
			lingo = GetGlobalResourceObject("Resources", "Lingo").ToString();
			// The search and binding happen only on the first request.
			if (!IsPostBack)
			{
				SetOperation();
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void SetOperation()
		{
			
			try
			{
				// RespFlag picks the search, with 1 to 4 each calling a different query. A missing
				// value converts to 0, which matches none of them and leaves the list empty.
				// Non-numeric or negative text throws, and only SqlException is caught below.
				int nFlag = System.Convert.ToUInt16(Request.QueryString["RespFlag"]);
				string fromString = "";
				if (Request.QueryString["FromString"] != null)
				{
					fromString = System.Convert.ToString(Request.QueryString["FromString"]);
				}

				fromString = CleanInput(fromString);
				// Example: "team lead0000x" gives "team lead" for display. The Label gets an
				// HTML-encoded copy, while the TextBox takes the raw text because it encodes its
				// own value.
				string strFreeForm = GetFreeFormText(fromString);
				
				lblFromString.Text = HttpUtility.HtmlEncode(strFreeForm);
				txtUse.Text = strFreeForm;

				string sRoot;
				if(fromString.Length > 0)
					{
					string sTrigger = "";
					// Uses the first marker, "0000" before "-##-", and needs it past position 0,
					// so a string starting with a marker skips the root-word step. Example:
					// "managing staff-##-7" keeps "-##-7" and replaces "managing staff" with its
					// root words.
					if(fromString.IndexOf("0000")>0)
						sTrigger = "0000";
					else if(fromString.IndexOf("-##-")>0)
						sTrigger = "-##-";

					if(sTrigger.Length > 0)
					{
						sRoot = fromString.Substring(0,fromString.IndexOf(sTrigger));
						BrilaBex.DBUtils.GRWCIndexingDBUtil grwcDBUtil = new BrilaBex.DBUtils.GRWCIndexingDBUtil();
						sRoot = grwcDBUtil.GetRootWords(sRoot,GetGlobalResourceObject("Resources","Lingo").ToString());
						fromString = sRoot + fromString.Substring(fromString.IndexOf(sTrigger));
					}
				}

				// End Search by Root Words

				txtHiddenVar.Value = System.Convert.ToString(Request.QueryString["RespFlag"]);

				DataSet recordset;

				// The four branches differ only in their heading resource and query; flag 4 runs
				// its query without the language argument.
				if (1 == nFlag)
				{
					lblSubmitted.Text = this.GetLocalResourceObject("ResponsibilitiesSubmitted.text").ToString();
					recordset = null;
					
					recordset = BrilaBex.DBUtils.GeneralDBUtil.ExecuteFreeFormSearchResponsiblity(fromString,GetGlobalResourceObject("Resources","Lingo").ToString());

					if (recordset != null && recordset.Tables.Count >0)
					{
						// Binds the first table, using the name of its second column as the item
						// value field and its third as the text field.
						lvwFreeForm.DataSource = recordset;
						lvwFreeForm.DataValueField=Convert.ToString(recordset.Tables[0].Columns[1]);
						lvwFreeForm.DataTextField = Convert.ToString(recordset.Tables[0].Columns[2]);
						lvwFreeForm.DataBind();
					}

				}
				else if (2 == nFlag)
				{
					lblSubmitted.Text = this.GetLocalResourceObject("MajorResponsibilities.text").ToString();
					recordset = null;
					recordset = BrilaBex.DBUtils.GeneralDBUtil.ExecuteFreeFormSearchAchievements(fromString,GetGlobalResourceObject("Resources","Lingo").ToString());
					if (recordset != null && recordset.Tables.Count >0)
					{
						lvwFreeForm.DataSource = recordset;
						lvwFreeForm.DataValueField=Convert.ToString(recordset.Tables[0].Columns[1]);
						lvwFreeForm.DataTextField = Convert.ToString(recordset.Tables[0].Columns[2]);
						lvwFreeForm.DataBind();	
					}			
				}
				else if (3 == nFlag)
				{
					lblSubmitted.Text = this.GetLocalResourceObject("WinningAttributes.text").ToString();
					recordset = null;

					recordset = BrilaBex.DBUtils.GeneralDBUtil.ExecuteFreeFormSearchWinningAttributes(fromString,GetGlobalResourceObject("Resources","Lingo").ToString());
					if (recordset != null && recordset.Tables.Count >0)
					{
						lvwFreeForm.DataSource = recordset;
						lvwFreeForm.DataValueField=Convert.ToString(recordset.Tables[0].Columns[1]);
						lvwFreeForm.DataTextField = Convert.ToString(recordset.Tables[0].Columns[2]);
						lvwFreeForm.DataBind();
					}
				}
				else if (4 == nFlag)
				{
					lblSubmitted.Text = this.GetLocalResourceObject("CharacterAttributes.text").ToString();
					recordset = null;

					recordset = BrilaBex.DBUtils.GeneralDBUtil.ExecuteCharacterAttributes(fromString);
					if (recordset != null && recordset.Tables.Count >0)
					{
						lvwFreeForm.DataSource = recordset;
						lvwFreeForm.DataValueField=Convert.ToString(recordset.Tables[0].Columns[1]);
						lvwFreeForm.DataTextField = Convert.ToString(recordset.Tables[0].Columns[2]);
						lvwFreeForm.DataBind();
					}
				}
				
			}
			catch(SqlException sqlExp)
			{
				// Only SQL error 7619 hides the main panel and shows the message; any other
				// SqlException leaves the page as built so far.
				if (sqlExp.Number == 7619) 
				{
					error.Text = "BrilaBex cannot accurately find a result from your entry. Please Close Window and submit a new entry.";
					panelMain.Visible = false;
					panelError.Visible = true;
				}
			}
		}

		/// <summary>
		/// Returns the text before the last "0000", otherwise before the last "-##-", otherwise the
		/// whole string. Example: "a0000b0000c" returns "a0000b", unlike SetOperation, which splits
		/// at the first marker.
		/// </summary>
		private string GetFreeFormText(string parmString)
		{
			string retVal;
			string strTrigger = "0000";
			
			int startIndex = parmString.LastIndexOf(strTrigger);
			if (startIndex >= 0)
			{
				retVal = parmString.Substring(0, startIndex);
			}
			else
			{
				strTrigger = "-##-";
				startIndex = parmString.LastIndexOf(strTrigger);
				if (startIndex >= 0)
				{
					retVal = parmString.Substring(0, startIndex);
				}
				else retVal = parmString;
			}

			return retVal;
		}

		private string CleanInput(string strIn)
		{
			return strIn;
		}
	}
}
