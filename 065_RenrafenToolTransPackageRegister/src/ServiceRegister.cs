/*
 * Registers the service classes on the container builder, each under its interface, so consumers
 * resolving ISelectPackageService, ICommonService or ISpTransferRecordService receive these
 * implementations.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.TransPackage.IService;
using Renrafen.Tool.TransPackage.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.TransPackage.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<SelectPackageService>().As<ISelectPackageService>();
            builder.Register<CommonService>().As<ICommonService>();
            builder.Register<SpTransferRecordService>().As<ISpTransferRecordService>();
        }
    }
}
