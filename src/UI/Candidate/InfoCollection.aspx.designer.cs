namespace UI.Candidate
{
    public partial class InfoCollection
    {
        protected global::System.Web.UI.WebControls.Localize resources1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::BrilaBex.UI.Templates.Template_Top Template_Top1;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary2;
        protected global::System.Web.UI.WebControls.Label lblException;
        protected global::System.Web.UI.WebControls.TextBox txtFirstName;
        protected global::System.Web.UI.WebControls.TextBox txtMiddleName;
        protected global::System.Web.UI.WebControls.TextBox txtLastName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidatorName;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revCheckFirstName;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revCheckMiddleName;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator rgvCheckLastName;
        protected global::System.Web.UI.WebControls.TextBox txtContactEmail;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator vldContactEmail;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidatorEmail;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidatorFormat;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator vldCheckEmail;
        protected global::System.Web.UI.WebControls.DropDownList ddnInd;
        protected global::System.Web.UI.WebControls.CustomValidator Customvalidator2;
        protected global::System.Web.UI.WebControls.DropDownList ddnMgm;
        protected global::System.Web.UI.WebControls.CustomValidator Customvalidator1;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::BrilaBex.UI.Templates.Template_Bottom Template_Bottom1;
    }
}
