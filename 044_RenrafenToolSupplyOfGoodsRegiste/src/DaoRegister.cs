/*
 * Registers the data-access classes with the container builder passed to AddRegister, pairing each
 * concrete class with the interface it is requested by.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.SupplyOfGoods.Dao;
using Renrafen.Tool.SupplyOfGoods.IDao;

namespace Renrafen.Tool.SupplyOfGoods.Register
{
    public class DaoRegister:IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<CommonDao>().As<ICommonDao>();
            
            // Callers resolve IMirilioApiDao, so a replacement class only needs that interface.
            builder.Register<MirilioApiDao>().As<IMirilioApiDao>();
            
            // A new data-access class needs its own line here, or the container holds no mapping
            // for its interface.
            builder.Register<ExportPackageDao>().As<IExportPackageDao>();            
        }
    }
}
