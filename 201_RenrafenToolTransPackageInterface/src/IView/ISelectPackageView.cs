using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.TransPackage.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.TransPackage.IView
{
    /// <summary>
    /// 选择数据包视图接口
    /// </summary>
    public interface ISelectPackageView : IViewBase
    {
        ISelectPackagePresenter Presenter { get; set; }

        /// <summary>
        /// 显示本页面的工具的编码
        /// </summary>
        string ToolCode { get; set; }

        /// <summary>
        /// 在工具中显示页面
        /// </summary>
        void ShowView();

        /// <summary>
        /// 绑定店铺列表
        /// </summary>
        void BindShopList(IList<BeanWithImg> list);

        /// <summary>
        /// 显示提示信息
        /// </summary>
        void ShowMessage(string msg);

        /// <summary>
        /// 询问用户，确定时返回true
        /// </summary>
        bool ShowConfirm(string msg);

        /// <summary>
        /// 显示数据包的格式、可转的系统和图片文件夹
        /// </summary>
        void ShowSysList(SysEnum sysEnum, IList<Sys_sysInfo> sysList, string photoFolder);
    }
}
