/*
 * Registers the training tool's presenters on the given container builder, binding each presenter
 * class to the interface that callers depend on.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.Training.Presenter;
using Renrafen.Tool.Training.IPresenter;

namespace Renrafen.Tool.Training.Register
{
    /// <summary>
    /// presenter注册
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        /// <summary>
        /// Adds three presenter registrations to the caller's builder and does not build the
        /// container itself.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<WarningInfoPresenter>().As<IWarningInfoPresenter>();
            builder.Register<ChooseItemPresenter>().As<IChooseItemPresenter>();
        }
    }
}
