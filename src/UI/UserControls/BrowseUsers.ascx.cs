/*
 * Shows a company's users in a paged DataGrid and routes add, update and delete actions. The first
 * request reads the logged-in company and user from session and packs them into the add and delete
 * buttons' CommandArgument. It then runs the spS_CompanyUsers procedure and binds the result,
 * keeping the DataView in session so page changes rebind from that copy without another query.
 * AddUser and UpdateUser unpack four fields into Context.Items and transfer to another page.
 * Delete_Click removes checked rows, queries again and keeps the page index in range.
 */
namespace UI.UserControls
{
	using System;
	using System.Data;
	using System.Text;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using Brilabex.Admin.Framework.DataClasses;
	using Brilabex.Admin.Framework.DataClasses.Parameters;
	using Brilabex.Admin.Framework.DataClasses.StoredProcedures;
	 


	/// <summary>
	///		Summary description for BrowseUsers.
	/// </summary>
	public class BrowseUsers : System.Web.UI.UserControl
	{
	
		
		protected System.Web.UI.WebControls.Localize Localize1;
		protected System.Web.UI.WebControls.Localize Localize2;
		protected System.Web.UI.WebControls.Localize Localize3;
		protected System.Web.UI.WebControls.Localize Localize4;
		protected System.Web.UI.WebControls.Localize Localize5;
		protected System.Web.UI.WebControls.Localize Localize6;
		protected System.Web.UI.WebControls.Localize Localize7;
		protected System.Web.UI.WebControls.Localize Localize8;
		protected System.Web.UI.WebControls.DataGrid BrowseUserDataGrid;
		protected System.Web.UI.WebControls.Label lblCompanySid;
		protected System.Web.UI.WebControls.Button addUser;
		private string filterExpression = string.Empty;
		private String companyName=String.Empty;
		private string companySid = String.Empty;
		private string companyUserId = String.Empty;
		private string companyUserType = String.Empty;		
		protected System.Web.UI.WebControls.Button btnDelete;
		protected System.Web.UI.WebControls.Label lblDivision;
		protected System.Web.UI.WebControls.Label lblAddress;
		protected System.Web.UI.WebControls.Label lblAddress2;
		protected System.Web.UI.WebControls.Label lblAddress3;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiddenCompanyUserSid;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiddenCompanyName;






		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				// CompanyLogined, companyUserSid and companyUserType must be in session, as
				// ToString on a missing entry throws; only CompanyName falls back to an empty
				// string.
				CompanySid= Session["CompanyLogined"].ToString();
				CompanyName=(Session["CompanyName"]!=null? Session["CompanyName"].ToString():"");
				companyUserId= Session["companyUserSid"].ToString();
				companyUserType=Session["companyUserType"].ToString();
				
				// Fields are positional and separated by ';', so none of the four values may
				// contain a semicolon; e.g. "12;Name;7;companyuser".
				addUser.CommandArgument=String.Format("{0};{1};{2};{3}",CompanySid,CompanyName,companyUserId,companyUserType);
				btnDelete.CommandArgument=String.Format("{0};{1};{2};{3}",CompanySid,CompanyName,companyUserId,companyUserType);

				
			    BindGridFromDB();
				SecurityCheck(); 
			}
		}	//Page_Load End




		/// <summary>
		/// Rebinds the requested page from the session copy, so paging shows the rows as they were
		/// at the last query.
		/// </summary>
		public void  Page_Grid(Object sender, DataGridPageChangedEventArgs e)
		{
			BrowseUserDataGrid.CurrentPageIndex=e.NewPageIndex;			
			BindGridFromSession();
		
		} //Page_Grid end
		




		private DataView CreateDataSource()
		{
            DataView dv = null;

			//build the input params 
			Brilabex.Admin.Framework.DataClasses.Parameters.spS_CompanyUsers oParams = new Brilabex.Admin.Framework.DataClasses.Parameters.spS_CompanyUsers(true);
			Brilabex.Admin.Framework.DataClasses.StoredProcedures.spS_CompanyUsers sp = new Brilabex.Admin.Framework.DataClasses.StoredProcedures.spS_CompanyUsers(true);

			// On a postback the field starts empty on this new control instance, so the sid kept
			// in the label from an earlier request is used instead.
			string compSid=(CompanySid.ToString()=="" ? lblCompanySid.Text: CompanySid);
			lblCompanySid.Text =compSid;
			oParams.Param_companySid = Convert.ToInt32(compSid);


			oParams.SetUpConnection("");

            DataSet ds = new DataSet();

			//execute
			sp.Execute(ref oParams, ref ds);

            if (ds != null)
            {
                dv = new DataView(ds.Tables[0]);
                //store for sorting properties
                Session["SESSIONKEY_BROWSEUSERDATAVIEW"] = dv;
               

            }
			return dv;
		} //Create DataSource end
		
		

		
		private void BindGridFromDB()
		{
		
		
			BrowseUserDataGrid.DataSource = CreateDataSource();
			
			StringBuilder sb = CreateColumns(BrowseUserDataGrid);
		
			BrowseUserDataGrid.DataBind();
			
			
		} //Bind end




		/// <summary>
		/// Parses CompanyLogined as an int, so a non-numeric value throws FormatException during
		/// the first load.
		/// </summary>
		private void SecurityCheck()
		{
			int companySid = int.Parse(Session["CompanyLogined"].ToString());
		}




		private void BindGridFromSession()
		{
			// A missing cache entry leaves the grid without data for this request.
			DataView dv = (DataView) Session["SESSIONKEY_BROWSEUSERDATAVIEW"];
		
			
			if (dv != null)
			{
                if (filterExpression.Length > 0)
                {
                    try
                    {
                        // DataView throws for an invalid expression; the exception is ignored and
                        // the view keeps the filter it already had.
                        dv.RowFilter = filterExpression;
                    }
                    catch
                    {
                      
                    }
                }
                else
                {
                    dv.RowFilter = "";
                }

				BrowseUserDataGrid.DataSource = dv;
		
				CreateColumns(BrowseUserDataGrid);
				BrowseUserDataGrid.DataBind();
			}
		} //Bind end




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
			this.BrowseUserDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.BrowseUserDataGrid_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		//utility functions

		public StringBuilder CreateColumns(System.Web.UI.WebControls.DataGrid oDataGrid)
		{
			// Builds a comma-separated list of bracketed column names from the grid's DataView,
			// e.g. columns sid and userType give "[sid],[userType]"; a null data source returns
			// null instead.
			StringBuilder sb = new StringBuilder();
			// get the data view
			DataView dv = (DataView) oDataGrid.DataSource;

			// quit if we can't do it
			if(dv == null) return null;
			foreach(DataColumn col in dv.Table.Columns)
			{
                if (sb.Length > 0) sb.Append(",");
                sb.AppendFormat("[{0}]", col.ColumnName);
			}
			return sb;
		}


		
	
		private void BrowseUserDataGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			BrowseUserDataGrid.CurrentPageIndex = e.NewPageIndex;
			BindGridFromSession();
		}





		
		public void UpdateUser(object source, EventArgs e)
		{
			// Reads the four ';'-separated fields from the clicked LinkButton's CommandArgument;
			// fewer than four parts makes the indexing below throw.
			LinkButton update = (LinkButton)source;
			string paramValues = update.CommandArgument;
			string[] command =paramValues.Split(';');
			Context.Items.Add("companysid",command[0]); //company sid
			Context.Items.Add("companyname",command[1]);//company name
			Context.Items.Add("companyusersid",command[2]);//companyUser Sid
			Context.Items.Add("companyUserType",command[3]);//companyUserType
			// Server.Transfer keeps the current HttpContext, so UpdateUser.aspx can read the
			// values just put in Context.Items.
			Server.Transfer(Request.ApplicationPath + "/UI/Company/UpdateUser.aspx");
		} //Edit command







		
		/// <summary>
		/// Same hand-off as UpdateUser, but the fields come from the addUser button set up in
		/// Page_Load and the target is AddUser.aspx.
		/// </summary>
		public void AddUser(object source, EventArgs e)
		{
			string paramValues = addUser.CommandArgument;
			string[] command =paramValues.Split(';');
			Context.Items.Add("companysid",command[0]); //company sid
			Context.Items.Add("companyname",command[1]);//company name
			Context.Items.Add("companyusersid",command[2]);//companyUser Sid
			Context.Items.Add("companyUserType",command[3]);//companyUserType

			Server.Transfer(Request.ApplicationPath + "/UI/Company/AddUser.aspx");
		} //Edit command end

		public string CompanySid {
			get {return companySid	;}
			set {companySid=value;	}
		}
	
		public String CompanyName { 
			get{return companyName;}
			set{companyName=value;}
			
		}
		
		
		public void Delete_Click(object source, EventArgs e)
		{	
			string paramValues = addUser.CommandArgument;
			string[] command =paramValues.Split(';');


			string companysid= command[0].ToString();

			// Checks only the rows of the page currently displayed; each row needs an lblUserId
			// label holding an integer and an isDeleted checkbox.
			for(int i=0;	i<BrowseUserDataGrid.Items.Count;	i++)
			{
				DataGridItem dgItem = BrowseUserDataGrid.Items[i];
				
                Label lblUserId = (Label)dgItem.FindControl("lblUserId");
                int userId = int.Parse(lblUserId.Text);

				CheckBox chk = (CheckBox)dgItem.FindControl("isDeleted");
				if (chk.Checked ==true)
				{				
					BrilaBex.DBUtils.CompanyDBUtil.DeleteCompanyUser(userId);
				}
				
			}
			
			// Queries the database again, which also replaces the cached view used for paging.
			BrowseUserDataGrid.DataSource = CreateDataSource();
			DataView dvAfterDelete = (DataView)BrowseUserDataGrid.DataSource;
			// Moves back when the current page no longer has rows; e.g. page size 10 on page index
			// 2 with 20 rows left: 2*10 >= 20, so the index becomes (20-1)/10 = 1.
			if (dvAfterDelete != null && BrowseUserDataGrid.CurrentPageIndex > 0 && BrowseUserDataGrid.CurrentPageIndex * BrowseUserDataGrid.PageSize >= dvAfterDelete.Count)
			{
				BrowseUserDataGrid.CurrentPageIndex = Math.Max(0, (dvAfterDelete.Count - 1) / BrowseUserDataGrid.PageSize);
			}
			BrowseUserDataGrid.DataBind();
			
			
	   }
	
		
		public bool DeleteSelected(ref System.Collections.Hashtable colDeleteCompanies)
		{
			return false;
		}

        protected void BrowseCompanyDataGrid_ItemDataBound(object sender,
            DataGridItemEventArgs e)
        {
            // Header, footer and pager items have no data item and are left as rendered.
            if (e.Item.DataItem == null) return;

            DataRowView dv = (DataRowView)e.Item.DataItem;

            String usertype = (String)dv["userType"];
            String usertypeLbl;
            // With a zh-cn lingo the two known user types, compared case-insensitively, get fixed
            // localized labels; other types and other languages show the stored value.
            if (GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == "zh-cn")
            {
                if (usertype.ToLower() == "companyadminuser")
                {
                    usertypeLbl = "公司管理账户";
                }else if(usertype.ToLower() == "companyuser"){
                    usertypeLbl = "公司使用账户";
                }else{
                    usertypeLbl = usertype;
                }
            }
            else
            {
                usertypeLbl = usertype;
            }
            
            
            // The user type is written into the grid's third cell, index 2.
            e.Item.Cells[2].Text = usertypeLbl;
        } //BrowseCompanyDataGrid_ItemDataBound

	}
}
