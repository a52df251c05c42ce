namespace Renrafen.ApiClient.com.quarovo.yun {
    using System.Web.Services;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void SnatchTaskAcceptCompletedEventHandler(object sender, SnatchTaskAcceptCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void SnatchItemUploadCompletedEventHandler(object sender, SnatchItemUploadCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void CancelSnatchTaskCompletedEventHandler(object sender, CancelSnatchTaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void NeedStartCloudSnatchCompletedEventHandler(object sender, NeedStartCloudSnatchCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void WaitSnatchItemGetCompletedEventHandler(object sender, WaitSnatchItemGetCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void SnatchTaskDownloadCompletedEventHandler(object sender, SnatchTaskDownloadCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void WaitSnatchItemGetNewCompletedEventHandler(object sender, WaitSnatchItemGetNewCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void SnatchTaskAcceptNewCompletedEventHandler(object sender, SnatchTaskAcceptNewCompletedEventArgs e);
}
