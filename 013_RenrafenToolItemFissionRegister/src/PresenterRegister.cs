/*
 * Binds the presenter classes to their interfaces on the container builder, so views and other
 * callers can resolve presenters by interface rather than by concrete type.
 */
using Autofac.Builder;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ItemFission.Presenter;
using Renrafen.Tool.ItemFission.IPresenter;

namespace Renrafen.Tool.ItemFission.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // Each presenter is registered under exactly one interface.
            builder.Register<ToolPresenter>().As<IToolPresenter>();

            builder.Register<WarningInfoPresenter>().As<IWarningInfoPresenter>();

            builder.Register<SpeedUploadPresenter>().As<ISpeedUploadPresenter>();
        }
    }
}
