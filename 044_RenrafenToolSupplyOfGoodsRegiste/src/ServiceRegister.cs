/*
 * Registers the service-layer classes with the given container builder, exposing each one only
 * under its own service interface.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.SupplyOfGoods.Service;
using Renrafen.Tool.SupplyOfGoods.IService;

namespace Renrafen.Tool.SupplyOfGoods.Register
{
    public class ServiceRegister:IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<SelectPackageService>().As<ISelectPackageService>();
            builder.Register<CommonService>().As<ICommonService>();
            builder.Register<MirilioApiService>().As<IMirilioApiService>();
            builder.Register<ExportPackageService>().As<IExportPackageService>();
            
            // ExportParseTaobao5Service has its own interface, separate from ExportPackageService,
            // so each is requested independently.
            builder.Register<ExportParseTaobao5Service>().As<IExportParseTaobao5Service>();
        }
    }
}
