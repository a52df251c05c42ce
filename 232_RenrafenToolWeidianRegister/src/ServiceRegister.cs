/*
 * Maps this tool's service interfaces to their implementations in the Autofac builder.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.Register
{
    /// <summary>
    /// 微店工具的服务
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        /// <summary>
        /// 批量加载服务
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // The class and interface carry the names TransOtherToWeidianServer and
            // ITransOtherToWeidianServer as declared; the Server suffix must stay as written for
            // these references to resolve.
            builder.Register<Service.TransOtherToWeidianServer>().As<IService.ITransOtherToWeidianServer>();
            builder.Register<Service.VDTransDetailResultService>().As<IService.IVDTransDetailResultService>();
            builder.Register<Service.VDPicMoveService>().As<IService.IVDPicMoveService>();
            builder.Register<Service.VDUploadResultService>().As<IService.IVDUploadResultService>();
            builder.Register<Service.ItemVDService>().As<IService.IItemVDService>();
            builder.Register<Service.DescService>().As<IService.IDescService>();
        }
    }
}
