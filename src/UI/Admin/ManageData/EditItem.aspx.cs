/*
 * Lets an admin edit one stored entry, chosen by the "sid" and "option" query values. On the first
 * request it shows the panels for the category, fills the job position list, and loads the record
 * into the entry form. A save button writes the form through the category's update procedure, puts
 * the edited values into Context.Items, and transfers to EditedItem.aspx. The data readers are
 * page fields and stay open until Page_UnLoad closes them.
 */
using System;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using StoredProcs = scirecdotnet.DataClasses.Admin.StoredProcedures;
using ProcParams = scirecdotnet.DataClasses.Admin.Parameters;

namespace UI.Admin.ManageData
{
	/// <summary>
	/// Summary description for EditItem.
	/// </summary>
	public class EditItem : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.TextBox txtEntry;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.DropDownList cmbJobposition;
		protected System.Web.UI.WebControls.CheckBox chkDisplay;
		protected System.Web.UI.WebControls.DropDownList cmbStatus;
		protected System.Web.UI.WebControls.Button btnProcess;
		protected System.Web.UI.WebControls.Panel pnlEntry1;
		protected System.Web.UI.WebControls.TextBox txtEntry2;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.CheckBox chkDisplay2;
		protected System.Web.UI.WebControls.DropDownList cmbStatus2;
		protected System.Web.UI.WebControls.Button btnProcess2;
		protected System.Web.UI.WebControls.Panel pnlEntry2;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected System.Web.UI.WebControls.Label lblException;

		/// <summary>
		/// Used only to turn the selected job title text back into a position id when saving.
		/// </summary>
		protected UI.Admin.NewData.ConfirmandSubmit2 objConfirmobject=new UI.Admin.NewData.ConfirmandSubmit2();
		protected EditDataRecord objEditrecord=new EditDataRecord();

		#region Nested Type: EditDataRecord
		/// <summary>
		/// Adds getJobPosition, which parses a text id with int.Parse and looks up the title
		/// through getJobtitle.
		/// </summary>
		public class EditDataRecord : ViewDataItem
		{
			protected string getJobPosition(string sid)
			{
				return getJobtitle(int.Parse(sid));
			}
		}
		#endregion

		#region Data reader
		/// <summary>
		/// These are kept as fields rather than locals so the unload handler can close any reader
		/// still open once the request ends.
		/// </summary>
		protected SqlDataReader EditrecDR = null;
		protected SqlDataReader jobPositionDR = null;
		protected SqlDataReader resultDR = null;

		#endregion


		#region Page_UnLoad
		private void Page_UnLoad(object sender, EventArgs e)
		{
			if(EditrecDR != null)
			{EditrecDR.Close();}
			if(jobPositionDR != null)
			{jobPositionDR.Close();}
			if(resultDR != null)
			{resultDR.Close();}
		}
		#endregion

		#region Page_Load

		private void Page_Load(object sender, System.EventArgs e)
		{
			// On postbacks the controls keep their edited values through view state, so reloading
			// here would overwrite the user's changes before the click handlers run.
			if(!IsPostBack)
			{
				try
				{
					panelSelector();
					// The job list must be filled before the record opens, because fnOpenrecord
					// sets cmbJobposition.SelectedValue and that value has to exist among the list
					// items.
					fnFilljobPosition();
					fnOpenrecord(Request.QueryString["option"]);

				}
				catch(SqlException sqlException)
				{
					BrilaBex.CommonClasses.ErrorHandler.HandleError(sqlException);
				}
			}
		}
		#endregion


		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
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
			this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
			this.btnProcess2.Click += new System.EventHandler(this.btnProcess2_Click);
			this.Load += new System.EventHandler(this.Page_Load);
			this.Unload += new System.EventHandler(this.Page_UnLoad);
		}

		#endregion

		#region button_click
		private void btnProcess_Click(object sender, System.EventArgs e)
		{
			// Errors inside the update are logged there and rethrown, so a failed save does not
			// reach the transfer to the confirmation page below.
			fnUpdateRecord(Request.QueryString["option"],Request.QueryString["sid"]);
			// Server.Transfer keeps the same request context, so these items are still present
			// when EditedItem.aspx runs.
			Context.Items.Add("entry",txtEntry.Text);
			Context.Items.Add("jobposition",cmbJobposition.SelectedItem.Text);
			Context.Items.Add("isactive",cmbStatus.SelectedItem.Text);
			Context.Items.Add("isdisplayed",chkDisplay.Checked);
			Context.Items.Add("category",Request.QueryString["option"]);
			Server.Transfer("~/UI/admin/ManageData/EditedItem.aspx");
		}

		private void btnProcess2_Click(object sender, System.EventArgs e)
		{
			try
			{
				fnUpdateRecord(Request.QueryString["option"],Request.QueryString["sid"]);
				Context.Items.Add("entry",txtEntry2.Text);
				Context.Items.Add("isactive",cmbStatus2.SelectedItem.Text);
				Context.Items.Add("isdisplayed",chkDisplay2.Checked);
				Context.Items.Add("category",Request.QueryString["option"]);
				Server.Transfer("~/UI/admin/ManageData/EditedItem.aspx");
			}
			catch(System.Threading.ThreadAbortException)
			{
				// Server.Transfer ends the request by throwing ThreadAbortException, and
				// rethrowing it here keeps the Exception handler below from logging a normal
				// transfer as an error.
				throw;
			}
			catch(SqlException sqlException)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(sqlException);
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}

		#endregion
	
		#region Helper Methods
		/// <summary>
		/// Reads only the first row returned for the query's sid and option. Achievement and
		/// response entries use columns 1, 2, 4 and 5, while every other category uses columns 1, 4
		/// and 3.
		/// </summary>
		internal void fnOpenrecord(string categoryOption)
		{
			try
			{
				EditrecDR = objEditrecord.getDatareader( Request.QueryString["sid"],Request.QueryString["option"]);
				
				if(EditrecDR.Read())
				{
					if(categoryOption == "achivement" || categoryOption == "Respose")
					{
						pnlEntry1.Visible = true;
						txtEntry.Text = EditrecDR.GetString(1);
                        // Column 2 holds a numeric position id. It is turned into its title text,
                        // because the list items were added by text, so text and value match.
                        cmbJobposition.SelectedValue = objEditrecord.getJobtitle(int.Parse(EditrecDR[2].ToString()));
						chkDisplay.Checked = EditrecDR.GetBoolean(4);
						// A true flag becomes "True" and false becomes "False", so the status list
						// must have values spelled that way.
						cmbStatus.SelectedValue = EditrecDR.GetBoolean(5).ToString();
					}
					else
					{
						pnlEntry2.Visible = true;
						txtEntry2.Text = EditrecDR.GetString(1);
						chkDisplay2.Checked = EditrecDR.GetBoolean(4);
						// The second form reads its status from column 3, not 5.
						cmbStatus2.SelectedValue = EditrecDR.GetBoolean(3).ToString();
					}

				}
			}
			catch(SqlException sqlException)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(sqlException);
			}
			catch(Exception exc)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exc);
			}
		}


		private void fnFilljobPosition()
		{
			StoredProcs.spS_PositionNameMaster objStoredProc = null;
			ProcParams.spS_PositionNameMaster objParam = null;

			try
			{

				objStoredProc = new StoredProcs.spS_PositionNameMaster(true);
				objParam = new ProcParams.spS_PositionNameMaster(true);

				objParam.SetUpConnection("");

				// With CloseConnection the reader closes its own connection. Here the reader stays
				// open in jobPositionDR until Page_UnLoad.
				objStoredProc.Execute(ref objParam, ref jobPositionDR, System.Data.CommandBehavior.CloseConnection);

				while(jobPositionDR.Read())
				{
					// Adding a plain string makes the item's text and value the same title.
					cmbJobposition.Items.Add(jobPositionDR.GetSqlString(0).ToString());
				}


			}
			catch(SqlException sqlException)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(sqlException);
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
			}
			finally
			{
				if(objParam != null)
				{
					if(objParam.SqlConnection!= null)
					{
						objParam.SqlConnection.Close();
					}
				}
				if(objStoredProc != null)
				{
					if(objStoredProc.Connection != null)
					{
						objStoredProc.Connection.Close();
					}
				}
			}

		}

		/// <summary>
		/// Saves the edited entry through the update procedure for its category. Sid is parsed with
		/// int.Parse, so a missing or non-numeric id throws; errors are passed to the error handler
		/// and rethrown.
		/// </summary>
		private void fnUpdateRecord(string strCategory,string sid)
		{
			// All six objects start as null, and only one branch creates its pair, so the finally
			// block checks each one before closing its connection.
			ProcParams.spU_PositionAchievementsMaster objAchievementParam = null;
			StoredProcs.spU_PositionAchievementsMaster objAchievementProc = null;

			ProcParams.spU_PositionResponsibilitiesMaster objRespParam = null;
			StoredProcs.spU_PositionResponsibilitiesMaster objRespProc = null;

			ProcParams.spU_PersonalityStrengthsMaster objStrengthParam = null;
			StoredProcs.spU_PersonalityStrengthsMaster objStrengthProc = null;

			try
			{
				if(strCategory == "achivement")
				{
					objAchievementParam = new ProcParams.spU_PositionAchievementsMaster(true);
					objAchievementProc = new StoredProcs.spU_PositionAchievementsMaster(true);
																				
					objAchievementParam.SetUpConnection("");
					objAchievementParam.Param_Achievement = new SqlString(txtEntry.Text);
					// SqlBoolean built from an int is false for 0 and true otherwise. Index 0
					// saves as inactive and index 1 as active, so the status list's order decides
					// the stored flag.
					objAchievementParam.Param_isActive = new SqlBoolean(cmbStatus.SelectedIndex);
					objAchievementParam.Param_isDisplayed = new SqlBoolean(chkDisplay.Checked);
					objAchievementParam.Param_Sid = new SqlInt32(int.Parse(sid));
					// The position id is found from the selected item's text, matching how the
					// list was filled.
					objAchievementParam.Param_positionNameSid = objConfirmobject.getPositionId(cmbJobposition.SelectedItem.Text);

					objAchievementProc.Execute(ref objAchievementParam);
				}
				else
				{
					// Any category other than "achivement" or "Respose", including a missing one,
					// falls through to the strength update below.
					if(strCategory == "Respose")
					{
						objRespParam = new ProcParams.spU_PositionResponsibilitiesMaster(true);
						objRespProc = new StoredProcs.spU_PositionResponsibilitiesMaster(true);
						
						objRespParam.SetUpConnection("");
						objRespParam.Param_Description = new SqlString(txtEntry.Text);
						objRespParam.Param_isActive = new SqlBoolean(cmbStatus.SelectedIndex);
						objRespParam.Param_isDisplayed = new SqlBoolean(chkDisplay.Checked);
						objRespParam.Param_Sid = new SqlInt32(int.Parse(sid));
						objRespParam.Param_positionNameSid = objConfirmobject.getPositionId(cmbJobposition.SelectedItem.Text);

						objRespProc.Execute(ref objRespParam);

					}
					else
					{
						// Strengths use the second form's controls and send no position id.
						objStrengthParam = new ProcParams.spU_PersonalityStrengthsMaster(true);
						objStrengthProc = new StoredProcs.spU_PersonalityStrengthsMaster(true);

						objStrengthParam.SetUpConnection("");
						objStrengthParam.Param_isActive = new SqlBoolean(cmbStatus2.SelectedIndex);
						objStrengthParam.Param_isDisplayed = new SqlBoolean(chkDisplay2.Checked);
						objStrengthParam.Param_Strength = new SqlString(txtEntry2.Text);
						objStrengthParam.Param_Sid = new SqlInt32(int.Parse(sid));

						objStrengthProc.Execute(ref objStrengthParam);

					}

				}//end of else ****achievement

			}

			catch(SqlException sqlException)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(sqlException);
				// Rethrowing stops the calling click handler before it fills Context.Items and
				// transfers.
				throw;
			}
			catch(Exception ex)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(ex);
				throw;
			}

			finally
			{
				if(objAchievementParam != null)
					if(objAchievementParam.SqlConnection != null)
						objAchievementParam.SqlConnection.Close();

				if(objRespParam != null)
					if(objRespParam.SqlConnection != null)
						objRespParam.SqlConnection.Close();
				
				if(objStrengthParam != null)
					if(objStrengthParam.SqlConnection != null)
						objStrengthParam.SqlConnection.Close();
				
				if(objAchievementProc != null)
					if(objAchievementProc.Connection != null)
						objAchievementProc.Connection.Close();

				if(objRespProc != null)
					if(objRespProc.Connection != null)
						objRespProc.Connection.Close();
				
				if(objStrengthProc != null)
					if(objStrengthProc.Connection != null)
						objStrengthProc.Connection.Close();
			}


		}


		private void panelSelector()
		{
			// A missing or unknown option shows Panel3, the same default that fnUpdateRecord and
			// fnOpenrecord use.
			if(Request.QueryString["option"] == "achivement")
			{
				Panel1.Visible = true;
			}
			else
				if(Request.QueryString["option"] == "Respose")
			{
				Panel2.Visible = true;
			}
			else
			{
				Panel3.Visible = true;
			}
		}
		#endregion
	}
}
