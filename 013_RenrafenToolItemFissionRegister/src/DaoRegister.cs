/*
 * Binds the data-access classes to their interfaces on the container builder, so code resolving
 * those interfaces receives these implementations.
 */
using Autofac.Builder;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ItemFission.Dao;
using Renrafen.Tool.ItemFission.IDao;

namespace Renrafen.Tool.ItemFission.Register
{
    public class DaoRegister : IRegisterBase
    {
        /// <summary>
        /// Only adds registrations; they take effect once the caller builds a container from this
        /// builder.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<SpeedUploadDao>().As<ISpeedUploadDao>();
            builder.Register<ExportPackageDao>().As<IExportPackageDao>();
            builder.Register<ImportTaobao5PackgeDao>().As<IImportTaobao5PackgeDao>();
        }
    }
}
