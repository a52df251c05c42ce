/*
 * Adds this module's presenter mappings to an Autofac ContainerBuilder, one Register<T>().As<I>()
 * line per presenter interface. Presenters are then obtained by interface, as
 * UploadResultPresenter does with ObjectGetter.GetPresenter<IUploadPresenter>(). Constructor
 * arguments such as services are supplied by the container from mappings like those in
 * ServiceRegister. AddRegister must run before the container is built for these interfaces to
 * resolve.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.Presenter;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Autofac.Builder;

namespace Renrafen.Tool.ComModule.CommOperate.Register
{
    public class PresenterRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ChooseShopPresenter>().As<IChooseShopPresenter>();
            builder.Register<ExportPresenter>().As<IExportPresenter>();
            builder.Register<SetTransSortPresenter>().As<ISetTransSortPresenter>();
            builder.Register<TransDetailPresenter>().As<ITransDetailPresenter>();
            // UploadResultPresenter's IOperateService, ISpItemService and ICommonService arguments
            // are resolved through the mappings added by ServiceRegister.
            builder.Register<UploadResultPresenter>().As<IUploadResultPresenter>();
            builder.Register<ExportCompletePresenter>().As<IExportCompletePresenter>();
            builder.Register<ExportPackagePresenter>().As<IExportPackagePresenter>();
            builder.Register<ExportProgressPresenter>().As<IExportProgressPresenter>();
            builder.Register<SetTransSortPropertyPresenter>().As<ISetTransSortPropertyPresenter>();
            builder.Register<ImportRenrafenPresenter>().As<IImportRenrafenPresenter>();
            builder.Register<ImportRenrafenCompletePresenter>().As<IImportRenrafenCompletePresenter>();
            // The class TryUserPresenter is exposed as ITryUsePresenter. Its ITryUseService
            // argument resolves to TryUserService through ServiceRegister.
            builder.Register<TryUserPresenter>().As<ITryUsePresenter>();
            // This repeats the TransDetailPresenter mapping made earlier in this method. Both
            // lines name the same class, so ITransDetailPresenter resolves to TransDetailPresenter
            // either way.
            builder.Register<TransDetailPresenter>().As<ITransDetailPresenter>();
            builder.Register<PicWaterMarkUcPresenter>().As<IPicWaterMarkUcPresenter>();
            builder.Register<DownPicProgressPresenter>().As<IDownPicProgressPresenter>();
            builder.Register<IsUseShortUrlProgressPresenter>().As<IIsUseShortUrlProgressPresenter>();
            builder.Register<ChooseShopForAlibabaPresenter>().As<IChooseShopForAlibabaPresenter>();
            builder.Register<ImportLorraroPresenter>().As<IImportLorraroPresenter>();
            builder.Register<ImportLorraroCompletePresenter>().As<IImportLorraroCompletePresenter>();
            builder.Register<PicHandlePresenter>().As<IPicHandlePresenter>();
            builder.Register<PacketHandlePresenter>().As<IPacketHandlePresenter>();
            builder.Register<NewUploadDataSetPresenter>().As<INewUploadDataSetPresenter>();
            builder.Register<NewUploadProgressBarPresenter>().As<INewUploadProgressBarPresenter>();
            builder.Register<NewUploadResultPresenter>().As<INewUploadResultPresenter>();
            builder.Register<AdJustToolSpeedPresenter>().As<IAdJustToolSpeedPresenter>();
            builder.Register<SSFXAuthorizationPresenter>().As<ISSFXAuthorizationPresenter>();
            builder.Register<ItemShieldCheckPresenter>().As<IItemShieldCheckPresenter>();
            builder.Register<CheckUploadRepeatPresenter>().As<ICheckUploadRepeatPresenter>();
        }

        #endregion
    }
}
