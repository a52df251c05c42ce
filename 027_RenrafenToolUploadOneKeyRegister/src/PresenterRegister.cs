/*
 * Registers six presenter classes on the given builder, each under one interface, so callers can
 * ask the container for a presenter by its interface type.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.UploadOneKey.IPresenter;
using Renrafen.Tool.UploadOneKey.Presenter;

namespace Renrafen.Tool.UploadOneKey.Register
{
    public class PresenterRegister:IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ChooseItemPresenter>().As<IChooseItemPresenter>();
            builder.Register<DownloadItemsPresrnter>().As<IDownloadItemsPresrnter>();
            // OperatePresenter is registered under ILastOpePresenter, so callers request it by
            // that interface even though the class and interface names differ.
            builder.Register<OperatePresenter>().As<ILastOpePresenter>();
            builder.Register<ShowDownloadItemsPresenter>().As<IShowDownloadItemsPresenter>();
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<WarningInfoPresenter>().As<IWarningInfoPresenter>();
        }
    }
}
