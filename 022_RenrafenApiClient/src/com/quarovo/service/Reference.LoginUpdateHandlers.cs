namespace Renrafen.ApiClient.com.quarovo.service {
    using System.Web.Services;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void LoginSafeCompletedEventHandler(object sender, LoginSafeCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void UpdateBaseDataCompletedEventHandler(object sender, UpdateBaseDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void UpdatePropertyByPrdSortIdCompletedEventHandler(object sender, UpdatePropertyByPrdSortIdCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void UpdatePropertyBySysSortIdCompletedEventHandler(object sender, UpdatePropertyBySysSortIdCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void UpdatePropertyDefValueBySysSortIdCompletedEventHandler(object sender, UpdatePropertyDefValueBySysSortIdCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void UpdateSysSortBaseDataCompletedEventHandler(object sender, UpdateSysSortBaseDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void UploadChangedPropertyValueRelCompletedEventHandler(object sender, UploadChangedPropertyValueRelCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void UploadChangedSortRelCompletedEventHandler(object sender, UploadChangedSortRelCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void GetUserNameAndIdBySequenceCompletedEventHandler(object sender, GetUserNameAndIdBySequenceCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void GetUserNameBySequenceCompletedEventHandler(object sender, GetUserNameBySequenceCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void UpdateUserCompletedEventHandler(object sender, UpdateUserCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void UpLoadErrInfoCompletedEventHandler(object sender, UpLoadErrInfoCompletedEventArgs e);
}
