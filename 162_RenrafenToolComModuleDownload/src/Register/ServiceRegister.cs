/*
 * Registers every item-download implementation under IDownloadDetailService as a named service, so
 * a caller resolves the downloader by the string name of a DownloadDetailEnum member. Several enum
 * names share one class, so different entry points reach the same downloader.
 */
using Autofac.Builder;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.Download.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Download.Register
{
    /// <summary>
    /// 下载服务按 DownloadDetailEnum 的名称注册：淘宝、天猫、拍拍和阿里巴巴商品经各平台API下载，京东和第三方商品读取商品页面
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        /// <summary>
        /// Each line pairs an implementation with one enum name; a name with no line here cannot be
        /// resolved.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // Five names, including the Tmall one, all resolve to TaobaoDownloadDetailService.
            builder.Register<TaobaoDownloadDetailService>().As<IDownloadDetailService>().Named(DownloadDetailEnum.TaoBaoDetailService.ToString());
            builder.Register<TaobaoDownloadDetailService>().As<IDownloadDetailService>().Named(DownloadDetailEnum.TaobaoDownloadDetailService.ToString());
            builder.Register<TaobaoDownloadDetailService>().As<IDownloadDetailService>().Named(DownloadDetailEnum.TaoBaoDownloadService.ToString());
            builder.Register<TaobaoDownloadDetailService>().As<IDownloadDetailService>().Named(DownloadDetailEnum.TmallDownloadService.ToString());
            builder.Register<TaobaoDownloadDetailService>().As<IDownloadDetailService>().Named(DownloadDetailEnum.淘宝DownloadDetailService.ToString());
            // Three names, the two JD members and the third-party one, map to
            // PageDownloadDetailService.
            builder.Register<PageDownloadDetailService>().As<IDownloadDetailService>().Named(DownloadDetailEnum.Service_ThirdPartyItem.ToString());
            builder.Register<PageDownloadDetailService>().As<IDownloadDetailService>().Named(DownloadDetailEnum.JdDownloadService.ToString());
            builder.Register<PaipaiDownloadDetailService>().As<IDownloadDetailService>().Named(DownloadDetailEnum.拍拍DownloadDetailService.ToString());
            builder.Register<AlibabaDownloadDetailService>().As<IDownloadDetailService>().Named(DownloadDetailEnum.阿里巴巴DownloadDetailService.ToString());
            builder.Register<PageDownloadDetailService>().As<IDownloadDetailService>().Named(DownloadDetailEnum.京东DownloadDetailService.ToString());
        }
    }
}
