/*
 * Registers each data-access implementation of this module against its interface on the container
 * builder. Services such as BatchRemoveService and ShieldQuickCheckService receive these
 * interfaces through their constructors.
 */
using Autofac.Builder;
using Renrafen.Tool.ComModule.TransDetail.Dao;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.Register
{
    /// <summary>
    /// 转换详情模块的Dao注册
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // A class that needs one of these DAO interfaces can only be built if that interface
            // is registered here.
            builder.Register<TransDetailDao>().As<ITransDetailDao>();
            builder.Register<CommonTransDetailDao>().As<ICommonTransDetailDao>();
            builder.Register<TransDetailResultDao>().As<ITransDetailResultDao>();
            builder.Register<PictureWaterMarkDao>().As<IPictureWaterMarkDao>();
            builder.Register<BatchRemoveDao>().As<IBatchRemoveDao>();
        }
    }
}
