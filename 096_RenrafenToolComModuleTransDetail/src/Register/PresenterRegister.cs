/*
 * Maps each presenter interface of the module to its implementation, so that a presenter is
 * produced wherever its interface is requested. The list matches ViewRegister one to one, except
 * that TransDetailMessageView has no presenter here. The presenters are built from the services
 * and views registered in the sibling classes.
 */
using Autofac.Builder;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.Presenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.Register
{
    /// <summary>
    /// 转换详情模块的Presenter注册
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // A presenter whose interface is left out here cannot be resolved, even when its view
            // and service are registered.
            builder.Register<TransDetailPresenter>().As<ITransDetailPresenter>();
            builder.Register<TransDetailResultPresenter>().As<ITransDetailResultPresenter>();
            builder.Register<ProgressBarPresenter>().As<IProgressBarPresenter>();
            builder.Register<ProgressBarWithCancelPresenter>().As<IProgressBarWithCancelPresenter>();
            builder.Register<ExportPresenter>().As<IExportPresenter>();
            builder.Register<DescPresenter>().As<IDescPresenter>();
            builder.Register<BatchRemovePresenter>().As<IBatchRemovePresenter>();
            builder.Register<CreateMobileDescPresenter>().As<ICreateMobileDescPresenter>();
            builder.Register<PictureWaterMarkPresenter>().As<IPictureWaterMarkPresenter>();
            builder.Register<QuickCheckPicturePresenter>().As<IQuickCheckPicturePresenter>();
            builder.Register<ReplacePicPresenter>().As<IReplacePicPresenter>();
            builder.Register<ShowMobileDescPresenter>().As<IShowMobileDescPresenter>();
            // A new presenter needs a line here as well as matching view and service
            // registrations.
            builder.Register<ShieldQuickCheckPresenter>().As<IShieldQuickCheckPresenter>();
        }
    }
}
