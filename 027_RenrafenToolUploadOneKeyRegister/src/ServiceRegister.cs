/*
 * Implements IRegisterBase with an AddRegister that adds nothing to the builder.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.UploadOneKey.Register
{
    public class ServiceRegister:IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder) 
        {
        }
    }
}
