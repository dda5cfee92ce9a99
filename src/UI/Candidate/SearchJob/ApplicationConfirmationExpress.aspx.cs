namespace UI.Candidate.SearchJob
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using System.Threading;
	
	using KWLApp;
	using BrilaBex.DBUtils;
	using com.brilabex.template;

	/// <summary>
	/// Summary description for ApplicationConfirmationExpress.
	/// </summary>
	public class ApplicationConfirmationExpress : System.Web.UI.Page
	{
		protected ContentRegion title;
		protected ContentRegion leftpanel;
		protected ContentRegion body;
		protected System.Web.UI.WebControls.Button btnBack;
		protected MasterPage MPContainer;

		private void Page_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Opens a 200 by 100 popup and passes the session ID, which matches the suffix of the
		/// Application key written by DisplayScore.
		/// </summary>
		private string GetScript()
		{
			string strTemp = "toolbar=no,directories=no,menubar=no,scrollbars=no,resizable=no,height=100,width=200";
			return string.Format("<script language=\"javascript\">" + 
				"window.open('../ProgressBar/ProgressBar.aspx?id={0}', 'Progress','{1}');" + 
				"</script>", Session.SessionID, strTemp);
		}

		/// <summary>
		/// Blocks the request thread for about 3 seconds: 101 steps from 0 to 100 at 30 ms each.
		/// Application state is shared by all sessions, so the session ID keeps each key apart. The
		/// entry stays at 100 afterward.
		/// </summary>
		private void DisplayScore()
		{
			for(int i=0; i<=100; i=i+1)
			{
				System.Threading.Thread.Sleep(30);
				Application["progress_" + Session.SessionID] = i;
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
