/*
 * Adds the export package service to the Autofac container as one IRegisterBase registration step.
 */
using Renrafen.ToolBox.Common;
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.ComModule.Export.Service;
using Renrafen.Tool.ComModule.Export.IService;

namespace Renrafen.Tool.ComModule.Export.Presenter
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // Requests for IExportPackageService resolve to ExportPackageService.
            builder.Register<ExportPackageService>().As<IExportPackageService>();
        }
    }
}
