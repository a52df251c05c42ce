namespace Renrafen.ApiClient.com.quarovo.yun {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CloudSnatchServiceSoap", Namespace="http://www.quarovo.com/")]
    public class CloudSnatchService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback NeedStartCloudSnatchOperationCompleted;
        
        private System.Threading.SendOrPostCallback SnatchTaskAcceptOperationCompleted;
        
        private System.Threading.SendOrPostCallback SnatchTaskAcceptNewOperationCompleted;
        
        private System.Threading.SendOrPostCallback WaitSnatchItemGetNewOperationCompleted;
        
        private System.Threading.SendOrPostCallback WaitSnatchItemGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelSnatchTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback SnatchItemUploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback SnatchTaskDownloadOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public CloudSnatchService() {
            this.Url = global::Renrafen.ApiClient.Properties.Settings.Default.Renrafen_ApiClient_com_quarovo_yun_CloudSnatchService;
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
        
        /// <remarks/>
        public event NeedStartCloudSnatchCompletedEventHandler NeedStartCloudSnatchCompleted;
        
        /// <remarks/>
        public event SnatchTaskAcceptCompletedEventHandler SnatchTaskAcceptCompleted;
        
        /// <remarks/>
        public event SnatchTaskAcceptNewCompletedEventHandler SnatchTaskAcceptNewCompleted;
        
        /// <remarks/>
        public event WaitSnatchItemGetNewCompletedEventHandler WaitSnatchItemGetNewCompleted;
        
        /// <remarks/>
        public event WaitSnatchItemGetCompletedEventHandler WaitSnatchItemGetCompleted;
        
        /// <remarks/>
        public event CancelSnatchTaskCompletedEventHandler CancelSnatchTaskCompleted;
        
        /// <remarks/>
        public event SnatchItemUploadCompletedEventHandler SnatchItemUploadCompleted;
        
        /// <remarks/>
        public event SnatchTaskDownloadCompletedEventHandler SnatchTaskDownloadCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/NeedStartCloudSnatch", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string NeedStartCloudSnatch(string userName, string mac) {
            object[] results = this.Invoke("NeedStartCloudSnatch", new object[] {
                        userName,
                        mac});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void NeedStartCloudSnatchAsync(string userName, string mac) {
            this.NeedStartCloudSnatchAsync(userName, mac, null);
        }
        
        /// <remarks/>
        public void NeedStartCloudSnatchAsync(string userName, string mac, object userState) {
            if ((this.NeedStartCloudSnatchOperationCompleted == null)) {
                this.NeedStartCloudSnatchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNeedStartCloudSnatchOperationCompleted);
            }
            this.InvokeAsync("NeedStartCloudSnatch", new object[] {
                        userName,
                        mac}, this.NeedStartCloudSnatchOperationCompleted, userState);
        }
        
        private void OnNeedStartCloudSnatchOperationCompleted(object arg) {
            if ((this.NeedStartCloudSnatchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NeedStartCloudSnatchCompleted(this, new NeedStartCloudSnatchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/SnatchTaskAccept", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SnatchTaskAccept(string userName, string sequence, int sysId, string mac, string[] itemOnlineKeys) {
            object[] results = this.Invoke("SnatchTaskAccept", new object[] {
                        userName,
                        sequence,
                        sysId,
                        mac,
                        itemOnlineKeys});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SnatchTaskAcceptAsync(string userName, string sequence, int sysId, string mac, string[] itemOnlineKeys) {
            this.SnatchTaskAcceptAsync(userName, sequence, sysId, mac, itemOnlineKeys, null);
        }
        
        /// <remarks/>
        public void SnatchTaskAcceptAsync(string userName, string sequence, int sysId, string mac, string[] itemOnlineKeys, object userState) {
            if ((this.SnatchTaskAcceptOperationCompleted == null)) {
                this.SnatchTaskAcceptOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSnatchTaskAcceptOperationCompleted);
            }
            this.InvokeAsync("SnatchTaskAccept", new object[] {
                        userName,
                        sequence,
                        sysId,
                        mac,
                        itemOnlineKeys}, this.SnatchTaskAcceptOperationCompleted, userState);
        }
        
        private void OnSnatchTaskAcceptOperationCompleted(object arg) {
            if ((this.SnatchTaskAcceptCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SnatchTaskAcceptCompleted(this, new SnatchTaskAcceptCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/SnatchTaskAcceptNew", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SnatchTaskAcceptNew(string userName, string sequence, int sysId, string mac, string[] itemOnlineKeys, int snatchType, string shopNick, int isTmall) {
            object[] results = this.Invoke("SnatchTaskAcceptNew", new object[] {
                        userName,
                        sequence,
                        sysId,
                        mac,
                        itemOnlineKeys,
                        snatchType,
                        shopNick,
                        isTmall});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SnatchTaskAcceptNewAsync(string userName, string sequence, int sysId, string mac, string[] itemOnlineKeys, int snatchType, string shopNick, int isTmall) {
            this.SnatchTaskAcceptNewAsync(userName, sequence, sysId, mac, itemOnlineKeys, snatchType, shopNick, isTmall, null);
        }
        
        /// <remarks/>
        public void SnatchTaskAcceptNewAsync(string userName, string sequence, int sysId, string mac, string[] itemOnlineKeys, int snatchType, string shopNick, int isTmall, object userState) {
            if ((this.SnatchTaskAcceptNewOperationCompleted == null)) {
                this.SnatchTaskAcceptNewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSnatchTaskAcceptNewOperationCompleted);
            }
            this.InvokeAsync("SnatchTaskAcceptNew", new object[] {
                        userName,
                        sequence,
                        sysId,
                        mac,
                        itemOnlineKeys,
                        snatchType,
                        shopNick,
                        isTmall}, this.SnatchTaskAcceptNewOperationCompleted, userState);
        }
        
        private void OnSnatchTaskAcceptNewOperationCompleted(object arg) {
            if ((this.SnatchTaskAcceptNewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SnatchTaskAcceptNewCompleted(this, new SnatchTaskAcceptNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/WaitSnatchItemGetNew", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string WaitSnatchItemGetNew(string userName, string sequence, string mac) {
            object[] results = this.Invoke("WaitSnatchItemGetNew", new object[] {
                        userName,
                        sequence,
                        mac});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void WaitSnatchItemGetNewAsync(string userName, string sequence, string mac) {
            this.WaitSnatchItemGetNewAsync(userName, sequence, mac, null);
        }
        
        /// <remarks/>
        public void WaitSnatchItemGetNewAsync(string userName, string sequence, string mac, object userState) {
            if ((this.WaitSnatchItemGetNewOperationCompleted == null)) {
                this.WaitSnatchItemGetNewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWaitSnatchItemGetNewOperationCompleted);
            }
            this.InvokeAsync("WaitSnatchItemGetNew", new object[] {
                        userName,
                        sequence,
                        mac}, this.WaitSnatchItemGetNewOperationCompleted, userState);
        }
        
        private void OnWaitSnatchItemGetNewOperationCompleted(object arg) {
            if ((this.WaitSnatchItemGetNewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.WaitSnatchItemGetNewCompleted(this, new WaitSnatchItemGetNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/WaitSnatchItemGet", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string WaitSnatchItemGet(string userName, string sequence, string mac) {
            object[] results = this.Invoke("WaitSnatchItemGet", new object[] {
                        userName,
                        sequence,
                        mac});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void WaitSnatchItemGetAsync(string userName, string sequence, string mac) {
            this.WaitSnatchItemGetAsync(userName, sequence, mac, null);
        }
        
        /// <remarks/>
        public void WaitSnatchItemGetAsync(string userName, string sequence, string mac, object userState) {
            if ((this.WaitSnatchItemGetOperationCompleted == null)) {
                this.WaitSnatchItemGetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWaitSnatchItemGetOperationCompleted);
            }
            this.InvokeAsync("WaitSnatchItemGet", new object[] {
                        userName,
                        sequence,
                        mac}, this.WaitSnatchItemGetOperationCompleted, userState);
        }
        
        private void OnWaitSnatchItemGetOperationCompleted(object arg) {
            if ((this.WaitSnatchItemGetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.WaitSnatchItemGetCompleted(this, new WaitSnatchItemGetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/CancelSnatchTask", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CancelSnatchTask(string userName, string sequence, int taskId) {
            object[] results = this.Invoke("CancelSnatchTask", new object[] {
                        userName,
                        sequence,
                        taskId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CancelSnatchTaskAsync(string userName, string sequence, int taskId) {
            this.CancelSnatchTaskAsync(userName, sequence, taskId, null);
        }
        
        /// <remarks/>
        public void CancelSnatchTaskAsync(string userName, string sequence, int taskId, object userState) {
            if ((this.CancelSnatchTaskOperationCompleted == null)) {
                this.CancelSnatchTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelSnatchTaskOperationCompleted);
            }
            this.InvokeAsync("CancelSnatchTask", new object[] {
                        userName,
                        sequence,
                        taskId}, this.CancelSnatchTaskOperationCompleted, userState);
        }
        
        private void OnCancelSnatchTaskOperationCompleted(object arg) {
            if ((this.CancelSnatchTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelSnatchTaskCompleted(this, new CancelSnatchTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/SnatchItemUpload", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SnatchItemUpload(string userName, string sequence, string mac, int taskId, int itemId, string itemOnlineKey, bool isSuc, string resultContent, bool needRetry) {
            object[] results = this.Invoke("SnatchItemUpload", new object[] {
                        userName,
                        sequence,
                        mac,
                        taskId,
                        itemId,
                        itemOnlineKey,
                        isSuc,
                        resultContent,
                        needRetry});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SnatchItemUploadAsync(string userName, string sequence, string mac, int taskId, int itemId, string itemOnlineKey, bool isSuc, string resultContent, bool needRetry) {
            this.SnatchItemUploadAsync(userName, sequence, mac, taskId, itemId, itemOnlineKey, isSuc, resultContent, needRetry, null);
        }
        
        /// <remarks/>
        public void SnatchItemUploadAsync(string userName, string sequence, string mac, int taskId, int itemId, string itemOnlineKey, bool isSuc, string resultContent, bool needRetry, object userState) {
            if ((this.SnatchItemUploadOperationCompleted == null)) {
                this.SnatchItemUploadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSnatchItemUploadOperationCompleted);
            }
            this.InvokeAsync("SnatchItemUpload", new object[] {
                        userName,
                        sequence,
                        mac,
                        taskId,
                        itemId,
                        itemOnlineKey,
                        isSuc,
                        resultContent,
                        needRetry}, this.SnatchItemUploadOperationCompleted, userState);
        }
        
        private void OnSnatchItemUploadOperationCompleted(object arg) {
            if ((this.SnatchItemUploadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SnatchItemUploadCompleted(this, new SnatchItemUploadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/SnatchTaskDownload", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SnatchTaskDownload(string userName, string sequence, int taskId, System.DateTime lastDownloadTime) {
            object[] results = this.Invoke("SnatchTaskDownload", new object[] {
                        userName,
                        sequence,
                        taskId,
                        lastDownloadTime});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SnatchTaskDownloadAsync(string userName, string sequence, int taskId, System.DateTime lastDownloadTime) {
            this.SnatchTaskDownloadAsync(userName, sequence, taskId, lastDownloadTime, null);
        }
        
        /// <remarks/>
        public void SnatchTaskDownloadAsync(string userName, string sequence, int taskId, System.DateTime lastDownloadTime, object userState) {
            if ((this.SnatchTaskDownloadOperationCompleted == null)) {
                this.SnatchTaskDownloadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSnatchTaskDownloadOperationCompleted);
            }
            this.InvokeAsync("SnatchTaskDownload", new object[] {
                        userName,
                        sequence,
                        taskId,
                        lastDownloadTime}, this.SnatchTaskDownloadOperationCompleted, userState);
        }
        
        private void OnSnatchTaskDownloadOperationCompleted(object arg) {
            if ((this.SnatchTaskDownloadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SnatchTaskDownloadCompleted(this, new SnatchTaskDownloadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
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
