using System;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.DeleteShopItem.IPresenter
{
    /// <summary>
    /// 刷新（下载）完成
    /// </summary>
    public delegate void RefreshEndEventHandler();

    /// <summary>
    /// 下载店铺商品信息控制层接口
    /// </summary>
    public interface IDownloadItemListPresenter : IPresenterBase, IDisposable
    {
        /// <summary>
        /// 返回显示视图
        /// </summary>
        UserControl DisplayView { get; }

        /// <summary>
        /// 刷新线程完成
        /// </summary>
        event RefreshEndEventHandler RefreshFinished;

        /// <summary>
        /// 开始刷新数据
        /// </summary>
        void Start(Sys_shop sysShop);

        /// <summary>
        /// 根据商铺Id开始刷新数据
        /// </summary>
        void StartByShopId(int shopId);

        /// <summary>
        /// 停止刷新数据
        /// </summary>
        void StopRefresh();
    }
}
