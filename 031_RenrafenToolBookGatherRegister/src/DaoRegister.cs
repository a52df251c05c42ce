/*
 * Maps each data-access class of the book gathering tool to the interface it is requested by, so
 * that an Autofac container built from this builder can supply the class wherever that interface
 * is asked for. It implements IRegisterBase, whose AddRegister receives the shared
 * ContainerBuilder, and the registrations take effect only once that builder is built.
 */
namespace Renrafen.Tool.BookGather.Register
{
    using Autofac.Builder;    
    using Renrafen.Tool.BookGather.Dao;
    using Renrafen.Tool.BookGather.IDao;    
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// Dao注册类
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        /// <summary>
        /// 添加类
        /// </summary>
        /// <param name="builder">autofac注册对象</param>
        public void AddRegister(ContainerBuilder builder)
        {
            // Each line pairs one concrete class with one interface, and consumers resolve it
            // through the interface. Registering a second class under the same interface would
            // make the later registration the default.
            builder.Register<ChooseSourcesShopDao>().As<IChooseSourcesShopDao>();
            builder.Register<ShopCopyCommonDao>().As<IShopCopyCommonDao>();
            builder.Register<ExportTaobaoDao>().As<IExportTaobaoDao>();
            builder.Register<DownloadOtherDao>().As<IDownloadOtherDao>();
            builder.Register<ExportTaobaoSetDao>().As<IExportTaobaoSetDao>();
            builder.Register<GatheSourceSetDao>().As<IGatheSourceSetDao>();
            builder.Register<ExportPaipaiDao>().As<IExportPaipaiDao>();
            builder.Register<ChooseItemDao>().As<IChooseItemDao>();
            builder.Register<TransOtherSysToTaobaoDao>().As<ITransOtherSysToTaobaoDao>();
            builder.Register<ExportDetailDao>().As<IExportDetailDao>();
            builder.Register<TransOtherSysToPaipaiDao>().As<ITransOtherSysToPaipaiDao>();
            builder.Register<ExportDefaultValueDao>().As<IExportDefaultValueDao>();
            builder.Register<ExportAmazonDao>().As<IExportAmazonDao>();
        }

        #endregion
    }
}
