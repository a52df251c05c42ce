/*
 * Registers the two data-access classes on the Autofac container builder under their interfaces,
 * so anything resolving ICommonDao or ISpTransferRecordDao receives CommonDao or
 * SpTransferRecordDao.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.TransPackage.Dao;
using Renrafen.Tool.TransPackage.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.TransPackage.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<CommonDao>().As<ICommonDao>();
            builder.Register<SpTransferRecordDao>().As<ISpTransferRecordDao>();
        }
    }
}
