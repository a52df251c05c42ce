using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.PicMove.IPresenter;
using Renrafen.Tool.ComModule.PicMove.Presenter;

namespace Renrafen.Tool.ComModule.PicMove.Register
{
    /// <summary>
    /// Registers the picture-move presenter, which the upload and export tools resolve through
    /// IPicMovePresenter (ObjectGetter.GetPresenter).
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(Autofac.Builder.ContainerBuilder builder)
        {
            builder.Register<PicMovePresenter>().As<IPicMovePresenter>();
        }
    }
}
