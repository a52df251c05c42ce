using Autofac;
using Autofac.Builder;
using Renrafen.Tool.Snatch.IPresenter;
using Renrafen.Tool.Snatch.Presenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Snatch.Register
{
    /// <summary>
    /// Maps each presenter of the tool to its interface, so the ToolView and the presenters resolve
    /// them through ObjectGetter. The services they take come from CommOperate's (091) registers;
    /// the tool has no dao, service or view class of its own that implements one of its interfaces.
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<WarningInfoPresenter>().As<IWarningInfoPresenter>();
            builder.Register<ChooseItemPresenter>().As<IChooseItemPresenter>();
            builder.Register<DownloadItemsPresrnter>().As<IDownloadItemsPresrnter>();
            builder.Register<ShowDownloadItemsPresenter>().As<IShowDownloadItemsPresenter>();
            // The presenter of the "last operation" page is named after what it does.
            builder.Register<OperatePresenter>().As<ILastOpePresenter>();
        }
    }
}
