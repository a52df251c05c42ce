/*
 * Registers the print tool's data-operation service class against its interface on the container
 * builder passed to AddRegister.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.Print.IService;
using Renrafen.Tool.Print.Service;

namespace Renrafen.Tool.Print.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<DataOperateService>().As<IDataOperateService>();
        }
    }
}
