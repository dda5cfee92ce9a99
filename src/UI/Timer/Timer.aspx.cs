namespace UI.Timer
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Summary description for Timer.
	/// </summary>
	public class Timer : System.Web.UI.Page
	{
		
		private void Page_Load(object sender, System.EventArgs e)
		{

			bool bRunning;

			// A missing flag counts as still running, so the page stays open until the background
			// task records false.
			if (Application["progress_isrunning_" + Session.SessionID]==null)
				bRunning = true;
			else
				bRunning = (bool) Application["progress_isrunning_" + Session.SessionID];

			// While the task runs this page adds nothing, and the normal page markup renders.
			if (!bRunning)
			{
				// Write HTML End Block
				System.Web.UI.HtmlTextWriter output_ = new System.Web.UI.HtmlTextWriter(Response.Output);
				output_.WriteFullBeginTag("html");
				output_.WriteFullBeginTag("body");
				output_.WriteFullBeginTag("head");
				output_.WriteFullBeginTag("title");
				output_.Write("Timer");
				output_.WriteEndTag("title");
				output_.WriteEndTag("head");
				output_.WriteFullBeginTag("body");
				output_.WriteBeginTag("script");
				output_.WriteAttribute("language", "javascript");
				output_.Write('>');
				output_.Write("window.close();");
				output_.WriteEndTag("script");
				output_.WriteEndTag("body");
				output_.WriteEndTag("html");

				// Both keys are removed only after the close script is written, so a later request
				// from the session sees no task and stays open.
				Application.Remove("progress_" + Session.SessionID);
				Application.Remove("progress_isrunning_" + Session.SessionID);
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
	}
}
