/*
 * Registers the view classes of the book gathering tool against their view interfaces on the
 * Autofac builder passed to IRegisterBase.AddRegister, so that presenters and other consumers can
 * receive views by interface.
 */
namespace Renrafen.Tool.BookGather.Register
{
    using Autofac.Builder;
    using Renrafen.Tool.BookGather.View;
    using Renrafen.Tool.BookGather.IView;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// 视图注册类
    /// </summary>
    public class ViewRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        /// <summary>
        /// 添加类
        /// </summary>
        /// <param name="builder">autofac注册对象</param>
        public void AddRegister(ContainerBuilder builder)
        {
            // Views are registered by type, so Autofac constructs each one itself and fills its
            // constructor parameters from the other registrations.
            builder.Register<LastOpeView>().As<ILastOpeView>();

            builder.Register<ChooseSourcesShopView>().As<IChooseSourcesShopView>();

            builder.Register<ExportTaobaoSetView>().As<IExportTaobaoSetView>();

            builder.Register<DownloadSetView>().As<IDownloadSetView>();

            builder.Register<DownloadDetailsView>().As<IDownloadDetailsView>();

            builder.Register<GatheSourceSetView>().As<IGatheSourceSetView>();

            builder.Register<ChooseItemView>().As<IChooseItemView>();

            builder.Register<ExportFinishView>().As<IExportFinishView>();

            builder.Register<ExportDetailView>().As<IExportDetailView>();

            // ForbiddenTermSetView is exposed as IForbiddenTermView rather than under a
            // SetView-style interface name, so code asking for this view must use
            // IForbiddenTermView.
            builder.Register<ForbiddenTermSetView>().As<IForbiddenTermView>();

            builder.Register<CustomCodeSetView>().As<ICustomCodeSetView>();

            builder.Register<ExportAmazonSetView>().As<IExportAmazonSetView>();
        }

        #endregion
    }
}
