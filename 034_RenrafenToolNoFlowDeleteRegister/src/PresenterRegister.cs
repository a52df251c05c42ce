/*
 * Registers eight presenter classes with the container builder passed to AddRegister, pairing each
 * concrete presenter with the same-named interface from the IPresenter namespace.
 */
using Autofac.Builder;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.Presenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.Register
{
    public class PresenterRegister : IRegisterBase
    {
        /// <summary>
        /// 注册Presenter层
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // A new presenter that is looked up through its interface needs its own line here,
            // pairing the class with that interface.
            builder.Register<LastOpePresenter>().As<ILastOpePresenter>();
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<WarningInfoPresenter>().As<IWarningInfoPresenter>();
            builder.Register<NoFlowDeletePresenter>().As<INoFlowDeletePresenter>();
            builder.Register<DeletePictureSpacePresenter>().As<IDeletePictureSpacePresenter>();
            builder.Register<MainNoFlowDeletePresenter>().As<IMainNoFlowDeletePresenter>();
            builder.Register<StartNoFlowPresenter>().As<IStartNoFlowPresenter>();
            builder.Register<NoFlowResultPresenter>().As<INoFlowResultPresenter>();
        }
    }

}
