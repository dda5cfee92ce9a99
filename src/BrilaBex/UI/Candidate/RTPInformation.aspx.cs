using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using com.brilabex.template;

using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using BrilaBex.UI.UserControls;

namespace BrilaBex.UI.Candidate
{
	/// <summary>
	/// Summary description for RTPInformation.
	/// </summary>
	/// 
	/// The purpose of this page was to create a centralized page that contained information
	/// on the benefits of participating in the RTP program.  However this page will only contain
	/// information about the reward side of the program.
	/// 
	public class RTPInformation : System.Web.UI.Page
    {
		#region Query String Variables
		public const string QRYSTRING_RTPSID = "ID";
		#endregion
        
		#region Page Objects
		protected BrilaBex.UI.UserControls.RewardPartnerDisclaimer RTPInfo;
		#endregion

        /// <summary>
        /// The control's RTPSid is set only when the ID query value is a non-empty number.
        /// Otherwise the control keeps whatever value it already has.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
			if (null != Request.QueryString[QRYSTRING_RTPSID])
			{
				// Determine if the query string is a number
				string strsid = Request.QueryString[QRYSTRING_RTPSID].ToString();
				// The length and numeric checks stop text that isn't a number from reaching
				// Convert.ToInt32, which would throw on it.
				if (strsid.Length > 0 && GeneralUtil.IsNumeric(strsid))
					RTPInfo.RTPSid = Convert.ToInt32(strsid);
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

    }
}
