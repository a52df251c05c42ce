using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 京东店铺服务接口
    /// </summary>
    interface IShopJingdongService : IShopService, IServiceBase
    {
    }
}
