/*
 * Registers the presenter classes against their presenter interfaces in an Autofac
 * ContainerBuilder, one mapping per line, so that code asking the container for an interface gets
 * the matching class. It is used together with the data-access, service and view registrars of the
 * same namespace. All of them implement IRegisterBase's AddRegister and must have added their
 * mappings before the builder is built.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.Presenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.Register
{
    /// <summary>
    /// 注册编排者
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="builder">依赖实体</param>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ChooseItemPresenter>().As<IChooseItemPresenter>();
            // OperatePresenter is exposed under ILastOpePresenter, the interface whose name
            // matches LastOpeView in ViewRegister, so callers must ask for it by that interface
            // name.
            builder.Register<OperatePresenter>().As<ILastOpePresenter>();
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<WarningInfoPresenter>().As<IWarningInfoPresenter>();
            builder.Register<ConditionsSettingPresenter>().As<IConditionsSettingPresenter>();
            builder.Register<PictureHandlePresenter>().As<IPictureHandlePresenter>();
            builder.Register<PictureWaterMarkPresenter>().As<IPictureWaterMarkPresenter>();
            builder.Register<SizeFilterPresenter>().As<ISizeFilterPresenter>();
            builder.Register<ProgressBarPresenter>().As<IProgressBarPresenter>();
            builder.Register<DownloadPicItemsPresenter>().As<IDownloadPicItemsPresenter>();
            builder.Register<ExportPicturePresenter>().As<IExportPicturePresenter>();
            builder.Register<EditPictureInfoPresenter>().As<IEditPictureInfoPresenter>();
            builder.Register<ExportPicCompletePresenter>().As<IExportPicCompletePresenter>();
        }
     }
}
