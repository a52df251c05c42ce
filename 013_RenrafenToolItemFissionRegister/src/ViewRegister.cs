/*
 * Binds the warning-info and speed-upload view classes to their view interfaces, matching the
 * presenters registered for the same two features.
 */
using Autofac.Builder;

using Renrafen.Tool.ItemFission.IView;
using Renrafen.Tool.ItemFission.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemFission.Register
{
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<WarningInfoView>().As<IWarningInfoView>();

            builder.Register<SpeedUploadView>().As<ISpeedUploadView>();
        }
    }
}
