using Renrafen.ToolBox.Common;
using Autofac.Builder;

namespace Renrafen.Tool.ComModule.TransSort.Register
{
    public class PresenterRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        /// <summary>
        /// Adds the module's presenters to the Autofac ContainerBuilder, each under its presenter
        /// interface, so they are resolved by interface; a new presenter needs its own Register…As
        /// line here.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            //注册presenter类
            builder.Register<Presenter.ProgressBarPresenter>().As<IPresenter.IProgressBarPresenter>();
            builder.Register<Presenter.TransSortPresenter>().As<IPresenter.ITransSortPresenter>();
            builder.Register<Presenter.TransSortResultPresenter>().As<IPresenter.ITransSortResultPresenter>();
            builder.Register<Presenter.SetSortPresenter>().As<IPresenter.ISetSortPresenter>();
            builder.Register<Presenter.SetQQSortPresenter>().As<IPresenter.ISetQQSortPresenter>();
        }

        #endregion
    }
}
