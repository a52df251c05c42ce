namespace Renrafen.Tool.SnatchPicture.ViewEntity
{
    /// <summary>
    /// 下载商品详情的服务：成员名（ToString()）是 ServiceRegister 中各服务注册的名称
    /// </summary>
    public enum DownloadDetailPicEnum
    {
        /// <summary>
        /// 淘宝（含天猫）
        /// </summary>
        TaoBao = 1,

        /// <summary>
        /// 阿里巴巴（1688）
        /// </summary>
        Alibaba = 2,

        /// <summary>
        /// 拍拍
        /// </summary>
        Paipai = 3,

        /// <summary>
        /// 其它网站：用浏览器取得的商品页面
        /// </summary>
        Other = 4
    }

    /// <summary>
    /// 待下载商品（sp_waitDownloadItem.downloadstate）的下载状态
    /// </summary>
    public enum PicDownLoadState
    {
        /// <summary>
        /// 未下载
        /// </summary>
        NotDownLoad = 0,

        /// <summary>
        /// 商品详情已下载，图片等待下载
        /// </summary>
        WaitDownLoad_Pic = 1,

        /// <summary>
        /// 商品详情已取过但失败（不再重取，计入失败数）
        /// </summary>
        Downloding_Pic = 2
    }

    /// <summary>
    /// 操作步骤（OperationData.Option）中本工具自己的值
    /// </summary>
    public enum OperateOption
    {
        /// <summary>
        /// 抓取条件设置（选择商品之后的一步）
        /// </summary>
        LastStep = 2
    }
}
