namespace com.brilabex.www1 {
    using System.Web.Services;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetCompanyOpenJobsCompletedEventHandler(object sender, GetCompanyOpenJobsCompletedEventArgs e);
}
