using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchJD.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchJD.IView
{
    /// <summary>
    /// 选择抓取项视图接口
    /// </summary>
    public interface IChooseItemView : IViewBase
    {
        /// <summary>
        /// 呈现器
        /// </summary>
        IChooseItemPresenter Presenter { get; set; }

        /// <summary>
        /// 显示视图
        /// </summary>
        /// <param name="urls">访问过的地址</param>
        /// <param name="isShowSnatchShop">是否显示整店抓取</param>
        void ShowControl(string[] urls, bool isShowSnatchShop);

        /// <summary>
        /// 显示视图（带回待下载商品）
        /// </summary>
        void ShowControl(string[] urls, IList<Sp_waitDownloadItem> waitDownLoadItemList, bool isShowSnatchShop);

        /// <summary>
        /// 显示抓取提示窗口
        /// </summary>
        void ShowTipsView();

        /// <summary>
        /// 绑定待下载商品
        /// </summary>
        void BindGridView(IList<Sp_waitDownloadItem> waitDownLoadList);

        /// <summary>
        /// 拉卡拉卡付款
        /// </summary>
        void PayByLklb(string serviceCode);
    }
}
