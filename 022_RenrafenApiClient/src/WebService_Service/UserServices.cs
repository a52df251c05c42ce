namespace Renrafen.ApiClient.WebService_Service {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks>
    /// 用户服务(UserServices.asmx)的SOAP客户端；Url由UserService按域名设定
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UserServicesSoap", Namespace="http://www.quarovo.com/")]
    public partial class UserServices : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public UserServices() {
            this.Url = global::Renrafen.ApiClient.Properties.Settings.Default.Renrafen_ApiClient_UserService_UserServices;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/OnlineConfirm", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string OnlineConfirm(string loginSequence) {
            object[] results = this.Invoke("OnlineConfirm", new object[] {
                        loginSequence});
            return ((string)(results[0]));
        }
    }
}
