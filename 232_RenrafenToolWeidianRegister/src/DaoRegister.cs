/*
 * Maps each of this tool's data-access interfaces to its implementation in the Autofac builder; an
 * interface left out here cannot be resolved through this registration.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.Register
{
    /// <summary>
    /// 微店工具的数据访问类
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        /// <summary>
        /// 批量加载dao层
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // Order among these lines does not matter, since each maps a distinct interface.
            builder.Register<Dao.TransOtherToWeidianDao>().As<IDao.ITransOtherToWeidianDao>();
            builder.Register<Dao.VDTransDetailResultDao>().As<IDao.IVDTransDetailResultDao>();
            builder.Register<Dao.VDPicMoveDao>().As<IDao.IVDPicMoveDao>();
            builder.Register<Dao.VDUploadResultDao>().As<IDao.IVDUploadResultDao>();
            builder.Register<Dao.ItemVDDao>().As<IDao.IItemVDDao>();
            builder.Register<Dao.CommonCheckDao>().As<IDao.ICommonCheckDao>();
        }
    }
}
