/*
 * Implements IRegisterBase with an AddRegister that leaves the builder unchanged.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.UploadOneKey.Register
{
    public class DaoRegister:IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder) 
        {
        }
    }
}
