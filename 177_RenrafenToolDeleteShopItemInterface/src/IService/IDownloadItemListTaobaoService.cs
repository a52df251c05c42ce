using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.DeleteShopItem.IService
{
    /// <summary>
    /// 使用淘宝API下载店铺在售、库存商品列表的接口
    /// </summary>
    public interface IDownloadItemListTaobaoService : IServiceBase
    {
        /// <summary>
        /// 下载进度变更
        /// </summary>
        event DeleteShopItemProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// 下载结束
        /// </summary>
        event DownloadEndEventHandler DownloadEnd;

        /// <summary>
        /// 开始下载店铺商品列表（后台线程）
        /// </summary>
        void StartDownload(Sys_shop shop);

        /// <summary>
        /// 停止下载
        /// </summary>
        void StopDownload();
    }
}
