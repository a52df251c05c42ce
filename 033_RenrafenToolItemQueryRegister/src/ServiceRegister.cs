/*
 * Registers the one item-query service class against its service interface in the container
 * builder.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ItemQuery.IService;

namespace Renrafen.Tool.ItemQuery.Register
{
	public class ServiceRegister : IRegisterBase
	{
		/// <summary>
		/// 添加注册关系
		/// </summary>
		public void AddRegister(ContainerBuilder builder)
		{
            // Resolving IDisplayItemQueryService yields a DisplayItemQueryService.
            builder.Register<Renrafen.Tool.ItemQuery.Service.DisplayItemQueryService>().As<IDisplayItemQueryService>();
		}
	}
}
