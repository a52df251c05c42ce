/*
 * Maps SetKeyWordFilterItemService to ISetKeyWordFilterItemService on the given Autofac container
 * builder, so that resolving that interface yields this service and not any other implementation.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Tool.Bll;

namespace Renrafen.Tool.ComModule.ItemFilter.Register
{
    public class ServiceRegister:Renrafen.ToolBox.Common.IRegisterBase
    {

        #region IRegisterBase 成员

        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<Service.SetKeyWordFilterItemService>().As<Renrafen.Tool.ComModule.ItemFilter.IService.ISetKeyWordFilterItemService>();
        }

        #endregion
    }
}
