/*
 * Maps the QR code tool's presenter classes to the interfaces they are requested by, using the
 * same IRegisterBase.AddRegister hook as the data-access, service and view registrars, so each
 * presenter is obtained through its interface.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.Tool.QrCode.Presenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ChooseItemPresenter>().As<IChooseItemPresenter>();
            builder.Register<DownloadItemsPresrnter>().As<IDownloadItemsPresrnter>();
            // The class and interface names differ here: requests for ILastOpePresenter are served
            // by OperatePresenter.
            builder.Register<OperatePresenter>().As<ILastOpePresenter>();
            builder.Register<ShowDownloadItemsPresenter>().As<IShowDownloadItemsPresenter>();
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<WarningInfoPresenter>().As<IWarningInfoPresenter>();
            builder.Register<QrCodeItemPresenter>().As<IQrCodeItemPresenter>();
            builder.Register<QrCodeProgressPresenter>().As<IQrCodeProgressPresenter>();
        }
    }
}
