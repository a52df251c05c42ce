using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 蘑菇街店铺服务接口
    /// </summary>
    interface IShopMGJService : IShopService, IServiceBase
    {
    }
}
