using Autofac;
using Autofac.Builder;
using Renrafen.Tool.SpacePictureClear.IView;
using Renrafen.Tool.SpacePictureClear.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SpacePictureClear.Register
{
    /// <summary>
    /// Registers the tool's four pages by their view interfaces, so its presenters get them.
    /// </summary>
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<WarningInfoView>().As<IWarningInfoView>();
            builder.Register<LastOpeView>().As<ILastOpeView>();
            builder.Register<ChooseClearSpaceView>().As<IChooseClearSpaceView>();
            builder.Register<SpacePictureClearView>().As<ISpacePictureClearView>();
        }
    }
}
