/*
 * Registers the service classes against their service interfaces in the Autofac ContainerBuilder
 * passed to AddRegister. Most interfaces here get a single class. Four download services, however,
 * share IDwonloadDetailPicService and are told apart by a name key taken from
 * DownloadDetailPicEnum.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.SnatchPicture.IService;
using Renrafen.Tool.SnatchPicture.Service;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.Register
{
    /// <summary>
    /// 服务注册
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="builder">依赖实体</param>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<PictureHandleService>().As<IPictureHandleService>();
            builder.Register<DataManagerService>().As<IDataManagerService>();
            builder.Register<ConditionsSettingService>().As<IConditionsSettingService>();
            builder.Register<PictureWaterMarkService>().As<IPictureWaterMarkService>();
            builder.Register<DownloadPicItemsService>().As<IDownloadPicItemsService>();
            // The key is the enum member's name as returned by ToString, so
            // DownloadDetailPicEnum.TaoBao gives "TaoBao"; code that resolves by name must use the
            // same text, and renaming an enum member changes the key.
            builder.Register<DwonloadTaobaoPicService>().As<IDwonloadDetailPicService>().Named(DownloadDetailPicEnum.TaoBao.ToString());
            builder.Register<DwonloadAlibabaPicService>().As<IDwonloadDetailPicService>().Named(DownloadDetailPicEnum.Alibaba.ToString());
            builder.Register<DwonloadPaipaiPicService>().As<IDwonloadDetailPicService>().Named(DownloadDetailPicEnum.Paipai.ToString());
            builder.Register<DownloadOtherPicService>().As<IDwonloadDetailPicService>().Named(DownloadDetailPicEnum.Other.ToString());
            builder.Register<ExportPictureService>().As<IExportPictureService>();
            builder.Register<EditPictureInfoService>().As<IEditPictureInfoService>();
        }
     }
}
