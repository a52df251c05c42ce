/*
 * Maps the two item-query view classes onto their view interfaces, so consumers asking for an
 * interface get the concrete view.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ItemQuery.IView;

namespace Renrafen.Tool.ItemQuery.Register
{
	public class ViewRegister : IRegisterBase
	{
		/// <summary>
		/// 将视图器添加界面
		/// </summary>
		public void AddRegister(ContainerBuilder builder)
		{
            // Each call maps a different interface, so their order does not matter.
            builder.Register<Renrafen.Tool.ItemQuery.View.DisplayItemQueryView>().As<IDisplayItemQueryView>();
            builder.Register<Renrafen.Tool.ItemQuery.View.DisplayItemOrderInfoView>().As<IDisplayItemOrderInfoView>();
		}
	}
}
