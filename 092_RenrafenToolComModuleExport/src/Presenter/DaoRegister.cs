/*
 * Adds the export package data-access implementation to the Autofac container as one IRegisterBase
 * registration step.
 */
using Renrafen.ToolBox.Common;
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.ComModule.Export.Service;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.IDao;
using Renrafen.Tool.ComModule.Export.Dao;

namespace Renrafen.Tool.ComModule.Export.Presenter
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // Resolving IExportPackageDao then yields an ExportPackageDao.
            builder.Register<ExportPackageDao>().As<IExportPackageDao>();
        }
    }
}
