/*
 * Maps each of this module's four service classes to its interface on the Autofac
 * ContainerBuilder, so they can be resolved through those interfaces. AddRegister must run before
 * the container is built for these mappings to exist.
 */
using Renrafen.ToolBox.Common;
using Autofac.Builder;
using Renrafen.Tool.ComModule.TransSort.Service;
using Renrafen.Tool.ComModule.TransSort.IService;

namespace Renrafen.Tool.ComModule.TransSort.Register
{
    public class ServiceRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<TransSortService>().As<ITransSortService>();
            builder.Register<TransSortResultService>().As<ITransSortResultService>();
            builder.Register<SetSortService>().As<ISetSortService>();
            builder.Register<SetQQSortService>().As<ISetQQSortService>();
        }

        #endregion
    }
}
