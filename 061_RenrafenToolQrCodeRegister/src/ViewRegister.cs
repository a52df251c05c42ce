/*
 * Maps the QR code tool's view classes to their view interfaces on the given container builder,
 * through the same IRegisterBase hook as the presenter, service and data-access registrars.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.QrCode.IView;
using Renrafen.Tool.QrCode.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.Register
{
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // Each line maps one view, so a new view interface needs its own line here to be
            // mapped by this registrar.
            builder.Register<ChooseItemView>().As<IChooseItemView>();
            builder.Register<DownloadItemsView>().As<IDownloadItemsView>();
            builder.Register<LastOpeView>().As<ILastOpeView>();
            builder.Register<ShowDownloadItemsView>().As<IShowDownloadItemsView>();
            builder.Register<WarningInfoView>().As<IWarningInfoView>();
            builder.Register<QrCodeItemView>().As<IQrCodeItemView>();
            builder.Register<QrCodeProgressView>().As<IQrCodeProgressView>();
        }
    }
}
