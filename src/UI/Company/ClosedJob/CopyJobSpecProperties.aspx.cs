/*
 * Creates a copy of a job position with status "Not Posted". It works from values that an earlier
 * page put into Context.Items before a Server.Transfer; MigrateJobSpecProperties is one such
 * caller. Page_Load reads the source position, company, creator and admin values. It calls Copy,
 * which copies only the flagged sections, when the query string has no copyAll, and CopyAll
 * otherwise. Both write the new position id into a hidden field so the rendered page can hand it
 * to the browser.
 */
using System;
using BrilaBex;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;


namespace UI.Company.ClosedJob
{
	/// <summary>
	/// Summary description for CopyJobSpecProperties.
	/// </summary>
	public class CopyJobSpecProperties : System.Web.UI.Page
	{
		/// <summary>
		/// Set only after the copy call returns; if that call throws, the field keeps the value it
		/// had in markup.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiddenJobPositionSid;
		/// <summary>
		/// Echoes the "0" or "1" that the transferring page put into Context.Items["isAdmin"].
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden isAdmin;

		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
                //added hidden variable to allow admin passing through visibility verification
                isAdmin.Value = this.Context.Items["isAdmin"].ToString();
                
				// Convert.ToInt32 on the posted string parses it, so "42" becomes 42; a null item
				// gives 0.
				int jobPositionSid = Convert.ToInt32(this.Context.Items["jobPositionSid"]);
				String status = "Not Posted";
				
				int companySid	= 0;  
                int createdBySid = 0;
				
				// These items must be present, because ToString on a missing one throws. An empty
				// string keeps the default 0, and "17" becomes 17.
				if(this.Context.Items["companySid"].ToString()!="")
					companySid = Convert.ToInt32(this.Context.Items["companySid"]);
				if(this.Context.Items["createdBySid"].ToString()!="")
                    createdBySid = Convert.ToInt32(this.Context.Items["createdBySid"]);


                // Only the presence of copyAll matters, not its value; "?copyAll=0" still copies
                // everything.
                if (this.Request.QueryString["copyAll"] == null)
                {
                    Copy(jobPositionSid, status, companySid, createdBySid);
                }
                else
                {
                    CopyAll(jobPositionSid, status, companySid, createdBySid);
                }

			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Copy(int jobPositionSid, string status, int companySid, int createdBySid)
		{
			try
			{
				// Convert.ToBoolean turns a boxed bool into its value and a missing item into
				// false. No freeformSummary item is added by MigrateJobSpecProperties, so on that
				// path it reads false.
				bool organizationalAttributes	= Convert.ToBoolean(this.Context.Items["organizationalAttributes"]);
				bool reportingStructure			= Convert.ToBoolean(this.Context.Items["reportingStructure"]);
				bool jobGoals					= Convert.ToBoolean(this.Context.Items["jobGoals"]);
				bool jobResponsibilities		= Convert.ToBoolean(this.Context.Items["jobResponsibilities"]);
				bool personalCharacter			= Convert.ToBoolean(this.Context.Items["personalCharacter"]);
				bool winningAttributes			= Convert.ToBoolean(this.Context.Items["winningAttributes"]);
				bool formatQualifications		= Convert.ToBoolean(this.Context.Items["formatQualifications"]);
				bool progressionProspect		= Convert.ToBoolean(this.Context.Items["progressionProspect"]);
				bool compensation				= Convert.ToBoolean(this.Context.Items["compensation"]);
				bool buildAdCopy				= Convert.ToBoolean(this.Context.Items["buildAdCopy"]);
				bool freeformSummary			= Convert.ToBoolean(this.Context.Items["freeformSummary"]);
				bool keyCriteria				= Convert.ToBoolean(this.Context.Items["keyCriteria"]);
				bool candidates					= Convert.ToBoolean(this.Context.Items["candidates"]);
                // Notes are copied every time on this path.
                bool copyNote                   = true;

				int newJobPositionId			= -1;

                // The flags are positional and must follow the method's parameter order, which
                // differs from the order they are read above; progressionProspect goes before
                // jobGoals. The new id comes back through the out parameter.
                BrilaBex.DBUtils.JobSpecHistoryDBUtils.CopyJobSpecProperties(
                                                        jobPositionSid,
                                                        status,
                                                        true, 
                                                        organizationalAttributes,
                                                        reportingStructure,
                                                        progressionProspect,
                                                        jobGoals,
                                                        jobResponsibilities,
                                                        personalCharacter,
                                                        winningAttributes,
                                                        formatQualifications,
                                                        compensation,
                                                        buildAdCopy,
                                                        keyCriteria,
                                                        candidates,
                                                        copyNote,
														companySid ,
														createdBySid,
                                                        out newJobPositionId);


				hiddenJobPositionSid.Value = newJobPositionId.ToString();
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		private void CopyAll(int jobPositionSid, string status, int companySid, int createdBySid)
		{
			try
			{
				int newJobPositionId = -1;

				// Copies every section without reading any per-section flags from Context.Items.
				BrilaBex.DBUtils.JobSpecHistoryDBUtils.CopyAllJobSpecProperties(jobPositionSid,
                            status, companySid, createdBySid, out newJobPositionId);

				hiddenJobPositionSid.Value = newJobPositionId.ToString();
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}
	}
}
