using Autofac;
using Autofac.Builder;
using Renrafen.Tool.SpacePictureClear.IPresenter;
using Renrafen.Tool.SpacePictureClear.Presenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SpacePictureClear.Register
{
    /// <summary>
    /// Maps each presenter of the tool to its interface, so the ToolView and the presenters resolve
    /// them through ObjectGetter.
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<WarningInfoPresenter>().As<IWarningInfoPresenter>();
            builder.Register<LastOpePresenter>().As<ILastOpePresenter>();
            builder.Register<ChooseClearSpacePresenter>().As<IChooseClearSpacePresenter>();
            builder.Register<MainSpacePictureClearPresenter>().As<IMainSpacePictureClearPresenter>();
        }
    }
}
