/*
 * An IRegisterBase whose AddRegister adds nothing to the Autofac builder.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ItemCheck.Register
{
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {

        }
    }
}
