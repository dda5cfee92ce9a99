namespace UI.UserControls
{
	public partial class AdCopyFooter
	{
		protected System.Web.UI.WebControls.DataGrid dgOpenPositions;
		protected System.Web.UI.WebControls.TextBox txtKeyword;
		protected System.Web.UI.WebControls.TextBox txtIndustry;
		protected System.Web.UI.WebControls.TextBox txtFunction;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.DropDownList dgdCity;
		protected System.Web.UI.WebControls.DropDownList dgdIndustry;
		protected System.Web.UI.WebControls.DropDownList dgdFunction;
		protected System.Web.UI.WebControls.DropDownList dgdSalary;
		protected System.Web.UI.WebControls.Label lblMessage;
	}
}
