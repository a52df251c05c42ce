namespace Renrafen.ApiClient.com.quarovo.service {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks>
    /// 网店数据服务(service.asmx)的SOAP客户端；Url由NetShop.NetShopService按域名设定
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceSoap", Namespace="http://www.quarovo.com/")]
    public partial class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public Service() {
            this.Url = global::Renrafen.ApiClient.Properties.Settings.Default.Renrafen_ApiClient_com_quarovo_service_Service;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/DownloadBasicData", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownloadBasicData(string sequence, string tableName) {
            object[] results = this.Invoke("DownloadBasicData", new object[] {
                        sequence,
                        tableName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/DownloadProperty", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownloadProperty(int sysSortId, int lastUpdateId, string lastUpdateTime, bool isChildBrandPro) {
            object[] results = this.Invoke("DownloadProperty", new object[] {
                        sysSortId,
                        lastUpdateId,
                        lastUpdateTime,
                        isChildBrandPro});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/DownloadPropertyDel", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownloadPropertyDel(int sysSortId, int lastUpdateId, string lastUpdateTime) {
            object[] results = this.Invoke("DownloadPropertyDel", new object[] {
                        sysSortId,
                        lastUpdateId,
                        lastUpdateTime});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/DownloadPropertyValue", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownloadPropertyValue(int sysSortId, int lastUpdateId, string lastUpdateTime, bool isBrandProValue) {
            object[] results = this.Invoke("DownloadPropertyValue", new object[] {
                        sysSortId,
                        lastUpdateId,
                        lastUpdateTime,
                        isBrandProValue});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/DownloadPropertyValueDel", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownloadPropertyValueDel(int sysSortId, int lastUpdateId, string lastUpdateTime) {
            object[] results = this.Invoke("DownloadPropertyValueDel", new object[] {
                        sysSortId,
                        lastUpdateId,
                        lastUpdateTime});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/UpdateBaseData", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateBaseData(string sequence, string tableName, string lastUpdateTime) {
            object[] results = this.Invoke("UpdateBaseData", new object[] {
                        sequence,
                        tableName,
                        lastUpdateTime});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/DownloadPropertyInfoByPrdSortId", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownloadPropertyInfoByPrdSortId(string sequence, int prdSortId) {
            object[] results = this.Invoke("DownloadPropertyInfoByPrdSortId", new object[] {
                        sequence,
                        prdSortId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/UpdatePropertyByPrdSortId", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdatePropertyByPrdSortId(string sequence, int prdSortId, string lastUpdateTime) {
            object[] results = this.Invoke("UpdatePropertyByPrdSortId", new object[] {
                        sequence,
                        prdSortId,
                        lastUpdateTime});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/DownloadPropertyInfoBySysSortId", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownloadPropertyInfoBySysSortId(string sequence, int sysSortId) {
            object[] results = this.Invoke("DownloadPropertyInfoBySysSortId", new object[] {
                        sequence,
                        sysSortId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/UpdatePropertyBySysSortId", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdatePropertyBySysSortId(string sequence, int sysSortId, string lastUpdateTime) {
            object[] results = this.Invoke("UpdatePropertyBySysSortId", new object[] {
                        sequence,
                        sysSortId,
                        lastUpdateTime});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/DownloadPropertyDefValueBySysSortId", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownloadPropertyDefValueBySysSortId(string sequence, int sysSortId) {
            object[] results = this.Invoke("DownloadPropertyDefValueBySysSortId", new object[] {
                        sequence,
                        sysSortId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/UpdatePropertyDefValueBySysSortId", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdatePropertyDefValueBySysSortId(string sequence, int sysSortId, string lastUpdateTime) {
            object[] results = this.Invoke("UpdatePropertyDefValueBySysSortId", new object[] {
                        sequence,
                        sysSortId,
                        lastUpdateTime});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/DownloadRelSortIdsBySysSortId", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownloadRelSortIdsBySysSortId(string sequence, int sysSortId) {
            object[] results = this.Invoke("DownloadRelSortIdsBySysSortId", new object[] {
                        sequence,
                        sysSortId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/UpdateUser", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateUser(string sequence, string userName, string userPwd, string realName, int userLevel, System.DateTime usefulLife, int isDel, int isPub) {
            object[] results = this.Invoke("UpdateUser", new object[] {
                        sequence,
                        userName,
                        userPwd,
                        realName,
                        userLevel,
                        usefulLife,
                        isDel,
                        isPub});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quarovo.com/UpLoadErrInfo", RequestNamespace="http://www.quarovo.com/", ResponseNamespace="http://www.quarovo.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpLoadErrInfo(string sequence, string errTime, string errInfo) {
            object[] results = this.Invoke("UpLoadErrInfo", new object[] {
                        sequence,
                        errTime,
                        errInfo});
            return ((string)(results[0]));
        }
    }
}
