using Autofac;
using Autofac.Builder;
using Renrafen.Tool.SnatchJD.IView;
using Renrafen.Tool.SnatchJD.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchJD.Register
{
    /// <summary>
    /// Maps each page interface of the tool to its view in 008.
    /// </summary>
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ChooseItemView>().As<IChooseItemView>();
            builder.Register<ShowDownloadItemsView>().As<IShowDownloadItemsView>();
        }
    }
}
