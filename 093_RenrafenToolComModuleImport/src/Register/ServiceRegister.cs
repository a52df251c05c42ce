/*
 * Registers ImportPackageService as the implementation of IImportPackageService on the Autofac
 * ContainerBuilder, so callers can depend only on the interface.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Import.IService;
using Renrafen.Tool.ComModule.Import.Service;

namespace Renrafen.Tool.ComModule.Import.Register
{
    /// <summary>
    /// 服务层对象
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ImportPackageService>().As<IImportPackageService>();
        }
    }
}
