using Autofac;
using Autofac.Builder;
using Renrafen.Tool.SnatchJD.IDao;
using Renrafen.Tool.SnatchJD.IService;
using Renrafen.Tool.SnatchJD.Service;
using Renrafen.Tool.SnatchOther.Dao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchJD.Register
{
    /// <summary>
    /// The JD shop service (079) on the JD shop reader (084), which implements the tool's dao
    /// interface too.
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<JingDongShopDao>().As<IJingDongShopDao>();
            builder.Register<JingDongShopService>().As<IJingDongShopService>();
        }
    }
}
