/*
 * Service registration hook whose method adds nothing, so the builder is left unchanged.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;


namespace Renrafen.Tool.Training.Register
{
    ///<summary>
    /// 服务注册.
    ///</summary>
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
        }
    }
}
