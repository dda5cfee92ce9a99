/*
 * Shows one entry from an admin data category, chosen by the query string. Option "achivement"
 * reads a position achievement, "Respose" reads a position responsibility, and any other value
 * reads a personality strength, each looked up by the sid parameter. Page_Load first makes the
 * matching panel visible; displayRecord then reads the row, fills the labels, and calls
 * getJobtitle and fnGetSubcategoryname for the names behind the row's sid columns. The readers are
 * held in fields so that Page_UnLoad can close any still open at the end of the request.
 */
namespace UI.Admin.ManageData
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using com.brilabex.template;
	using BrilaBex.CommonClasses;
	using scirecdotnet.DataClasses.Admin.Parameters;
	using scirecdotnet.DataClasses.Admin.StoredProcedures;
	using System.Data.SqlTypes;
	using System.Data.SqlClient;

	/// <summary>
	/// Summary description for ViewDataItem.
	/// </summary>
	public class ViewDataItem : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Label lblEntry;
		protected System.Web.UI.WebControls.Label lblMappings;
		protected System.Web.UI.WebControls.Label lblJobtitle;
		protected System.Web.UI.WebControls.Label lblSubcategory;
		protected System.Web.UI.WebControls.Panel pnlForjobposition;
		protected System.Web.UI.WebControls.Label lblPentry;
		protected System.Web.UI.WebControls.Label lblPmappings;

		/// <summary>
		/// Shared by getDatareader, displayRecord and fnGetSubcategoryname. fnGetSubcategoryname
		/// replaces it with its own reader and closes that one, so after that call it no longer
		/// refers to the main record.
		/// </summary>
		protected SqlDataReader resultDR;
		/// <summary>
		/// Holds the same reader that getDatareader returns, kept so Page_UnLoad can close it.
		/// </summary>
		private SqlDataReader displayDR;
		protected System.Web.UI.WebControls.Label lblPsubcategory;
		protected System.Web.UI.WebControls.Panel pnlPersonality;
		protected ContentRegion title;
		protected ContentRegion leftpanel;
		protected MasterPage MPContainer;
		protected System.Web.UI.WebControls.Label lblException;
		private SqlDataReader drPositionname;
		private string subcategory;
		private string strPositionName;


		/// <summary>
		/// Closes readers still held in fields at the end of the request. Each one is checked for
		/// null, because a failed query leaves it unset.
		/// </summary>
		private void Page_UnLoad(object sender, System.EventArgs e)
		{
			if(resultDR!=null)
				this.resultDR.Close();
			if(this.displayDR!=null)
				this.displayDR.Close();
			if(this.displayDR!=null)
				this.displayDR.Close();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The panel choice and the record query use the same option mapping, so a missing
			// option falls to the personality branch in both.
			panelSelector();
			displayRecord(this.Request.QueryString["option"]);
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
			this.Unload += new System.EventHandler(this.Page_UnLoad);
		}
		#endregion

		/// <summary>
		/// Runs the stored procedure for the category with strSid as its parameter and returns the
		/// reader it yields, which is also stored in resultDR. Errors, including a missing or
		/// non-numeric sid rejected by int.Parse, go to ErrorHandler.HandleError, after which
		/// resultDR is returned as it stands.
		/// </summary>
		internal SqlDataReader getDatareader(string strSid, string category)
		{
			// position stored procedures
			scirecdotnet.DataClasses.Admin.Parameters.spS_PositionAchievementsMaster spPosAche = null;
			scirecdotnet.DataClasses.Admin.StoredProcedures.spS_PositionAchievementsMaster spPosAcheSP =null;
			scirecdotnet.DataClasses.Admin.Parameters.spS_PositionResponsibilitiesMaster spPositionResp = null;
			scirecdotnet.DataClasses.Admin.StoredProcedures.spS_PositionResponsibilitiesMaster spPositionRespSP =null;

			// personality stroengths stored procedures
			scirecdotnet.DataClasses.Admin.Parameters.spS_PersonalityStrengthsMaster spPersonAch = null;
			scirecdotnet.DataClasses.Admin.StoredProcedures.spS_PersonalityStrengthsMaster spPersonAchSP =null;
			try
			{
				// Case-sensitive match on the option text as spelled. Any value other than the two
				// position options selects the personality strengths procedure.
				if(category == "achivement")
				{
					spPosAche = new scirecdotnet.DataClasses.Admin.Parameters.spS_PositionAchievementsMaster(true);
					spPosAcheSP = new scirecdotnet.DataClasses.Admin.StoredProcedures.spS_PositionAchievementsMaster(true);

					spPosAche.SetUpConnection("");
					spPosAche.Param_Sid = new SqlInt32(int.Parse(strSid));
					
					// With CommandBehavior.CloseConnection, closing the reader also closes its
					// connection.
					spPosAcheSP.Execute(ref spPosAche, ref resultDR, System.Data.CommandBehavior.CloseConnection); 	
				}
				else
				{
					if(category == "Respose")
					{
						spPositionResp = new scirecdotnet.DataClasses.Admin.Parameters.spS_PositionResponsibilitiesMaster(true);
						spPositionRespSP = new scirecdotnet.DataClasses.Admin.StoredProcedures.spS_PositionResponsibilitiesMaster(true);

						spPositionResp.SetUpConnection("");
						spPositionResp.Param_Sid = new SqlInt32(int.Parse(strSid));
						spPositionRespSP.Execute(ref spPositionResp, ref resultDR, System.Data.CommandBehavior.CloseConnection); 	
					}
					else
					{
						spPersonAch = new scirecdotnet.DataClasses.Admin.Parameters.spS_PersonalityStrengthsMaster(true);
						spPersonAchSP = new scirecdotnet.DataClasses.Admin.StoredProcedures.spS_PersonalityStrengthsMaster(true);
					
						spPersonAch.SetUpConnection("");
						spPersonAch.Param_Sid = new SqlInt32(int.Parse(strSid));

						spPersonAchSP.Execute(ref spPersonAch, ref resultDR, System.Data.CommandBehavior.CloseConnection); 	
					}
				}
				
			}
			catch (System.Data.SqlClient.SqlException sqlException)
			{ 
				ErrorHandler.HandleError(sqlException);
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
			finally
			{
				#region Close the SPs connections
				// For every wrapper that was created, its connection is closed whichever branch
				// ran; wrappers still null are skipped.
				if (spPosAche != null)
				{
					if (spPosAche.SqlConnection != null)
					{
						spPosAche.SqlConnection.Close();
					}
				}
				if (spPosAcheSP != null)
				{
					if (spPosAcheSP.Connection != null)
					{
						spPosAcheSP.Connection.Close();
					}
				}
				if (spPositionResp != null)
				{
					if (spPositionResp.SqlConnection != null)
					{
						spPositionResp.SqlConnection.Close();
					}
				}
				if (spPositionRespSP != null)
				{
					if (spPositionRespSP.Connection != null)
					{
						spPositionRespSP.Connection.Close();
					}
				}
				if (spPersonAch != null)
				{
					if (spPersonAch.SqlConnection != null)
					{
						spPersonAch.SqlConnection.Close();
					}
				}
				if (spPersonAchSP != null)
				{
					if (spPersonAchSP.Connection != null)
					{
						spPersonAchSP.Connection.Close();
					}
				}
				#endregion
			}
			return resultDR;
		}

		
		// display position name
		protected void displayRecord(string categoryOption)
		{
			try
			{
				displayDR = getDatareader(this.Request.QueryString["sid"],this.Request.QueryString["option"]);
				// Only the first row is used; when there is no row, the labels stay unset.
				if(displayDR.Read())
				{
					if(categoryOption == "achivement" || categoryOption == "Respose")
					{
						this.pnlForjobposition.Visible = true;
						// In position rows, column 1 holds the entry text, column 2 the job
						// position sid and column 3 the subcategory sid.
						this.lblEntry.Text = displayDR.GetString(1);
						// Reads through resultDR, which points at the same reader as displayDR
						// until fnGetSubcategoryname runs. The argument resultDR[3] on the next
						// line is evaluated before that call replaces the field.
						lblJobtitle.Text = getJobtitle(int.Parse(resultDR[2].ToString()));
						this.lblSubcategory.Text = fnGetSubcategoryname(this.Request.QueryString["option"],int.Parse(resultDR[3].ToString()));
					}
					else
					{
						this.pnlPersonality.Visible = true;
						lblPentry.Text = displayDR.GetString(1);
						// Personality rows hold the subcategory sid in column 2. It is again read
						// before fnGetSubcategoryname replaces resultDR.
						lblPsubcategory.Text = fnGetSubcategoryname(this.Request.QueryString["option"],int.Parse(resultDR[2].ToString()));
					}
				}
			}
			catch (System.Data.SqlClient.SqlException sqlException)
			{ 
				ErrorHandler.HandleError(sqlException);
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		///  to get job position name
		/// </summary>
		internal string getJobtitle(int sid)
		{
			// Returns the position name for a job position sid from column 0 of the first row.
			// With no row or on error, it returns whatever strPositionName already held.
			scirecdotnet.DataClasses.Admin.Parameters.spJobpositionName spPosiName = new scirecdotnet.DataClasses.Admin.Parameters.spJobpositionName(true);
			scirecdotnet.DataClasses.Admin.StoredProcedures.spJobpositionName spPosiNameSP = new scirecdotnet.DataClasses.Admin.StoredProcedures.spJobpositionName(true);
			try
			{
				spPosiName.SetUpConnection("");
				spPosiName.Param_sid = new SqlInt32(sid);
				spPosiNameSP.Execute(ref spPosiName, ref this.drPositionname, System.Data.CommandBehavior.CloseConnection); 
						
				if(drPositionname.Read())
				{
					strPositionName = drPositionname.GetString(0);
				}
			}
			catch (System.Data.SqlClient.SqlException sqlException)
			{ 
				ErrorHandler.HandleError(sqlException);
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
			finally
			{
				// Closing this reader also closes its connection, because the procedure ran with
				// CloseConnection.
				if(drPositionname!=null)
					this.drPositionname.Close();
				#region Close the SPs connections
				if (spPosiName != null)
				{
					if (spPosiName.SqlConnection != null)
					{
						spPosiName.SqlConnection.Close();
					}
				}
				if (spPosiNameSP != null)
				{
					if (spPosiNameSP.Connection != null)
					{
						spPosiNameSP.Connection.Close();
					}
				}
				#endregion
			}
			return strPositionName;
		}
	
		// return an string of subcategory name
		internal string fnGetSubcategoryname(string category, int sid)
		{
			// Looks up a subcategory name by category and sid and returns column 0 of the first
			// row. With no row, it returns the earlier value of the subcategory field.
			scirecdotnet.DataClasses.Admin.Parameters.spGetSubCategoryName spSubCat = new scirecdotnet.DataClasses.Admin.Parameters.spGetSubCategoryName(true);
			scirecdotnet.DataClasses.Admin.StoredProcedures.spGetSubCategoryName spSubCatSP = new scirecdotnet.DataClasses.Admin.StoredProcedures.spGetSubCategoryName(true);
			try
			{
				spSubCat.SetUpConnection("");
				// Maps the query-string spellings to the category names sent to the procedure:
				// "achivement" becomes "Achievement", "Respose" becomes "Response", and other
				// values pass through unchanged.
				if(category == "achivement")
				{
					category = "Achievement";
				}
				else if(category == "Respose")
				{
					category = "Response";
				}
				spSubCat.Param_categoryname = new SqlString(category);
				spSubCat.Param_sid = new SqlInt32(sid);
				// Writes into the shared resultDR field, replacing the main record's reference
				// there.
				spSubCatSP.Execute(ref spSubCat, ref resultDR, System.Data.CommandBehavior.CloseConnection); 	
						
				if(resultDR.Read())
				{
					subcategory = resultDR.GetString(0);
				}
			}
			catch (System.Data.SqlClient.SqlException sqlException)
			{ 
				ErrorHandler.HandleError(sqlException);
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
			finally
			{
				// Closes this lookup's reader; Page_UnLoad may close it again through the same
				// field.
				if(resultDR!=null)
				{
					this.resultDR.Close();
				}
				#region Close the SPs connections
				if (spSubCat != null)
				{
					if (spSubCat.SqlConnection != null)
					{
						spSubCat.SqlConnection.Close();
					}
				}
				if (spSubCatSP != null)
				{
					if (spSubCatSP.Connection != null)
					{
						spSubCatSP.Connection.Close();
					}
				}
				#endregion
			}
			return subcategory;
		}

		// panel selecor for appropriate results for the categories
		private void panelSelector()
		{
			// Uses the same option test as getDatareader, so the visible panel matches the
			// procedure that ran.
			if(this.Request.QueryString["option"] == "achivement")
			{
				this.Panel1.Visible =true;
			}
			else if(this.Request.QueryString["option"] == "Respose")
			{
				this.Panel2.Visible =true;
			}
			else
			{
				this.Panel3.Visible = true;
			}
		}

	}
}
