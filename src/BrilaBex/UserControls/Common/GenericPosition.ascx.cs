/*
 * Shows a checkbox list of generic position names loaded from the database, plus a separate "none
 * of the above" checkbox, and turns the user's choice into ProExpFunctionalSpeciality entries. On
 * the first load the list is filled, with entries whose sid appears in Selected ticked, and a
 * counter is saved to view state; postbacks restore it from there. HasChecked reports whether
 * anything is chosen. GetFunctionalSpecilites returns either the single none-of-the-above entry or
 * one entry per ticked item. Selected must be set before Load for the ticks to apply.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;

using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Biz.Entity;

namespace Brilabex.UserControls.Common
{
	/// <summary>
	///		Summary description for GenericPosition.
	/// </summary>
	public class GenericPosition : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.CheckBoxList chkFunctionalSpecialites;
		protected System.Web.UI.WebControls.CheckBox chkNoneAbove;
		protected System.Web.UI.WebControls.TextBox txtNoneAboveSid;
		protected System.Web.UI.WebControls.PlaceHolder phdGenericPosition;
		protected System.Web.UI.WebControls.Label lblMessage;

		/// <summary>
		/// The row with exactly this description is left out of the list, and its sid goes into
		/// txtNoneAboveSid instead.
		/// </summary>
		private const string IS_NONEOFTHE_ABOVE = "None of the above";
		private const int MIN = 0;
		/// <summary>
		/// Holds the loaded count minus one, so 12 names give 11. It lives in view state because
		/// fields reset on each request.
		/// </summary>
		public int functionSpecialityCounter = 0;
        /// <summary>
        /// Left empty, nothing is ticked, which leads PopulateFunctionalSpecialities to check
        /// chkNoneAbove.
        /// </summary>
        public string Selected = "";
		

		private void Page_Load(object sender, System.EventArgs e)
		{
			
			if(!IsPostBack)
			{
				PopulateFunctionalSpecialities();
				this.ViewState["FunctionSpecialityCounter"] = functionSpecialityCounter;
			}	
			else
			{
				// Convert.ToInt16 of a missing view state value gives 0.
				functionSpecialityCounter = Convert.ToInt16(this.ViewState["FunctionSpecialityCounter"]);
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		//// <summary>
		//// populate function specilaities
		//// </summary>
		private void PopulateFunctionalSpecialities()
		{
			ArrayList alFunctionSpec=null;
			
			try
			{
				// Clearing first stops a second call from adding duplicate items.
				chkFunctionalSpecialites.Items.Clear();
				int iNoneOftheAboveId	= 0;
				
				alFunctionSpec = GeneralDBUtil.RetrieveGenericPositionNames();

				// With no data the list stays empty and the placeholder's visibility is left as it
				// was.
				if(null	== alFunctionSpec)
				{
					return;
				}
				
				// The upper bound is inclusive, so the loop visits every index from 0 to Count -
				// 1.
				int iCounter			= alFunctionSpec.Count - 1;
				functionSpecialityCounter	= alFunctionSpec.Count - 1;
				bool bIsIndustrySelected	= false;
				
			
				for(int index = MIN; index <= iCounter; index++)
				{
					CandidatePositionName candidateFunctionSpecilaity = null;
					candidateFunctionSpecilaity = (CandidatePositionName)alFunctionSpec[index];
					
					if(IS_NONEOFTHE_ABOVE == candidateFunctionSpecilaity.Description)
					{
						iNoneOftheAboveId	= candidateFunctionSpecilaity.Sid;
						continue;
					}

					ListItem functionSpecilaity = new ListItem();
					functionSpecilaity.Text		= candidateFunctionSpecilaity.Description;
					functionSpecilaity.Value	= candidateFunctionSpecilaity.Sid.ToString();

					// Selected is a comma-terminated list of Sids such as "3,7,". A leading comma is
					// added to both sides so each Sid matches whole: "3," is not found inside "13,".
					if(Selected.Length > 0)
					{
						if(("," + Selected).IndexOf("," + candidateFunctionSpecilaity.Sid.ToString() + ",") >= 0)
						{
							functionSpecilaity.Selected	= true;
							bIsIndustrySelected			= true;
						}
					}

					chkFunctionalSpecialites.Items.Add(functionSpecilaity);
				}

				// Stays 0 if no row carried the none-of-the-above description.
				txtNoneAboveSid.Text = iNoneOftheAboveId.ToString();

				// If nothing was ticked, including when Selected is empty, none of the above
				// starts checked.
				if(!bIsIndustrySelected)
				{
					chkNoneAbove.Checked	= true;
				}

				phdGenericPosition.Visible = true;
			}
			catch(Exception exp)
			{
				ErrorHandler.HandleError(exp);
			}
			
		}

		//// <summary>
		//// hide the generic position
		//// </summary>
		public void Hide()
		{
			phdGenericPosition.Visible = false;
		}

		public bool HasChecked()
		{
			// Returns true if any item is ticked or chkNoneAbove is checked; both can be true at
			// the same time.
			bool bIsChecked = false;
			for(int index = MIN; index <= chkFunctionalSpecialites.Items.Count-1; index++)
			{
				if(chkFunctionalSpecialites.Items[index].Selected)
				{
					bIsChecked	= true;
				}
			}

			if(chkNoneAbove.Checked)
			{
				bIsChecked		= true;
			}

			return bIsChecked;
		}

		public ArrayList GetFunctionalSpecilites()
		{
			ProExpFunctionalSpeciality proFunctionalSpec = null;
			ArrayList alFunctionalSpecialiites	= null;

			try
			{
				alFunctionalSpecialiites		= new ArrayList();
				// None of the above wins: when it is checked, the result holds only that entry and
				// any ticked items are ignored.
				if(chkNoneAbove.Checked)
				{
					proFunctionalSpec				= new ProExpFunctionalSpeciality();
					// A non-numeric sid box throws; the general catch reports it and the empty
					// list is returned.
					proFunctionalSpec.PositionNameSid = Convert.ToInt32(txtNoneAboveSid.Text);
					proFunctionalSpec.isNoneOfTheAbove	= true;
					alFunctionalSpecialiites.Add(proFunctionalSpec);
					return alFunctionalSpecialiites;

				}
				for(int index = MIN; index <= chkFunctionalSpecialites.Items.Count-1; index++)
				{
					if(chkFunctionalSpecialites.Items[index].Selected)
					{
						proFunctionalSpec				= new ProExpFunctionalSpeciality();
						proFunctionalSpec.PositionNameSid = Convert.ToInt32(chkFunctionalSpecialites.Items[index].Value);
						alFunctionalSpecialiites.Add(proFunctionalSpec);
					}
				}
			}
			catch(IndexOutOfRangeException indexOutOfRange)
			{
				ErrorHandler.HandleError(indexOutOfRange);
			}
			catch(Exception exp)
			{
				ErrorHandler.HandleError(exp);
			}
			
			// The result is empty, not null, when nothing is chosen or a conversion fails.
			return alFunctionalSpecialiites;
			
		}
	}
}
