using Autofac.Builder;

namespace Renrafen.Tool.ComModule.ItemFilter.Register
{
    /// <summary>
    /// The tools resolve ISetKeyWordFilterItemPresenter through ObjectGetter.GetPresenter; its
    /// service and views come from the Service and View registers.
    /// </summary>
    public class PresenterRegister:Renrafen.ToolBox.Common.IRegisterBase
    {

        #region IRegisterBase 成员

        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<Presenter.SetKeyWordFilterItemPresenter>().As<Renrafen.Tool.ComModule.ItemFilter.IPresenter.ISetKeyWordFilterItemPresenter>();
        }

        #endregion
    }
}
