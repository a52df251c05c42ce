/*
 * Maps each data-access class to the interface it is requested by, adding the mappings to the
 * Autofac ContainerBuilder that is passed to AddRegister through the IRegisterBase contract. This
 * must run before the builder is built, because Autofac accepts no new registrations after that.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.SnatchPicture.IDao;
using Renrafen.Tool.SnatchPicture.Dao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.Register
{
    /// <summary>
    /// 数据访问注册
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="builder">依赖实体</param>
        public void AddRegister(ContainerBuilder builder)
        {
            // Each line pairs one class with one interface, so a new data-access type needs its
            // own line here before the container can hand it out by interface.
            builder.Register<PictureHandleDao>().As<IPictureHandleDao>();
            builder.Register<DataManagerDao>().As<IDataManagerDao>();
            builder.Register<PictureWaterMarkDao>().As<IPictureWaterMarkDao>();
            builder.Register<DwonloadDetailPicDao>().As<IDwonloadDetailPicDao>();
            builder.Register<ConditionsSettingDao>().As<IConditionsSettingDao>();
            builder.Register<DownloadPicItemsDao>().As<IDownloadPicItemsDao>();
            builder.Register<ExportPictureDao>().As<IExportPictureDao>();
            builder.Register<EditPictureInfoDao>().As<IEditPictureInfoDao>();
        }
     }
}
