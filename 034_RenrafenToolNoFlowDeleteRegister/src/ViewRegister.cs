/*
 * Registers seven view classes with the container builder, each under the same-named interface
 * from the IView namespace; each matches a presenter in PresenterRegister, and ToolPresenter is
 * the one presenter without a view here.
 */
using Autofac.Builder;
using Renrafen.Tool.NoFlowDelete.IView;
using Renrafen.Tool.NoFlowDelete.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.Register
{
    /// <summary>
    /// Implements IRegisterBase like the other three classes, so all can be called the same way.
    /// </summary>
    public class ViewRegister : IRegisterBase
    {
        /// <summary>
        /// 注册View层
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<LastOpeView>().As<ILastOpeView>();
            builder.Register<WarningInfoView>().As<IWarningInfoView>();
            builder.Register<NoFlowDeleteView>().As<INoFlowDeleteView>();
            builder.Register<DeletePictureSpaceView>().As<IDeletePictureSpaceView>();
            builder.Register<MainNoFlowDeleteView>().As<IMainNoFlowDeleteView>();
            builder.Register<StartNoFlowView>().As<IStartNoFlowView>();
            builder.Register<NoFlowResultView>().As<INoFlowResultView>();
        }
    }
}
