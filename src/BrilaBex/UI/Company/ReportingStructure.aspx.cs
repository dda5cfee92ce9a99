/***********************************************************************
Class file : ReportingStructure.aspx.cs
Description :

This is a c#.net file to store the source codes for ReportingStructure.aspx
This file allows collect the first line reporting info from Employer

***********************************************************************/
namespace BrilaBex.UI.Company
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections;

	using BrilaBex.DBUtils;
	using BrilaBex.UI.Templates;
	using BrilaBex.CommonClasses;
	using BrilaBex.Interfaces;

	using Brilabex.Admin.Biz.Entity;

	/// <summary>
	///		Summary description for ReportingStructure.
	/// </summary>
	public class ReportingStructure : BaseCompany, ICompany
	{
		protected System.Web.UI.WebControls.TextBox txtDirectSupervisor;
		protected System.Web.UI.WebControls.TextBox txtTotalNoOfReports;
		protected System.Web.UI.WebControls.Button btnBack;
		protected com.brilabex.template.ContentRegion title;
		protected com.brilabex.template.ContentRegion leftpanel;
		protected com.brilabex.template.MasterPage MPContainer;
		protected System.Web.UI.WebControls.Image imgQuestion;
		protected System.Web.UI.WebControls.TextBox txtDirectSupervisor1;
		protected System.Web.UI.WebControls.ListBox lstSelectedFirstLineReports;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.ListBox lstSelectedOtherKeyRelationships;
		
		#region Web controls
		/// <summary>
		/// Holds the first-line reports as one '*'-separated string. BuildGUIFromEntity writes it,
		/// and on save BuildEntityFromGUI splits this posted value, so the saved reports come from
		/// here and not from the list box items.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiddenFirstLineReports;
		/// <summary>
		/// Other key relationships in the same '*'-joined form, read by
		/// SaveOtherKeyRelationshipsFromGUI.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiddenOtherKeyRelationships;
		protected System.Web.UI.WebControls.Label positionName;
		protected System.Web.UI.WebControls.Button btnNext;
		#endregion

		protected System.Web.UI.WebControls.Label lblCurrentPosition;
        
		#region Methods
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Emits a hidden __EVENTTARGET field preset to "btnNext" on every request.
			this.Page.ClientScript.RegisterHiddenField("__EVENTTARGET", "btnNext");

			object positionSidObj									= null;

			// Without a position sid in the company session, the user is sent to the position
			// title page and nothing else on this page is loaded.
			positionSidObj											= BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);
						
			if (null == positionSidObj)
			{
				Response.Redirect("~/UI/Company/NewJob/CompanyPositionTitle.aspx", false);
			}
			else
			{
				// Requires CURRENT_JOB_POSITION_NAME in the session. The label is refreshed on
				// every request, postbacks included.
				lblCurrentPosition.Text								= Session["CURRENT_JOB_POSITION_NAME"].ToString();

				if(!IsPostBack)
				{
					ShowHelp("POSITION", this);
					ValidateCompanyPosition();
					// The Position cached in the session takes precedence over the database, and
					// only the first element of the list is bound.
					ArrayList alPosition								= RetriveEntityByPositionId((int)positionSidObj, this.GetGlobalResourceObject("Resources", "Lingo").ToString());

					if(null != alPosition)
					{
						Position	objPosition							 = (Position)alPosition[0];
						BuildGUIFromEntity(objPosition);
	
						BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION", Session, objPosition);
					}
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
			this.btnBack.Click							+= new EventHandler(this.btnBack_Click);
			this.btnNext.Click							+= new EventHandler(this.btnNext_Click);
			this.Load									+= new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region ICompany Members & Methods
		/// <summary>
		/// Fills the text boxes, lists each non-empty FirstLineReportsN in order, and mirrors them
		/// into the hidden field joined with '*'. Example: reports "A", "", "C" give "A*C", so on
		/// save C moves to slot 2. An empty report 1 with report 2 "B" gives "*B", which splits
		/// back into "" and "B", so B keeps slot 2.
		/// </summary>
		public void BuildGUIFromEntity(Position objPosition)
		{
			try
			{
				if (null == objPosition)
					return;

				positionName.Text				   = objPosition.positionName;

				txtDirectSupervisor.Text		   = objPosition.DirectSupervisor;
				txtDirectSupervisor1.Text		   = objPosition.OtherDirectSupervisor;

				// Length is read without a null check, so a null report field goes to ErrorHandler
				// and skips the remaining binding, including the total and the key relationships.
				if(objPosition.FirstLineReports1.Length > 0)
				{
					lstSelectedFirstLineReports.Items.Add(new ListItem(objPosition.FirstLineReports1, ""));
					hiddenFirstLineReports.Value += objPosition.FirstLineReports1;
				}

				if(objPosition.FirstLineReports2.Length > 0)
				{
					lstSelectedFirstLineReports.Items.Add(new ListItem(objPosition.FirstLineReports2, objPosition.FirstLineReports2));
					hiddenFirstLineReports.Value += "*" + objPosition.FirstLineReports2;
				}
				
				if(objPosition.FirstLineReports3.Length > 0)
				{
					lstSelectedFirstLineReports.Items.Add(new ListItem(objPosition.FirstLineReports3, objPosition.FirstLineReports3));
					hiddenFirstLineReports.Value += "*" + objPosition.FirstLineReports3;
				}
				
				if(objPosition.FirstLineReports4.Length > 0)
				{
					lstSelectedFirstLineReports.Items.Add(new ListItem(objPosition.FirstLineReports4, objPosition.FirstLineReports4));
					hiddenFirstLineReports.Value += "*" + objPosition.FirstLineReports4;
				}
				
				if(objPosition.FirstLineReports5.Length > 0)
				{
					lstSelectedFirstLineReports.Items.Add(new ListItem(objPosition.FirstLineReports5, objPosition.FirstLineReports5));
					hiddenFirstLineReports.Value += "*" + objPosition.FirstLineReports5;
				}
				
				if(objPosition.FirstLineReports6.Length > 0)
				{
					lstSelectedFirstLineReports.Items.Add(new ListItem(objPosition.FirstLineReports6, objPosition.FirstLineReports6));
					hiddenFirstLineReports.Value += "*" + objPosition.FirstLineReports6;
				}
				
				if(objPosition.FirstLineReports7.Length > 0)
				{
					lstSelectedFirstLineReports.Items.Add(new ListItem(objPosition.FirstLineReports7, objPosition.FirstLineReports7));
					hiddenFirstLineReports.Value += "*" + objPosition.FirstLineReports7;
				}
				
				if(objPosition.FirstLineReports8.Length > 0)
				{
					lstSelectedFirstLineReports.Items.Add(new ListItem(objPosition.FirstLineReports8, objPosition.FirstLineReports8));
					hiddenFirstLineReports.Value += "*" + objPosition.FirstLineReports8;
				}
				
				if(objPosition.FirstLineReports9.Length > 0)
				{
					lstSelectedFirstLineReports.Items.Add(new ListItem(objPosition.FirstLineReports9, objPosition.FirstLineReports9));
					hiddenFirstLineReports.Value += "*" + objPosition.FirstLineReports9;
				}
				
				if(objPosition.FirstLineReports10.Length > 0)
				{
					lstSelectedFirstLineReports.Items.Add(new ListItem(objPosition.FirstLineReports10, objPosition.FirstLineReports10));
					hiddenFirstLineReports.Value += "*" + objPosition.FirstLineReports10;
				}

				txtTotalNoOfReports.Text		   = Convert.ToString(objPosition.NumTotalReports);
                
                // Other key relationships are loaded separately by position sid rather than taken
                // from the Position object.
                BuildGUIOfOtherKeyRelationships(objPosition.Sid);

			}
			catch(Exception e)
			{
				ErrorHandler.HandleError(e);
			}
		}

		/// <summary>
		/// Overwrites the Position from the form: sid from the session, supervisors from the text
		/// boxes, and the ten report slots cleared and then refilled from the hidden field in
		/// order. Example: "A*B" sets slots 1 and 2 and leaves 3 to 10 empty, and tokens past the
		/// tenth are dropped.
		/// </summary>
		public void BuildEntityFromGUI(Position objPosition)
		{
			try
			{
				// The cast requires POSITION_SID to hold a boxed int. A null or another type
				// throws and is logged before any field of the Position is changed.
				objPosition.Sid					   = (int)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION_SID", Session);

				objPosition.DirectSupervisor	   = txtDirectSupervisor.Text;
				objPosition.OtherDirectSupervisor  = txtDirectSupervisor1.Text;

				// Clearing first makes a slot without a matching token end up empty instead of
				// keeping its earlier value.
				objPosition.FirstLineReports1	   = "";
				objPosition.FirstLineReports2	   = "";
				objPosition.FirstLineReports3	   = "";
				objPosition.FirstLineReports4	   = "";
				objPosition.FirstLineReports5	   = "";
				objPosition.FirstLineReports6	   = "";
				objPosition.FirstLineReports7	   = "";
				objPosition.FirstLineReports8	   = "";
				objPosition.FirstLineReports9	   = "";
				objPosition.FirstLineReports10	   = "";

				if(hiddenFirstLineReports.Value.Length > 0)
				{
					string[] FirstLineReportsArray = hiddenFirstLineReports.Value.Split('*');
					if(FirstLineReportsArray.Length > 0)
					{
						if(FirstLineReportsArray.Length >= 1)
							objPosition.FirstLineReports1 = FirstLineReportsArray[0];

						if(FirstLineReportsArray.Length >= 2)
							objPosition.FirstLineReports2 = FirstLineReportsArray[1];

						if(FirstLineReportsArray.Length >= 3)
							objPosition.FirstLineReports3 = FirstLineReportsArray[2];
						
						if(FirstLineReportsArray.Length >= 4)
							objPosition.FirstLineReports4 = FirstLineReportsArray[3];

						if(FirstLineReportsArray.Length >= 5)
							objPosition.FirstLineReports5 = FirstLineReportsArray[4];

						if(FirstLineReportsArray.Length >= 6)
							objPosition.FirstLineReports6 = FirstLineReportsArray[5];

						if(FirstLineReportsArray.Length >= 7)
							objPosition.FirstLineReports7 = FirstLineReportsArray[6];

						if(FirstLineReportsArray.Length >= 8)
							objPosition.FirstLineReports8 = FirstLineReportsArray[7];

						if(FirstLineReportsArray.Length >= 9)
							objPosition.FirstLineReports9 = FirstLineReportsArray[8];
						
						if(FirstLineReportsArray.Length >= 10)
							objPosition.FirstLineReports10 = FirstLineReportsArray[9];
					}
				}


				// Convert.ToInt16 accepts -32768 to 32767. Non-numeric or larger input throws
				// FormatException or OverflowException, which ErrorHandler logs after every other
				// field has been set. An empty box keeps the previous count.
				if(txtTotalNoOfReports.Text != string.Empty) objPosition.NumTotalReports = Convert.ToInt16(txtTotalNoOfReports.Text);
			}
			catch(Exception e)
			{
				ErrorHandler.HandleError(e);
			}
		}

		public void CreateEntity(BaseBusinessObject objBusinessObject)
		{
			try
			{
			}
			catch(Exception e)
			{
				ErrorHandler.HandleError(e);
			}
		}

		public void UpdateEntity(BaseBusinessObject objBusinessObject)
		{
			try
			{
			}
			catch(Exception e)
			{
				ErrorHandler.HandleError(e);
			}
		}

		public void DeleteEntity(int iPrimaryKey)
		{
			try
			{
			}
			catch(Exception e)
			{
				ErrorHandler.HandleError(e);
			}
		}

		/// <summary>
		/// Prefers the Position cached in the company session, wrapped in a one-element list, and
		/// reads from the database only when none is cached. Either way the first element is cached
		/// back. On an exception the error is logged and whatever list was built is returned.
		/// </summary>
		public ArrayList RetriveEntityByPositionId(int iPositionSid, string lingo)
		{
			ArrayList alPosition											= null;

			try
			{
				Position objPosition										= null;

				objPosition													= (Position)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION", Session);
				
				if(null == objPosition)
				{
					alPosition													= CompanyDBUtil.retrievePosition(iPositionSid, lingo);
				}
				else
				{
					alPosition													= new ArrayList();
					alPosition.Add(objPosition); 
				}

				if(null != alPosition)
				{
					objPosition													= (Position)alPosition[0];

					BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION", Session, objPosition);
				}

			}
			catch(Exception e)
			{
				ErrorHandler.HandleError(e);
			}

            return alPosition;
		}

		public BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey)
		{
			BaseBusinessObject objBaseBusinessObject = null;
			return objBaseBusinessObject;
		}
        
        /// <summary>
        /// Adds each relationship to the list box and the hidden field, writing '*' before an entry
        /// only when the field already holds more than one character. Example: "Finance" then
        /// "Legal" gives "Finance*Legal".
        /// </summary>
        private void BuildGUIOfOtherKeyRelationships(int jobPositonSid)
        {
            ArrayList otherKeyRelationships = CompanyDBUtil.RetrievePositionOtherKeyRelationships(jobPositonSid);
            if(otherKeyRelationships == null || otherKeyRelationships.Count == 0) return;

            foreach(PositionOtherKeyRelationships entity in otherKeyRelationships)
            {
                lstSelectedOtherKeyRelationships.Items.Add(new ListItem(entity.KeyRelationships,""));
                if( hiddenOtherKeyRelationships.Value.Length > 1)
                {
                    hiddenOtherKeyRelationships.Value += "*";
                }
                hiddenOtherKeyRelationships.Value += entity.KeyRelationships;
            }
        }

        /// <summary>
        /// Both branches first make one call carrying an empty relationship, and an empty hidden
        /// field makes only that call. Otherwise one call follows per '*'-separated token, in
        /// order. Split always returns at least one element, and empty tokens, such as the middle
        /// of "A**B", are written as empty strings.
        /// </summary>
        private void SaveOtherKeyRelationshipsFromGUI(int jobPositonSid)
        {
            PositionOtherKeyRelationships entity = null;
            if(hiddenOtherKeyRelationships.Value.Length == 0)
            {
                entity = new PositionOtherKeyRelationships();
                entity.JobPositionSid = jobPositonSid;
                entity.KeyRelationships = "";
                CompanyDBUtil.UpdatePositionOtherKeyRelations(entity);
                return;
            }

            string[] array = hiddenOtherKeyRelationships.Value.Split('*');
            if(array.Length > 0)
            {
                entity = new PositionOtherKeyRelationships();
                entity.JobPositionSid = jobPositonSid;
                entity.KeyRelationships = "";
                CompanyDBUtil.UpdatePositionOtherKeyRelations(entity);

                foreach(string str in array)
                {
                    entity = new PositionOtherKeyRelationships();
                    entity.JobPositionSid = jobPositonSid;
                    entity.KeyRelationships = str;
                    CompanyDBUtil.UpdatePositionOtherKeyRelations(entity);
                }
            }
            
        }
        #endregion

        #region Private Methods

		/// <summary>
		/// Order matters. BuildEntityFromGUI must run before the sid check because it sets Sid from
		/// the session, and the other key relationships are saved last so they use the sid of the
		/// inserted or updated position.
		/// </summary>
		public void save(string lingo)
		{
			Position objPosition																	= (Position)BrilaBexCommonSession.BrilaBexSession.GetCompanyItem("POSITION", Session);

			if(null == objPosition)
			{
				objPosition																= new Position();
			}

			BuildEntityFromGUI(objPosition);
			
			// A Sid of -1 takes the insert path, and the returned object replaces the local one so
			// its sid is used afterwards. Any other Sid is updated in place.
			if( -1 == objPosition.Sid)
			{
				objPosition																= CompanyDBUtil.insertPosition(objPosition, lingo);
			}
			else
			{
				CompanyDBUtil.updatePosition(objPosition,lingo);
			}
			BrilaBexCommonSession.BrilaBexSession.SetCompanyItem("POSITION", Session, objPosition);
            SaveOtherKeyRelationshipsFromGUI(objPosition.Sid);
		}
		#endregion

		private void btnNext_Click(object sender, EventArgs e)
		{
			string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			save(lingo);
			// Navigation to NavMenu's next entry happens only after save returns.
			Response.Redirect(NavMenu.GetNextMenuUrl(), false);
		}
		
		private void btnBack_Click(object sender, EventArgs e)
		{
			// Back redirects without calling save, so form edits on this page are not written to
			// the session or the database.
			Response.Redirect(NavMenu.GetPrevMenuUrl(), false);
		}
	}
}
