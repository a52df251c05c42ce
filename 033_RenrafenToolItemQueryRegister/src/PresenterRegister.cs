/*
 * Maps the three item-query presenter classes onto their presenter interfaces in the container
 * builder, so code asking for an interface receives the matching concrete presenter.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ItemQuery.IPresenter;

namespace Renrafen.Tool.ItemQuery.Register
{
	public class PresenterRegister : IRegisterBase
	{
		/// <summary>
		/// 添加注册关系
		/// </summary>
		public void AddRegister(ContainerBuilder builder)
		{
            // Each call exposes the class under its interface only, so consumers depend on the
            // interface.
            builder.Register<Renrafen.Tool.ItemQuery.Presenter.ToolPresenter>().As<IToolPresenter>();
            builder.Register<Renrafen.Tool.ItemQuery.Presenter.DisplayItemQueryPresenter>().As<IDisplayItemQueryPresenter>();
            builder.Register<Renrafen.Tool.ItemQuery.Presenter.DisplayItemOrderInfoPresenter>().As<IDisplayItemOrderInfoPresenter>();
		}
	}
}
