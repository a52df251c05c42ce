/*
 * Registers ImportPackageDao as the implementation of IImportPackageDao on the Autofac
 * ContainerBuilder, so callers can depend only on the interface.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Import.IDao;
using Renrafen.Tool.ComModule.Import.Dao;

namespace Renrafen.Tool.ComModule.Import.Register
{
    /// <summary>
    /// 数据库层对象
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ImportPackageDao>().As<IImportPackageDao>();
        }
    }
}
