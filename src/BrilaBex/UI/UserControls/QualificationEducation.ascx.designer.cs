namespace BrilaBex.UI.UserControls {
    
    
    public partial class QualificationEducation {
        
        /// <summary>
        /// txtGradYear control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtGradYear;
        
        /// <summary>
        /// regValGradYr control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator regValGradYr;

        /// <summary>
        /// rngValGradYr control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RangeValidator rngValGradYr;

        /// <summary>
        /// RequiredFieldValidator1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.CustomValidator RequiredFieldValidator1;
        
        /// <summary>
        /// cmbDegree control.
        /// </summary>
        protected scirecdotnet.Web.DropDownLists.WebDropDownList_DegreeMaster cmbDegree;
        
        /// <summary>
        /// txtMajor control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtMajor;
        
        /// <summary>
        /// txtSchoolprogram control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtSchoolprogram;
        
        /// <summary>
        /// txtCertification control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtCertification;
        
        /// <summary>
        /// txtYearCertification control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtYearCertification;
        
        /// <summary>
        /// RegularExpressionValidator1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;

        /// <summary>
        /// RangeValidator1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator1;

        /// <summary>
        /// cmbDegreevalidator1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.CustomValidator cmbDegreevalidator1;
    }
}
