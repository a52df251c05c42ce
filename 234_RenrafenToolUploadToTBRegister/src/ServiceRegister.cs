/*
 * Registers this tool's two services with the Autofac builder, mapping ISelectPackageService and
 * ICommonService to the implementations of the same names.
 */
using Autofac.Builder;
using Renrafen.Tool.UploadToTB.IService;
using Renrafen.Tool.UploadToTB.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadToTB.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<SelectPackageService>().As<ISelectPackageService>();
            builder.Register<CommonService>().As<ICommonService>();
        }
    }
}
