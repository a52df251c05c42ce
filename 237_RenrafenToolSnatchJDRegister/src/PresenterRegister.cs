using Autofac;
using Autofac.Builder;
using Renrafen.Tool.SnatchJD.IPresenter;
using Renrafen.Tool.SnatchJD.Presenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchJD.Register
{
    /// <summary>
    /// Maps each presenter of the tool to its interface, so the ToolView and the presenters resolve
    /// them through ObjectGetter. The common services come from CommOperate's (091) registers, the
    /// download services from 162's.
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<ChooseItemPresenter>().As<IChooseItemPresenter>();
            builder.Register<ShowDownloadItemsPresenter>().As<IShowDownloadItemsPresenter>();
        }
    }
}
