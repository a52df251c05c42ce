/*
 * Adds no registrations: AddRegister leaves the container builder unchanged.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemQuery.Register
{
	public class DaoRegister : IRegisterBase
	{
		/// <summary>
		/// 添加注册关系
		/// </summary>
		public void AddRegister(ContainerBuilder builder)
		{
		}
	}
}
