using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using BrilaBex.CommonClasses;

namespace Partner
{
	public class DraraTia : System.Web.UI.Page
	{
		#region Variable Inits
		protected System.Web.UI.WebControls.Button btnApply;
		public const string QRYSTRING_JOBSID = "positionSid";
		#endregion
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Shown only for a positive position; otherwise the button keeps its visibility
				// from the markup.
				if( GetPositionSid() > 0 )
				{
					btnApply.Visible = true;
				}

			}
			catch (Exception exc)
			{
				ErrorHandler.HandleError(exc);
			}
		}

		#region Helper Functions

		/// <summary>
		/// Get the position sid from the Request.
		/// </summary>
		private int GetPositionSid()
		{
			// Returns 0 when the parameter is missing, empty or not numeric. Convert.ToInt32
			// throws for values outside int range, and the callers' handlers catch that.
			int positionSid = 0;
			if(null != Request.QueryString[QRYSTRING_JOBSID])
			{
				string strPositionSid = Request.QueryString[QRYSTRING_JOBSID].ToString();
				if(strPositionSid.Length > 0 && GeneralUtil.IsNumeric(strPositionSid)) 
					positionSid= Convert.ToInt32(strPositionSid);
			}
			return positionSid;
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			string lingoID = this.GetGlobalResourceObject("Resources", "Lingo").ToString();		
			int positionSid = 0;
			try
			{
				// Read again from the query string on the postback instead of being kept from
				// Page_Load.
				positionSid =  this.GetPositionSid();
				bool success = false;
				//checking to make sure we have a valid positionSid
				if(positionSid >0)
				{
					using(AddCopy a = new AddCopy())
					{
						//Go to the job position page
						int resultApply = a.RedirectToJobPosition(0, positionSid, lingoID);

						success = (resultApply == 1);
					}
				}
			}
			catch (Exception exc)
			{
				ErrorHandler.HandleError(exc);
			}
		}
	}
}
