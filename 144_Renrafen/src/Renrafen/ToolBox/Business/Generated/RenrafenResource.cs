using System;
using Renrafen.ToolBox.Business.IService;

namespace Renrafen.ToolBox.Business.Generated
{
    /// <summary>
    /// 首页（个人中心）的资源文字
    /// </summary>
    /// <remarks>
    /// The resource file behind this class is not in the first commit. The texts that are addresses
    /// or browser settings are worked out from their names; every other text is its own resource
    /// name (as Resources2.StringTable gives an id's own text), so captions, menu texts and the
    /// settings keys show that name.
    /// </remarks>
    internal static class RenrafenResource
    {
        /// <summary>
        /// 网站地址（网页打开失败时改打开它）
        /// </summary>
        internal static string HttpWww
        {
            get { return DomainSetting.WebUrl; }
        }

        /// <summary>
        /// 网站的域名（网页属于它时浏览器取得焦点）
        /// </summary>
        internal static string domain
        {
            get { return new Uri(DomainSetting.WebUrl).Host; }
        }

        /// <summary>
        /// 头像没有链接时打开的地址
        /// </summary>
        internal static string personalViewLocationUrl
        {
            get { return DomainSetting.WebUrl; }
        }

        /// <summary>
        /// 浏览器初始的空白页
        /// </summary>
        internal static string personalViewDocumentSource
        {
            get { return "<HTML><HEAD></HEAD>\r\n<BODY></BODY></HTML>"; }
        }

        /// <summary>
        /// 浏览器的文件下载目录
        /// </summary>
        internal static string personalViewDownloadDirectory
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments); }
        }

        /// <summary>
        /// 显示网页出错时的日志文字
        /// </summary>
        internal static string personalViewDis
        {
            get { return "personalViewDis"; }
        }

        /// <summary>
        /// 显示店铺网页出错时的日志文字
        /// </summary>
        internal static string personalViewDis1
        {
            get { return "personalViewDis1"; }
        }

        /// <summary>
        /// 显示头像出错时的日志文字
        /// </summary>
        internal static string personalViewDis2
        {
            get { return "personalViewDis2"; }
        }

        /// <summary>
        /// 头像分组的标题
        /// </summary>
        internal static string personalViewGroupHead
        {
            get { return "personalViewGroupHead"; }
        }

        /// <summary>
        /// 最常用工具分组的标题
        /// </summary>
        internal static string personalViewGroupMostUse
        {
            get { return "personalViewGroupMostUse"; }
        }

        /// <summary>
        /// 网页分组的标题
        /// </summary>
        internal static string personalViewGroupWeb
        {
            get { return "personalViewGroupWeb"; }
        }

        /// <summary>
        /// Yd分组的标题
        /// </summary>
        internal static string personalViewGroupYd
        {
            get { return "personalViewGroupYd"; }
        }

        /// <summary>
        /// 销售页签的工具编号的配置键
        /// </summary>
        internal static string personalViewIni
        {
            get { return "personalViewIni"; }
        }

        /// <summary>
        /// 财务页签的工具编号的配置键
        /// </summary>
        internal static string personalViewIni1
        {
            get { return "personalViewIni1"; }
        }

        /// <summary>
        /// 网站页签的工具编号的配置键
        /// </summary>
        internal static string personalViewIni2
        {
            get { return "personalViewIni2"; }
        }

        /// <summary>
        /// 客户页签的工具编号的配置键
        /// </summary>
        internal static string personalViewIni3
        {
            get { return "personalViewIni3"; }
        }

        /// <summary>
        /// 软件页签的工具编号的配置键
        /// </summary>
        internal static string personalViewIni4
        {
            get { return "personalViewIni4"; }
        }

        /// <summary>
        /// 添加工具磁贴的编号
        /// </summary>
        internal static string personalViewIni5
        {
            get { return "personalViewIni5"; }
        }

        /// <summary>
        /// 添加工具磁贴的名称
        /// </summary>
        internal static string personalViewIni6
        {
            get { return "personalViewIni6"; }
        }

        /// <summary>
        /// 添加工具磁贴下拉菜单第1项的文字
        /// </summary>
        internal static string personalViewIni7
        {
            get { return "personalViewIni7"; }
        }

        /// <summary>
        /// 添加工具磁贴下拉菜单第2项的文字
        /// </summary>
        internal static string personalViewIni8
        {
            get { return "personalViewIni8"; }
        }

        /// <summary>
        /// 互换工具磁贴下拉菜单第1项的文字
        /// </summary>
        internal static string personalViewIni9
        {
            get { return "personalViewIni9"; }
        }

        /// <summary>
        /// 互换工具磁贴下拉菜单第2项的文字
        /// </summary>
        internal static string personalViewIni10
        {
            get { return "personalViewIni10"; }
        }

        /// <summary>
        /// 互换工具磁贴下拉菜单第3项的文字
        /// </summary>
        internal static string personalViewIni11
        {
            get { return "personalViewIni11"; }
        }

        /// <summary>
        /// 互换工具磁贴下拉菜单第4项的文字
        /// </summary>
        internal static string personalViewIni12
        {
            get { return "personalViewIni12"; }
        }

        /// <summary>
        /// 互换工具磁贴下拉菜单第5项的文字
        /// </summary>
        internal static string personalViewIni13
        {
            get { return "personalViewIni13"; }
        }

        /// <summary>
        /// 互换工具磁贴下拉菜单第6项的文字
        /// </summary>
        internal static string personalViewIni14
        {
            get { return "personalViewIni14"; }
        }

        /// <summary>
        /// 互换工具磁贴下拉菜单第7项的文字
        /// </summary>
        internal static string personalViewIni15
        {
            get { return "personalViewIni15"; }
        }

        /// <summary>
        /// 互换工具磁贴下拉菜单第8项的文字
        /// </summary>
        internal static string personalViewIni16
        {
            get { return "personalViewIni16"; }
        }

        /// <summary>
        /// 互换工具磁贴下拉菜单第9项的文字
        /// </summary>
        internal static string personalViewIni17
        {
            get { return "personalViewIni17"; }
        }

        /// <summary>
        /// “更多”链接的文字
        /// </summary>
        internal static string personalViewLinkMore
        {
            get { return "personalViewLinkMore"; }
        }

        /// <summary>
        /// 页签控件的文字
        /// </summary>
        internal static string personalViewTabControl
        {
            get { return "personalViewTabControl"; }
        }

        /// <summary>
        /// 客户页签的标题
        /// </summary>
        internal static string personalViewTabCustomer
        {
            get { return "personalViewTabCustomer"; }
        }

        /// <summary>
        /// 财务页签的标题
        /// </summary>
        internal static string personalViewTabFinancial
        {
            get { return "personalViewTabFinancial"; }
        }

        /// <summary>
        /// 销售页签的标题
        /// </summary>
        internal static string personalViewTabSale
        {
            get { return "personalViewTabSale"; }
        }

        /// <summary>
        /// 软件页签的标题
        /// </summary>
        internal static string personalViewTabSoftware
        {
            get { return "personalViewTabSoftware"; }
        }

        /// <summary>
        /// 网站页签的标题
        /// </summary>
        internal static string personalViewTabWebsite
        {
            get { return "personalViewTabWebsite"; }
        }
    }
}
