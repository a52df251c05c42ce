namespace Renrafen.ApiClient.WebService_Photo {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks>
    /// 图片空间服务(PhotoService.asmx)的SOAP客户端；Url由Photo.PhotoService按域名设定
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PhotoServiceSoap", Namespace="http://www.quarovo.com/")]
    public partial class PhotoService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public PhotoService() {
            this.Url = global::Renrafen.ApiClient.Properties.Settings.Default.Renrafen_ApiClient_PhotoService_PhotoService;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/GetUserDirectory", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetUserDirectory(string loginSequence) {
            object[] results = this.Invoke("GetUserDirectory", new object[] {
                        loginSequence});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/AddNetPicture", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddNetPicture(string loginSequence, int picDirectoryId, string picUrl, string picName) {
            object[] results = this.Invoke("AddNetPicture", new object[] {
                        loginSequence,
                        picDirectoryId,
                        picUrl,
                        picName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/AddUserLocalPicture", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddUserLocalPicture(string loginSequence, int picDirectoryId, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] img, string picName, string extension) {
            object[] results = this.Invoke("AddUserLocalPicture", new object[] {
                        loginSequence,
                        picDirectoryId,
                        img,
                        picName,
                        extension});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/GetRemainPicSpace", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetRemainPicSpace(string loginSequence) {
            object[] results = this.Invoke("GetRemainPicSpace", new object[] {
                        loginSequence});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/GetRemainPicSpaceByUserName", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetRemainPicSpaceByUserName(string userName, string passWord) {
            object[] results = this.Invoke("GetRemainPicSpaceByUserName", new object[] {
                        userName,
                        passWord});
            return ((string)(results[0]));
        }
    }
}
