/*
 * Registers the presenter classes of the book gathering tool against their presenter interfaces on
 * the Autofac ContainerBuilder passed in through IRegisterBase.AddRegister. It adds no views,
 * services or data-access classes, since the sibling registers add those. Any of them that a
 * presenter takes in its constructor must be registered in the same builder before the built
 * container can create that presenter.
 */
namespace Renrafen.Tool.BookGather.Register
{
    using Autofac.Builder;
    using Renrafen.Tool.BookGather.Presenter;
    using Renrafen.Tool.BookGather.IPresenter;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// Presenter注册类
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        /// <summary>
        /// 添加类
        /// </summary>
        /// <param name="builder">autofac注册对象</param>
        public void AddRegister(ContainerBuilder builder)
        {
            // The order of these calls does not matter, because Autofac looks up constructor
            // dependencies only when a presenter is resolved, not while it is registered.
            builder.Register<LastOpePresenter>().As<ILastOpePresenter>();

            builder.Register<ToolPresenter>().As<IToolPresenter>();

            builder.Register<ChooseSourcesShopPresenter>().As<IChooseSourcesShopPresenter>();

            builder.Register<ExportTaobaoPresenter>().As<IExportTaobaoPresenter>();

            builder.Register<ExportTaobaoSetPresenter>().As<IExportTaobaoSetPresenter>();

            builder.Register<DownloadOtherPresenter>().As<IDownloadOtherPresenter>();

            builder.Register<DownloadSetPresenter>().As<IDownloadSetPresenter>();

            builder.Register<GatheSourceSetPresenter>().As<IGatheSourceSetPresenter>();

            builder.Register<ExportPaipaiPresenter>().As<IExportPaipaiPresenter>();

            builder.Register<ChooseItemPresenter>().As<IChooseItemPresenter>();

            builder.Register<ImportEzhangguiPresenter>().As<IImportEzhangguiPresenter>();

            builder.Register<ForbiddenTermSetPresenter>().As<IForbiddenTermSetPresenter>();

            builder.Register<CustomCodeSetPresenter>().As<ICustomCodeSetPresenter>();

            builder.Register<ExportFinishPresenter>().As<IExportFinishPresenter>();

            builder.Register<TransDetailResultSysPresenter>().As<ITransDetailResultSysPresenter>();

            builder.Register<ExportDetailPresenter>().As<IExportDetailPresenter>();

            builder.Register<ExportDataPresenter>().As<IExportDataPresenter>();

            // The Amazon export presenter is resolved through IExportAmazonPresenter, alongside
            // the ExportAmazon service and data-access registrations in the other registers.
            builder.Register<ExportAmazonPresenter>().As<IExportAmazonPresenter>();            
        }

        #endregion
    }
}
