/*
 * Registers ItemValidCheckDao with the Autofac container builder, so that anything resolving
 * IItemValidCheckDao receives that class through this registration.
 */
using Renrafen.ToolBox.Common;
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.ComModule.ItemCheck.IDao;
using Renrafen.Tool.ComModule.ItemCheck.Dao;

namespace Renrafen.Tool.ComModule.ItemCheck.Register
{
    public class DaoRegister : IRegisterBase
    {
        /// <summary>
        /// 实例注册
        /// </summary>
        /// <param name="builder"></param>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ItemValidCheckDao>().As<IItemValidCheckDao>();
        }
    }
}
