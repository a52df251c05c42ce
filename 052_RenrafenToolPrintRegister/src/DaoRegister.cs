/*
 * Registers the print tool's data-access class against its interface on the container builder
 * passed to AddRegister.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.Print.IDao;
using Renrafen.Tool.Print.Dao;

namespace Renrafen.Tool.Print.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<DataOperateDao>().As<IDataOperateDao>();
        }
    }
}
