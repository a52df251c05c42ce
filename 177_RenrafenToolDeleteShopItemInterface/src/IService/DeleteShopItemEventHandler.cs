using Renrafen.Tool.DeleteShopItem.ViewEntity;

namespace Renrafen.Tool.DeleteShopItem.IService
{
    /// <summary>
    /// 下载、下架、删除商品的进度变更
    /// </summary>
    public delegate void DeleteShopItemProgressChangedEventHandler(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// 下架、删除商品完成（成功个数，失败个数）
    /// </summary>
    public delegate void DeleteShopItemCompletedEventHandler(int successCount, int failureCount);

    /// <summary>
    /// 商品列表下载结束（是否成功）
    /// </summary>
    public delegate void DownloadEndEventHandler(bool suc);

    /// <summary>
    /// 在界面线程上触发下载结束
    /// </summary>
    public delegate void FireDownloadEndDel(bool suc);

    /// <summary>
    /// 在界面线程上触发进度变更
    /// </summary>
    public delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);
}
