namespace com.brilabex.www1 {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GetCompanyOpenJobServiceSoap", Namespace="http://Brilabex.com/webservices/")]
    public class GetCompanyOpenJobService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetCompanyOpenJobsOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public GetCompanyOpenJobService() {
            this.Url = global::Properties.Settings.Default.en_com_brilabex_www1_GetCompanyOpenJobService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event GetCompanyOpenJobsCompletedEventHandler GetCompanyOpenJobsCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Brilabex.com/webservices/GetCompanyOpenJobs", RequestNamespace="http://Brilabex.com/webservices/", ResponseNamespace="http://Brilabex.com/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCompanyOpenJobs(string CompanyID) {
            object[] results = this.Invoke("GetCompanyOpenJobs", new object[] {
                        CompanyID});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetCompanyOpenJobs(string CompanyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCompanyOpenJobs", new object[] {
                        CompanyID}, callback, asyncState);
        }
        
        public string EndGetCompanyOpenJobs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetCompanyOpenJobsAsync(string CompanyID) {
            this.GetCompanyOpenJobsAsync(CompanyID, null);
        }
        
        public void GetCompanyOpenJobsAsync(string CompanyID, object userState) {
            if ((this.GetCompanyOpenJobsOperationCompleted == null)) {
                this.GetCompanyOpenJobsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompanyOpenJobsOperationCompleted);
            }
            this.InvokeAsync("GetCompanyOpenJobs", new object[] {
                        CompanyID}, this.GetCompanyOpenJobsOperationCompleted, userState);
        }
        
        private void OnGetCompanyOpenJobsOperationCompleted(object arg) {
            if ((this.GetCompanyOpenJobsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCompanyOpenJobsCompleted(this, new GetCompanyOpenJobsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
