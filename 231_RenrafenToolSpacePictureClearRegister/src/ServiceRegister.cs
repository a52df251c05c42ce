using Autofac;
using Autofac.Builder;
using Renrafen.Tool.SpacePictureClear.IService;
using Renrafen.Tool.SpacePictureClear.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SpacePictureClear.Register
{
    /// <summary>
    /// Registers the clearing service; the item and step services the presenters also take come
    /// from CommOperate's (091) registers.
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<MainSpacePictureClearService>().As<IMainSpacePictureClearService>();
        }
    }
}
