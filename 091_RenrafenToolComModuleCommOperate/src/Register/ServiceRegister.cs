/*
 * Adds this module's service mappings to an Autofac ContainerBuilder so that presenters can
 * receive services by interface. Each line binds one service interface to one concrete class.
 */
using Renrafen.ToolBox.Common;
using Autofac.Builder;
using Renrafen.Tool.ComModule.CommOperate.Service;
using Renrafen.Tool.ComModule.CommOperate.IService;

namespace Renrafen.Tool.ComModule.CommOperate.Register
{
    public class ServiceRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<OperateService>().As<IOperateService>();
            // Code that asks for ISpUploadTaskDetailService receives SpUploadService; the class
            // and interface names differ.
            builder.Register<SpUploadService>().As<ISpUploadTaskDetailService>();
            builder.Register<CommonService>().As<ICommonService>();
            builder.Register<PaipaiShopService>().As<IPaipaiShopService>();
            // TaobaoShopService is requested as ITaobaoService, not by an interface named after
            // the class.
            builder.Register<TaobaoShopService>().As<ITaobaoService>();
            builder.Register<SpItemService>().As<ISpItemService>();
            builder.Register<SpWaitDownloadItemService>().As<ISpWaitDownloadItemService>();
            builder.Register<SpTransferRecordService>().As<ISpTransferRecordService>();
            // AlibabaShopService is likewise requested as IAlibabaService.
            builder.Register<AlibabaShopService>().As<IAlibabaService>();
            builder.Register<SetTransSortPropertyService>().As<ISetTransSortPropertyService>();
            // TryUserPresenter's ITryUseService argument resolves to this TryUserService class.
            builder.Register<TryUserService>().As<ITryUseService>();
            builder.Register<PicWaterMarkUcService>().As<IPicWaterMarkUcService>();
            builder.Register<IsUseShortUrlService>().As<IIsUseShortUrlService>();
            builder.Register<PicHandleService>().As<IPicHandleService>();
            builder.Register<QuaveZaShopService>().As<IQuaveZaShopService>();
            builder.Register<WeidianShopService>().As<IWeidianShopService>();
            builder.Register<UserSetDataService>().As<IUserSetDataService>();
        }

        #endregion
    }
}
