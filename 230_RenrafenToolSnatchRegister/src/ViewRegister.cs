using Autofac;
using Autofac.Builder;
using Renrafen.Tool.Snatch.IView;
using Renrafen.Tool.Snatch.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Snatch.Register
{
    /// <summary>
    /// Maps each page interface of the tool to its view in 071, so the presenters resolve their
    /// views through ObjectGetter.
    /// </summary>
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<WarningInfoView>().As<IWarningInfoView>();
            builder.Register<LastOpeView>().As<ILastOpeView>();
            builder.Register<ChooseItemView>().As<IChooseItemView>();
            builder.Register<DownloadItemsView>().As<IDownloadItemsView>();
            builder.Register<ShowDownloadItemsView>().As<IShowDownloadItemsView>();
        }
    }
}
