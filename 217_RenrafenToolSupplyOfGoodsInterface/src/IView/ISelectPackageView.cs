/*
 * View contract for the package selection and supply search page. Through it the presenter shows
 * the page, binds the shop list with images, shows messages and asks for a yes/no confirmation. It
 * also lists the systems for a SysEnum together with the photo path.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.SupplyOfGoods.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.SupplyOfGoods.IView
{
    /// <summary>
    /// 选择数据包 / 搜索货源页面
    /// </summary>
    public interface ISelectPackageView : IViewBase
    {
        ISelectPackagePresenter Presenter { get; set; }

        void ShowView();

        void BindShopList(IList<BeanWithImg> shopList);

        void ShowMessage(string msg);

        bool ShowConfirm(string msg);

        void ShowSysList(SysEnum sysEnum, IList<Sys_sysInfo> sysInfoList, string photoPath);
    }
}
