/*
 * Binds the service-layer classes of the book gathering tool to their service interfaces on the
 * Autofac builder supplied through IRegisterBase.AddRegister. Together with the data-access,
 * presenter and view registers in this namespace, it fills one builder. Each AddRegister call only
 * adds entries, and nothing is resolved until the container is built.
 */
namespace Renrafen.Tool.BookGather.Register
{
    using Autofac.Builder;
    using Renrafen.Tool.BookGather.Service;
    using Renrafen.Tool.BookGather.IService;    
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// Service注册类
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        /// <summary>
        /// 添加类
        /// </summary>
        /// <param name="builder">autofac注册对象</param>
        public void AddRegister(ContainerBuilder builder)
        {

            // Each interface here has exactly one implementation in this method, so resolving it
            // yields that class. Adding another class under the same interface would make the
            // later registration the default.
            builder.Register<ChooseSourcesShopService>().As<IChooseSourcesShopService>();
            builder.Register<ShopCopyCommonService>().As<IShopCopyCommonService>();
            builder.Register<ExportTaobaoService>().As<IExportTaobaoService>();
            builder.Register<ExportTaobaoSetService>().As<IExportTaobaoSetService>();
            builder.Register<DownloadOtherService>().As<IDownloadOtherService>();
            builder.Register<GatheSourceSetService>().As<IGatheSourceSetService>();
            builder.Register<ExportPaipaiService>().As<IExportPaipaiService>();
            builder.Register<ChooseItemService>().As<IChooseItemService>();
            builder.Register<TransOtherSysToTaobaoService>().As<ITransOtherSysToTaobaoService>();
            builder.Register<ExportDetailService>().As<IExportDetailService>();
            builder.Register<TransOtherSysToPaipaiService>().As<ITransOtherSysToPaipaiService>();
            builder.Register<TransOtherSysToJingDongService>().As<ITransOtherSysToJingDongService>();
            builder.Register<ExportFinishService>().As<IExportFinishService>();
            builder.Register<ExportAmazonService>().As<IExportAmazonService>();
            builder.Register<TransOtherSysToAmazonService>().As<ITransOtherSysToAmazonService>();
        }

        #endregion
    }
}
