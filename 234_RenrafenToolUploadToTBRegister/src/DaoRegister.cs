/*
 * Registers this tool's data-access mapping with the Autofac builder, so resolving ICommonDao
 * yields CommonDao.
 */
using Autofac.Builder;
using Renrafen.Tool.UploadToTB.Dao;
using Renrafen.Tool.UploadToTB.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadToTB.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<CommonDao>().As<ICommonDao>();
        }
    }
}
