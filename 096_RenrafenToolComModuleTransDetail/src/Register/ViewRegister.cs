/*
 * Maps every view interface of the module to its implementation, so that presenters can get their
 * views from the container. The entries pair with PresenterRegister one to one.
 * TransDetailMessageView is the only view here that has no presenter registered alongside it.
 */
using Autofac.Builder;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.Tool.ComModule.TransDetail.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.Register
{
    /// <summary>
    /// 转换详情模块的页面注册
    /// </summary>
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<TransDetailView>().As<ITransDetailView>();
            builder.Register<TransDetailResultView>().As<ITransDetailResultView>();
            builder.Register<ProgressBarView>().As<IProgressBarView>();
            builder.Register<ProgressBarWithCancelView>().As<IProgressBarWithCancelView>();
            builder.Register<ExportView>().As<IExportView>();
            builder.Register<DescView>().As<IDescView>();
            builder.Register<BatchRemoveView>().As<IBatchRemoveView>();
            builder.Register<CreateMobileDescView>().As<ICreateMobileDescView>();
            builder.Register<PictureWaterMarkView>().As<IPictureWaterMarkView>();
            builder.Register<QuickCheckPictureView>().As<IQuickCheckPictureView>();
            builder.Register<ReplacePicView>().As<IReplacePicView>();
            builder.Register<ShowMobileDescView>().As<IShowMobileDescView>();
            builder.Register<ShieldQuickCheckView>().As<IShieldQuickCheckView>();
            // This view is registered without a matching presenter entry, so it is resolved on its
            // own by whatever requests ITransDetailMessageView.
            builder.Register<TransDetailMessageView>().As<ITransDetailMessageView>();
        }
    }
}
