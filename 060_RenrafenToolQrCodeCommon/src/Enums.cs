namespace Renrafen.Tool.QrCode.Common
{
    /// <summary>
    /// 待抓取商品的下载状态（sp_waitDownloadItem.downloadstate）
    /// </summary>
    public enum SysEnumDownloadState
    {
        /// <summary>
        /// 未下载（下载步骤只取这个状态的商品）
        /// </summary>
        NoOperate = 0
    }

    /// <summary>
    /// 商品状态：下载步骤结束后写入 sp_waitDownloadItem.downloadstate
    /// </summary>
    public enum EnumSpItemState
    {
        /// <summary>
        /// 已下载（与其他工具下载结束时写入的 1 相同）
        /// </summary>
        downloaded = 1
    }

    /// <summary>
    /// 操作步骤（OperationData.Option）
    /// </summary>
    public enum SysEnumOpration
    {
        /// <summary>
        /// 按名称取得了商品，正在选择商品（选择商品步骤）
        /// </summary>
        IsGetName = 1
    }

    /// <summary>
    /// 用户订购的服务版本（ToolServer.RenrafenData.NeedOrderHighVer 的版本参数）
    /// </summary>
    public enum SysEnumUserServinceEdition
    {
        /// <summary>
        /// 专业版
        /// </summary>
        Pro = 2
    }
}
