/*
 * Registers two views with Autofac, CheckResultView under ICheckResultView and
 * SetKeyWordFilterItemView under ISetKeyWordFilterItemView, so that callers obtain each view
 * through its interface rather than its concrete class.
 */
using Autofac.Builder;

namespace Renrafen.Tool.ComModule.ItemFilter.Register
{
    public class ViewRegister:Renrafen.ToolBox.Common.IRegisterBase
    {

        #region IRegisterBase 成员

        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<View.CheckResultView>().As<Renrafen.Tool.ComModule.ItemFilter.IView.ICheckResultView>();
            builder.Register<View.SetKeyWordFilterItemView>().As<Renrafen.Tool.ComModule.ItemFilter.IView.ISetKeyWordFilterItemView>();
        }

        #endregion
    }
}
