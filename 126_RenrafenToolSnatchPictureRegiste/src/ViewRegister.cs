/*
 * Registers the view classes against their view interfaces in the Autofac ContainerBuilder passed
 * to AddRegister, so the container hands out a view by its interface. The view names mirror those
 * in PresenterRegister, for example PictureHandleView beside PictureHandlePresenter.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.Tool.SnatchPicture.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.Register
{
    /// <summary>
    /// 视图注册
    /// </summary>
    public class ViewRegister : IRegisterBase
    {
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="builder">依赖实体</param>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ChooseItemView>().As<IChooseItemView>();
            // LastOpeView matches the ILastOpePresenter interface registered in PresenterRegister,
            // whose presenter class there is named OperatePresenter.
            builder.Register<LastOpeView>().As<ILastOpeView>();
            builder.Register<WarningInfoView>().As<IWarningInfoView>();
            builder.Register<ConditionsSettingView>().As<IConditionsSettingView>();
            builder.Register<PictureHandleView>().As<IPictureHandleView>();
            builder.Register<PictureWaterMarkView>().As<IPictureWaterMarkView>();
            builder.Register<SizeFilterView>().As<ISizeFilterView>();
            builder.Register<ProgressBarView>().As<IProgressBarView>();
            builder.Register<DownloadPicItemsView>().As<IDownloadPicItemsView>();
            builder.Register<ExportPictureView>().As<IExportPictureView>();
            builder.Register<EditPictureInfoView>().As<IEditPictureInfoView>();
            builder.Register<ExportPicCompleteView>().As<IExportPicCompleteView>();
        }
     }
}
