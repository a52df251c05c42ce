/*
 * Registers the service class on an Autofac builder under its interface, so the container supplies
 * it wherever that interface is requested.
 */
using Autofac.Builder;
using Renrafen.Tool.GatherSortBrand.IService;
using Renrafen.Tool.GatherSortBrand.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.GatherSortBrand.Register {
    public class ServiceRegister : IRegisterBase {
        public void AddRegister(ContainerBuilder builder) {
            builder.Register<GSBService>().As<IGSBService>();            
        }
    }
}
