/*
 * Shows the short list of candidates for the dashboard position and keeps that list in session
 * between requests. On the first request Page_Load looks up the position: it uses the cached
 * session object, or else a database lookup by the position sid stored in session. It then fills
 * the header labels and the print link, and loads the candidates from session or from the database
 * before binding them to the grid. For each data row, ItemDataBound colours the invitation status
 * cell, builds the candidate link and sets the hire and retention cells. Row commands store the
 * clicked candidate's sid in session and redirect with the row index.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Entity;

using com.brilabex.template;
using BrilaBex.DBUtils;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using BrilaBex.CommonClasses;

namespace BrilaBex.UI.Company
{
	public class ActivatedShortList : BaseCompany
	{
		/// <summary>
		/// Cell indexes into each grid row's Controls. They must match the column order in the page
		/// markup, or the TableCell casts and the Controls[0] lookups reach the wrong cell.
		/// </summary>
		private const int	RANK_COLUMN					= 0;
		private const int	CANDIDATE_COLUMN			= 1;
		private const int	WEIGHTING_COLUMN			= 2;
		private const int	INVITATION_STATUS_COLUMN	= 4;
		private const int	HIRE_CANDIDATE_COLUMN		= 5;
		private const int	RETENTION_COLUMN			= 6;
		/// <summary>
		/// This cell holds the candidate sid as plain text, and dgLongList_ItemCommand parses it
		/// back when a row command fires.
		/// </summary>
		private const int	HIDDEN_CANDIDATE_SID_COLUMN = 7;

		/// <summary>
		/// Session key for the selected open job details, which is read when a Select command
		/// arrives.
		/// </summary>
		private const string CANDIDATE_OPEN_JOB	= "CANDIDATE_OPEN_JOB";

		private const string CANDIDATE_LONG_LIST_SUMMARY	= "~/UI/Company/OpenJob/CandidateResumeSummary.aspx";
		/// <summary>
		/// Base address for the candidate link's NavigateUrl; SetItemsToGrid appends canSid, lType,
		/// wt and shBtn to it.
		/// </summary>
		private const string CANDIDATE_Abridged_SUMMARY		= "~/UI/Company/OpenJob/CandidateResumeAbridgedSummary.aspx";
		/// <summary>
		/// Base address for the popup that the candidate link's onClick script opens.
		/// </summary>
		private const string CANDIDATE_Abridged_LINK_SUMMARY		= "~/UI/Company/OpenJob/CandidateResumeAbridgedSummary.aspx";

		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected System.Web.UI.WebControls.Label lblJobPositionSid;
		protected System.Web.UI.WebControls.Label lblJobTitle;
		protected System.Web.UI.WebControls.Label lblActivationEndTime;
		protected System.Web.UI.WebControls.DataGrid dgLongList;
		protected System.Web.UI.WebControls.Button btnClose;
		protected System.Web.UI.WebControls.Label lblNoOfCandidates;
		protected System.Web.UI.WebControls.Label lblTimeNoteText;
		protected System.Web.UI.WebControls.Label lblTextNoteText;
		protected System.Web.UI.HtmlControls.HtmlAnchor lnkTopImage;
		protected com.brilabex.template.ContentRegion body;
		protected com.brilabex.template.MasterPage MPContainer;
		
		/// <summary>
		/// All work runs only on the first request. Postbacks rely on the grid's view state and on
		/// the list saved in session.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Culture code from the global resource file; it is passed on to the position and
			// candidate lookups.
			string lingo = GetGlobalResourceObject("Resources","Lingo").ToString();
			try
			{
				if(!IsPostBack)
				{
					// Null means no position came from session or the database, and the page then
					// returns before binding any candidates.
					Position position = GetDashBoardPositionFromPositionSid(lingo);
					if(null	!=position)
					{
						lblJobPositionSid.Text	= position.Sid.ToString();
						lblJobTitle.Text		= position.positionName;
						// The activation window ends 48 hours after ActivationTime. For example,
						// 09:00 on one day is shown as 09:00 two days later, in the current
						// culture's short "g" date-time format.
						DateTime activationTime	= position.ActivationTime.AddHours(48);
						lblActivationEndTime.Text = activationTime.ToString("g");
						// The fixed key means the script that defines openWindowForShortList is
						// emitted once; the anchor's onclick below calls that function.
						this.Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindowForShortList", BrilaBex.CommonClasses.GeneralUtil.createOpenWindowJavascriptForShortList("PrintShortList"), false);

						// Opens the print page for this position in a popup; the trailing return
						// false cancels the anchor's own navigation.
						String openWindow = "openWindowForShortList( '" + this.ResolveUrl("~/UI/Company/Popups/PrintShortList.aspx?positionSid=" + position.Sid.ToString()) + "', 650, 790, 100, 0, 1, 0,1);return false;";
						 lnkTopImage.Attributes.Add("OnClick",openWindow);
						

					}
					else
					{
						// With no position, the labels and the grid keep their markup defaults.
						return;
					}
					try
					{
						// A list already saved in session is reused, and the database is queried
						// only when none is stored.
						ArrayList arrCandidates = GetShortListFromSession();
						if(arrCandidates == null)
						{
							// On a session miss the candidates are read from the database by the
							// position's sid.
							arrCandidates		=   CompanyDBUtil.RetrieveOpenJobDetailsSelectedCandidates(position.Sid, true, lingo);
						}
						
						
                        
						if(null	!= arrCandidates)
						{
							// Saving the list here also keeps an empty list in session, which
							// BindDataToGrid would not store.
							BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_SHORT_LIST", Session, arrCandidates);
							BindDataToGrid(arrCandidates);
						}
					}
					catch(Exception exp)
					{
						// This inner catch reports list-loading errors while leaving the header
						// labels and print link already set above.
						BrilaBex.CommonClasses.ErrorHandler.HandleError(exp);
					}
				}
			}
			catch(Exception exp)
			{
                BrilaBex.CommonClasses.ErrorHandler.HandleError(exp);
			}
		}

		//// <summary>
		//// get short list from session
		//// </summary>
		//// <returns></returns>
		private ArrayList GetShortListFromSession()
		{
			// Stays null when nothing is stored, and also when the stored value fails the
			// ArrayList cast; that error is reported rather than thrown.
			ArrayList arrShortList = null;
			object shortList = null;
			try
			{
				shortList	= BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_SHORT_LIST", Session);
				if(null	!= shortList)
				{
					arrShortList = (ArrayList)shortList;
				}
			}
			catch(Exception exp)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exp);
			}
			return arrShortList;
		}

		//// <summary>
		//// bind data to grid
		//// </summary>
		//// <param name="arrCandidates"></param>
		private void BindDataToGrid(ArrayList arrCandidates)
		{
			// A null or empty list binds nothing, so the grid and the candidate count label keep
			// their markup defaults.
			if(null == arrCandidates)
			{
				return;
			}
		
			if(null	!= arrCandidates)
			{
				if(arrCandidates.Count > 0)
				{
					// The count label equals the number of rows bound, for example 5 for a
					// five-candidate list.
					lblNoOfCandidates.Text = arrCandidates.Count.ToString();
					dgLongList.DataSource					=  arrCandidates;
					dgLongList.DataBind();
					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_SHORT_LIST", Session, arrCandidates);
				}
			}
		}

		//// <summary>
		//// get position from position sid
		//// </summary>
		//// <param name="lingo"></param>
		//// <returns></returns>
		private Position GetDashBoardPositionFromPositionSid(string lingo)
		{
			Position position = null;
			object surPassed	= null;

			try
			{
				// A cached Position is used first. Otherwise the sid stored under
				// DASHBOARD_POSITION_SID drives a database lookup, and the result is cached for
				// later requests.
				surPassed = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION", Session);

				if(null != surPassed)
				{
					position	= (Position)surPassed;
				}
				else
				{
					int dashBoardPositionSid	= GetDashBoardPositionSidFromSession();
					// The helper returns -1 when nothing is stored or the conversion fails; that
					// value, and any sid of 0 or less, skip the lookup, so null is returned.
					if(dashBoardPositionSid > 0)
					{
						ArrayList arrPositions = CompanyDBUtil.retrievePosition(dashBoardPositionSid, lingo);
						if(null	!= arrPositions)
						{
							if(arrPositions.Count > 0)
							{
								// Only the first returned row is used, even if several come back.
								position	= (Position)arrPositions[0];
								BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_POSITION", Session, position);
							}
						}
					}

				}
			}
			catch(Exception exp)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exp);
			}
			return position;
		}

		//// <summary>
		//// get position sid from session 
		//// </summary>
		//// <returns></returns>
		private int GetDashBoardPositionSidFromSession()
		{
			// -1 is the "not found" value that the caller tests with > 0.
			int dashBoardPositionSid	  = -1;
			object surPassed			  = null;	

			try
			{
				surPassed = BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("DASHBOARD_POSITION_SID", Session);
				if(null	!= surPassed )
				{
					// A boxed int or a numeric string converts; a non-numeric value throws, the
					// error is reported, and -1 is returned.
					dashBoardPositionSid  = Convert.ToInt32(surPassed);
					// The sid is also copied into the plain session key POSITION_SID.
					Session["POSITION_SID"]=dashBoardPositionSid;
				}
			}
			catch(Exception exp)
			{
				BrilaBex.CommonClasses.ErrorHandler.HandleError(exp);
			}
			return dashBoardPositionSid;
		}
		#region Web Form Designer generated code
		/// <summary>
		/// Handlers are attached here so they are in place before the Load and grid events are
		/// raised.
		/// </summary>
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
			this.dgLongList.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgLongList_ItemCommand);
			this.dgLongList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgLongList_ItemDataBound);
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Passing false keeps the current request from being ended at this point, so the
				// rest of the page lifecycle still runs.
				Response.Redirect("~/UI/Company/OpenJob/CloseJob.aspx" , false);
			}
			catch(Exception exp)
			{
				throw exp;
			}

		}

		private void dgLongList_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			OpenJobDetails candidateOpenJob = null;

			try
			{
				if(null	!= e)
				{ 
					int candidateSid	= -1;

					try
					{
						// If the hidden cell text is not a number, the error is reported, the
						// command still goes on, and whatever candidate sid was already in session
						// stays there.
						candidateSid	= int.Parse(e.Item.Cells[HIDDEN_CANDIDATE_SID_COLUMN].Text);
						BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("DASHBOARD_CANDIDATE_SID", Session, candidateSid);
					}
					catch(Exception exp)
					{
                        BrilaBex.CommonClasses.ErrorHandler.HandleError(exp);
					}

					// ItemIndex is the row's zero-based position among the grid's data rows. The
					// hire page receives only that index, plus the candidate sid stored just
					// above.
					if(e.CommandName == "Select")
					{
						candidateOpenJob  = (OpenJobDetails)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem(CANDIDATE_OPEN_JOB, Session);
						string url	= "~/UI/Company/OpenJob/HireCandidate.aspx?itemIndex=" + e.Item.ItemIndex;
						// Redirect with false does not stop execution, so return ends the handler
						// here.
						Response.Redirect(url , false);
						return;
					}

					// Delete does not remove the row; it sends the user to the update page with
					// the row's index.
					if(e.CommandName == "Delete")
					{
						string url	= "~/UI/Company/OpenJob/UpdateCandidate.aspx?itemIndex=" + e.Item.ItemIndex;
						Response.Redirect(url , false);
						return;
					}
				}

			}
			catch(Exception exp)
			{
                BrilaBex.CommonClasses.ErrorHandler.HandleError(exp);
			}
		}

		private void dgLongList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			try
			{
				// Header, footer and separator rows carry no candidate, so they return before any
				// cell is touched.
				switch(e.Item.ItemType)
				{
					case ListItemType.Header:
					case ListItemType.Footer:
					case ListItemType.Separator:
						return;
				}

				
				

				object itemSource	= null;
				OpenJobDetails openJobDetails = null;

				try
				{
					itemSource  = e.Item.DataItem;


					if(null != itemSource)
					{
						 openJobDetails = (OpenJobDetails)itemSource;
					}

					TableCell invitationStatusColumnCell = (TableCell)e.Item.Controls[INVITATION_STATUS_COLUMN];

					// Active rows turn green-yellow and Pending rows turn grey, with either of the
					// two accepted Pending texts; every other status keeps the default cell
					// colour.
					if(openJobDetails.InvitationStatus == "Active")
					{
						invitationStatusColumnCell.BackColor = Color.GreenYellow;
					}
					else if(openJobDetails.InvitationStatus == "Pending" || openJobDetails.InvitationStatus == "等待回复")
					{
						invitationStatusColumnCell.BackColor = Color.Gainsboro;		
						// Showing these labels here makes them visible as soon as any bound row is
						// Pending; no later row hides them again.
						lblActivationEndTime.Visible = true;
						lblTimeNoteText.Visible = true;
						lblTextNoteText.Visible = true;
					}
					else if(openJobDetails.InvitationStatus == "Declined")
					{
					}
				}
				catch(Exception exp)
				{
					BrilaBex.CommonClasses.ErrorHandler.HandleError(exp);
				}
				
				// The link and the hire and retention cells are filled even if the
				// status-colouring step above failed, as long as the data item cast succeeded.
				if(null != openJobDetails)
				{
					SetItemsToGrid(openJobDetails, e.Item);
					UpdateHireAndRetentionColumns(openJobDetails, e.Item);
				}
			}
			catch(Exception exp)
			{
                BrilaBex.CommonClasses.ErrorHandler.HandleError(exp);
			}

		}

		private void SetItemsToGrid(OpenJobDetails openJobDetails, DataGridItem item)
		{
			try
			{
				TableCell candidateColumnCell = null;
				candidateColumnCell	= (TableCell)item.Controls[CANDIDATE_COLUMN];

				// The candidate cell's first control must be the HyperLink from the template
				// column.
				HyperLink candidateLink	= (HyperLink)candidateColumnCell.Controls[0];
                System.Text.StringBuilder candidateDetails = new System.Text.StringBuilder();
				candidateDetails.Append(CANDIDATE_Abridged_SUMMARY);
                candidateDetails.Append("?canSid=");
				candidateDetails.Append(openJobDetails.CandidateSid);
                // Lowercasing makes "en-us" match whatever casing the resource uses; any other
                // culture falls to the Chinese name fields.
                string lingo = GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower();
               
				// Active, Hired and Retained rows show the full name with lType=0, for example
				// "Ann Lee" under en-us. Other statuses show only the first name, "Ann", with
				// lType=1. In both cases other cultures join the last and first names with no
				// space.
				if(openJobDetails.InvitationStatus	== "Active" || openJobDetails.InvitationStatus == "Hired" || openJobDetails.InvitationStatus == "Retained")
				{
					candidateDetails.Append("&lType=0");
                    if (lingo.ToLower() == "en-us")
                    {
                        // HTML-encoding keeps characters in the name from being read as markup in
                        // the link text.
                        candidateLink.Text = HttpUtility.HtmlEncode(openJobDetails.FirstName + " " + openJobDetails.LastName);
                    }
                    else
                    {
                        candidateLink.Text = HttpUtility.HtmlEncode(openJobDetails.LastNameZhCn + openJobDetails.FirstNameZhCn);
                    }
				}
				else
				{
                    candidateDetails.Append("&lType=1");
                    if (lingo.ToLower() == "en-us")
                    {
                        candidateLink.Text = HttpUtility.HtmlEncode(openJobDetails.FirstName);
                    }
                    else
                    {
                        candidateLink.Text = HttpUtility.HtmlEncode(openJobDetails.LastNameZhCn + openJobDetails.FirstNameZhCn);
                    }
				}
				candidateDetails.Append("&wt=");
				candidateDetails.Append(openJobDetails.Weighting);
				#region for email opt
				candidateDetails.Append("&shBtn=1");
				#endregion

				candidateLink.NavigateUrl = this.ResolveUrl(candidateDetails.ToString());
				// A fixed key means the openWindow script is emitted once, even though this runs
				// for every row.
				this.Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindow", BrilaBex.CommonClasses.GeneralUtil.createOpenWindowJavascript("CandidateDetails"), false);


                // The popup address is built the same way, except that lType is 0 only for Active;
                // here Hired and Retained rows get 1.
                candidateDetails = new System.Text.StringBuilder();
				candidateDetails.Append(CANDIDATE_Abridged_LINK_SUMMARY);
                candidateDetails.Append("?canSid=");
				candidateDetails.Append(openJobDetails.CandidateSid);
                
				if(openJobDetails.InvitationStatus	== "Active")
				{
					candidateDetails.Append("&lType=0");
				}
				else
				{
                    candidateDetails.Append("&lType=1");
				}
				candidateDetails.Append("&wt=");
				candidateDetails.Append(openJobDetails.Weighting);
				#region for email opt
				candidateDetails.Append("&shBtn=1");
				#endregion


				// Opens the abridged summary in a popup and returns false, so the link's
				// NavigateUrl is not followed on click.
				String openWindow = "openWindow( '" + this.ResolveUrl(candidateDetails.ToString()) + "', 700, 700, 150, 150, 1, 1);return false;";
                
				 candidateLink.Attributes.Add("onClick",openWindow);
			}
			catch(Exception exp)
			{
                BrilaBex.CommonClasses.ErrorHandler.HandleError(exp);
			}
		}

		/// <summary>
		/// Hire and retention controls appear only for Active invitations; every other status hides
		/// both buttons and shows "--". For example, an Active row with IsHired true and IsRetained
		/// 0 shows the hired details and a visible retention button. An Active row that is not
		/// hired and has IsRetained 0 shows "--" in the retention cell.
		/// </summary>
		private void UpdateHireAndRetentionColumns(OpenJobDetails openJobDetails, DataGridItem item)
		{
			try
			{
				TableCell hireCandidateColumnCell = (TableCell)item.Controls[HIRE_CANDIDATE_COLUMN];

				TableCell retentionColumnCell =	(TableCell)item.Controls[RETENTION_COLUMN];

				if(openJobDetails.InvitationStatus == "Active")
				{
					if(openJobDetails.IsHired)
					{
						SetHireCandidateColumnProperties(openJobDetails, hireCandidateColumnCell, false);
					}
					else
					{
						SetHireCandidateColumnProperties(openJobDetails, hireCandidateColumnCell, true);
					}

					if(1 == openJobDetails.IsRetained)
					{
						SetRetentionColumnProperties(openJobDetails, retentionColumnCell, false);

					}
					else
					{
						if(openJobDetails.IsHired)
						{
							if(2 == openJobDetails.IsRetained)
							{
								SetRetentionColumnProperties(openJobDetails, retentionColumnCell, true);
							}
							else
							{
								SetRetentionColumnProperties(openJobDetails, retentionColumnCell, true);
							}
						}
						else
						{
							SetRetentionColumnProperties(openJobDetails, retentionColumnCell, false);
						}	
					}
				}
				else
				{
					SetButtonProperties(hireCandidateColumnCell, false, @"--");
					SetButtonProperties(retentionColumnCell, false, @"--");
				}
			}
			catch(Exception exp)
			{
                BrilaBex.CommonClasses.ErrorHandler.HandleError(exp);
			}
		}

		/// <summary>
		/// The cell's first control must be a Button. The placeholder text is written only when the
		/// button is hidden.
		/// </summary>
		private void	SetButtonProperties(TableCell itemCell, bool visibleState, string itemText)
		{
			Button btnColumn =	(Button)itemCell.Controls[0];
			btnColumn.Visible	= visibleState;

			if(!visibleState)
			{
				itemCell.Text			= itemText;
			}
		}

		/// <summary>
		/// IsRetained 1 shows "Retained" and 2 shows "Not Retained". Any other value writes "--"
		/// only when the button is hidden, and leaves the cell untouched otherwise.
		/// </summary>
		private void SetRetentionColumnProperties(OpenJobDetails openJobDetails, TableCell itemCell, bool visibleState)
		{
			Button btnColumn = (Button)itemCell.Controls[0];
			btnColumn.Visible	= visibleState;

			// significs Retained
			if(1 == openJobDetails.IsRetained)
			{
				itemCell.Text = "Retained";
			}
				// significs Not Retained
			else if(2 == openJobDetails.IsRetained)
			{
				itemCell.Text = "Not Retained";
			}
			else if(!visibleState)
			{
				itemCell.Text = @"--";
			}
		}

		/// <summary>
		/// When the hire button is hidden, the cell shows "Hired" followed by the salary and start
		/// date, laid out with BR and B tags. Both values are appended in their default string
		/// form.
		/// </summary>
		private void SetHireCandidateColumnProperties(OpenJobDetails openJobDetails, TableCell itemCell, bool visibleState)
		{
			Button btnColumn	= (Button)itemCell.Controls[0];
			btnColumn.Visible	= visibleState;

			if(!visibleState)
			{
				StringBuilder hiredCandidateDetails	= new StringBuilder();
				hiredCandidateDetails.Append(@"Hired");
				hiredCandidateDetails.Append(@"<BR>");
				hiredCandidateDetails.Append(@"<B>Salary: </B>");
				hiredCandidateDetails.Append(openJobDetails.Salary);
				
				hiredCandidateDetails.Append(@"<BR><B>Start Date: </B>");
				hiredCandidateDetails.Append(openJobDetails.StartDate);
				itemCell.Text		= hiredCandidateDetails.ToString();
			}
		}
	}
}
