/*
 * Registers the module's view with Autofac so that resolving IPicMoveView yields a PicMoveView;
 * AddRegister must run on the builder before the container is built.
 */
namespace Renrafen.Tool.ComModule.PicMove.Register
{
    using Autofac;
    using Autofac.Builder;
    using Renrafen.Tool.ComModule.PicMove;
    using Renrafen.Tool.ComModule.PicMove.IView;
    using Renrafen.Tool.ComModule.PicMove.View;
    using Renrafen.ToolBox.Common;
    using System.Runtime.CompilerServices;

    public class ViewRegister : IRegisterBase
    {
        public ViewRegister()
        {
        }

        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<PicMoveView>().As<IPicMoveView>();
        }
    }
}
