/*
 * Registers the business-logic services by interface. The two Taobao parse services are also
 * exposed through the shared export and import module interfaces, so those modules can resolve
 * them as one of their formats.
 */
using Autofac.Builder;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ItemFission.IService;
using Renrafen.Tool.ItemFission.Service;

namespace Renrafen.Tool.ItemFission.Register
{
    /// <summary>
    /// 业务逻辑层注册类
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<SpeedUploadService>().As<ISpeedUploadService>();

            builder.Register<ExportPackageService>().As<IExportPackageService>();

            // 也作为数据包导出模块（ComModule.Export）的淘宝格式
            builder.Register<ExportParseTaobao5Service>().As<IExportParseTaobao5Service>().As<Renrafen.Tool.ComModule.Export.IService.IExportParseService>();

            // 也作为数据包导入模块（ComModule.Import）的淘宝格式解析
            builder.Register<ImportParseTaobao5Service>().As<IImportParseTaobao5Service>().As<Renrafen.Tool.ComModule.Import.IService.IImportParseService>();
        }
    }
}
