using System.CodeDom.Compiler;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.com.quarovo.service
{
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void GetLoginSequenceCompletedEventHandler(object sender, GetLoginSequenceCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void GetLoginSequenceByAdminSequenceCompletedEventHandler(object sender, GetLoginSequenceByAdminSequenceCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void AddUserCompletedEventHandler(object sender, AddUserCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void DownloadBasicDataCompletedEventHandler(object sender, DownloadBasicDataCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void DownloadPropertyCompletedEventHandler(object sender, DownloadPropertyCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void DownloadPropertyDefValueBySysSortIdCompletedEventHandler(object sender, DownloadPropertyDefValueBySysSortIdCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void DownloadPropertyDelCompletedEventHandler(object sender, DownloadPropertyDelCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void DownloadPropertyInfoBySysSortIdCompletedEventHandler(object sender, DownloadPropertyInfoBySysSortIdCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void DownloadPropertyInfoByPrdSortIdCompletedEventHandler(object sender, DownloadPropertyInfoByPrdSortIdCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void DownloadPropertyValueCompletedEventHandler(object sender, DownloadPropertyValueCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void DownloadPropertyValueDelCompletedEventHandler(object sender, DownloadPropertyValueDelCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void DownloadRelSortIdsBySysSortIdCompletedEventHandler(object sender, DownloadRelSortIdsBySysSortIdCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void DecodePropsCompletedEventHandler(object sender, DecodePropsCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8922")]
    public delegate void GetSortIdByPropertynamesCompletedEventHandler(object sender, GetSortIdByPropertynamesCompletedEventArgs e);
}
