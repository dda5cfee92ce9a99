using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Brilabex.UserControls.Common
{
	public class HideCandidateResume : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.RadioButton radNo;
		protected System.Web.UI.WebControls.RadioButton radYes;
		protected System.Web.UI.HtmlControls.HtmlTable tableIsHiddenFromAllEmployers;

		#region variables
		
		bool	isHidden = false;		
		#endregion
					
		#region events 
		private void Page_Load(object sender, System.EventArgs e)
		{
			radYes.Checked = true;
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region properties
	
		/// <summary>
		/// The radio buttons decide the value. The getter reads them again, so a posted-back choice
		/// replaces anything set earlier, and if neither is checked the last stored value is
		/// returned.
		/// </summary>
		public Boolean IsHidden
		{
			get
			{
				if (radYes.Checked)isHidden = false;
				if (radNo.Checked)isHidden = true; 
				
				return isHidden;
			}			
			set
			{
				isHidden = Convert.ToBoolean(value);
				if ( !isHidden )
				{
					// Both buttons are set on each assignment so exactly one stays checked,
					// whatever their previous state.
					radYes.Checked = true;
					radNo.Checked = false;
				}
				else
				{
					radYes.Checked = false;
					radNo.Checked = true;
				}
			}
		}	
		#endregion 
	}
}
