namespace Renrafen.Tool.ComModule.Download.Register
{
    /// <summary>
    /// 下载服务的注册名称：ObjectGetter.GetServiceByName&lt;IDownloadDetailService&gt;(枚举值.ToString())
    /// </summary>
    public enum DownloadDetailEnum
    {
        /// <summary>
        /// 淘宝商品详细
        /// </summary>
        TaoBaoDetailService,

        /// <summary>
        /// 淘宝商品详细（出售中商品）
        /// </summary>
        TaobaoDownloadDetailService,

        /// <summary>
        /// 第三方商品
        /// </summary>
        Service_ThirdPartyItem,

        /// <summary>
        /// 淘宝
        /// </summary>
        TaoBaoDownloadService,

        /// <summary>
        /// 天猫
        /// </summary>
        TmallDownloadService,

        /// <summary>
        /// 京东
        /// </summary>
        JdDownloadService,

        /// <summary>
        /// 甩手记录
        /// </summary>
        override_TSRecordDownloadService,

        /// <summary>
        /// 淘宝
        /// </summary>
        淘宝DownloadDetailService,

        /// <summary>
        /// 拍拍
        /// </summary>
        拍拍DownloadDetailService,

        /// <summary>
        /// 京东
        /// </summary>
        京东DownloadDetailService,

        /// <summary>
        /// 阿里巴巴
        /// </summary>
        阿里巴巴DownloadDetailService,
    }
}
