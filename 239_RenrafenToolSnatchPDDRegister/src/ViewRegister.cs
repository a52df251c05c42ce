using Autofac;
using Autofac.Builder;
using Renrafen.Tool.SnatchPDD.IView;
using Renrafen.Tool.SnatchPDD.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPDD.Register
{
    /// <summary>
    /// Maps the tool's page interface to its view in 124.
    /// </summary>
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ChooseItemView>().As<IChooseItemView>();
        }
    }
}
