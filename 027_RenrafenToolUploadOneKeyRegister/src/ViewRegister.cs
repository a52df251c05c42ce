/*
 * Registers five view classes on the given builder, each under its matching view interface, so the
 * container can supply views by interface type.
 */
using Autofac.Builder;
using Renrafen.Tool.UploadOneKey.IView;
using Renrafen.Tool.UploadOneKey.View;
using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.UploadOneKey.Register
{
    public class ViewRegister : IRegisterBase
    {
        /// <summary>
        /// Each call adds one class-to-interface binding, so a new view needs one more line here.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ChooseItemView>().As<IChooseItemView>();
            builder.Register<DownloadItemsView>().As<IDownloadItemsView>();
            builder.Register<LastOpeView>().As<ILastOpeView>();
            builder.Register<ShowDownloadItemsView>().As<IShowDownloadItemsView>();
            builder.Register<WarningInfoView>().As<IWarningInfoView>();
        }
    }
}
