/*
 * Wires the module's views into the Autofac container builder. Its one method adds a fixed set of
 * registrations, each pairing a concrete view class with the IView interface that callers ask for.
 * Code that resolves an IView interface depends on these pairings having been added before the
 * container is built.
 */
using Autofac.Builder;
using Autofac.Registrars;
using Renrafen.Tool.ComModule.CommOperate.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.Register
{
    /// <summary>
    /// Its only member takes the ContainerBuilder from the caller, so nothing is built or resolved
    /// here.
    /// </summary>
    public class ViewRegister : IRegisterBase
    {
        /// <summary>
        /// Adds 27 registrations, one per interface, and no interface appears twice, so each
        /// interface maps to exactly one concrete view. A new view needs both its class and a line
        /// here, or its interface has no mapping.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register(typeof(ChooseShopView)).As(typeof(IView.IChooseShopView));
            // The export interface maps to a form class, not a type ending in View.
            builder.Register(typeof(ExportForm)).As(typeof(IView.IExportView));
            builder.Register(typeof(SetTransSortView)).As(typeof(IView.ISetTransSortView));
            builder.Register(typeof(TransDetailView)).As(typeof(IView.ITransDetailView));
            builder.Register(typeof(UploadResultView)).As(typeof(IView.IUploadResultView));
            builder.Register(typeof(ExportCompleteView)).As(typeof(IView.IExportCompleteView));
            builder.Register(typeof(ExportPackageView)).As(typeof(IView.IExportPackageView));
            builder.Register(typeof(ExportProgressView)).As(typeof(IView.IExportProgressView));
            builder.Register(typeof(SetTransSortPropertyView)).As(typeof(IView.ISetTransSortPropertyView));
            builder.Register(typeof(ImportRenrafenView)).As(typeof(IView.IImportRenrafenView));
            builder.Register(typeof(ImportRenrafenCompleteView)).As(typeof(IView.IImportRenrafenCompleteView));
            builder.Register(typeof(TryUseView)).As(typeof(IView.ITryUseView));
            builder.Register(typeof(PicWaterMarkUcView)).As(typeof(IView.IPicWaterMarkUcView));
            // Requests for IExportProPhotoView get DownPicProgressView. The interface and class
            // names differ, so search for this line when tracing that view.
            builder.Register(typeof (DownPicProgressView)).As(typeof (IView.IExportProPhotoView));
            builder.Register(typeof(IsUseShortUrlProgressView)).As(typeof(IView.IIsUseShortUrlProgressView));
            builder.Register(typeof (ChooseShopViewForAlibabaView)).As(typeof (IView.IChooseShopViewForAlibabaView));
            builder.Register(typeof (ImportLorraroView)).As(typeof (IView.IImportLorraroView));
            builder.Register(typeof (ImportLorraroCompleteView)).As(typeof (IView.IImportLorraroCompleteView));
            builder.Register(typeof (PicHandleView)).As(typeof (IView.IPicHandleView));
            builder.Register(typeof (PacketHandleView)).As(typeof (IView.IPacketHandleView));
            builder.Register(typeof (NewUploadDataSetView)).As(typeof (IView.INewUploadDataSetView));
            builder.Register(typeof(NewUploadProgressBarView)).As(typeof(IView.INewUploadProgressBarView));
            builder.Register(typeof(NewUploadResultView)).As(typeof(IView.INewUploadResultView));
            builder.Register(typeof(AdJustToolSpeedView)).As(typeof(IView.IAdJustToolSpeedView));
            builder.Register(typeof(SSFXAuthorizationView)).As(typeof(IView.ISSFXAuthorizationView));
            builder.Register(typeof(ItemShieldCheckView)).As(typeof(IView.IItemShieldCheckView));
            builder.Register(typeof(CheckUploadRepeatView)).As(typeof(IView.ICheckUploadRepeatView));
        }
    }
}
