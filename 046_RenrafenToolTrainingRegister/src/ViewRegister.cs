/*
 * Registers the training tool's views on the builder it is given, binding each view class to its
 * view interface.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.Training.View;
using Renrafen.Tool.Training.IView;

namespace Renrafen.Tool.Training.Register
{
    /// <summary>
    /// 视图层注册.
    /// </summary>
    public class ViewRegister : IRegisterBase
    {
        /// <summary>
        /// 注册.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // Each call maps one view class to one view interface.
            builder.Register<ChooseItemView>().As<IChooseItemView>();
            builder.Register<WarningInfoView>().As<IWarningInfoView>();

        }
    }
}
