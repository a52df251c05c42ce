/*
 * An IRegisterBase whose AddRegister leaves the Autofac builder unchanged.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ItemCheck.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {

        }
    }
}
