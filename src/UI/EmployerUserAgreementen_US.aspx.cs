namespace UI
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;


	/// <summary>
	/// Summary description for EmployerUserAgreementen_US.
	/// </summary>
	public class EmployerUserAgreementen_US : System.Web.UI.Page
	{
		/// <summary>
		/// Header and footer template controls declared in the markup.
		/// </summary>
		protected BrilaBex.UI.Templates.Template_Top Template_Top1;
		protected BrilaBex.UI.Templates.Template_Bottom Template_Bottom1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
		}
	}
}
