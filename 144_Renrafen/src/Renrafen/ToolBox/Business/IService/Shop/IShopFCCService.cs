using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 非常采购店铺服务接口
    /// </summary>
    interface IShopFCCService : IShopService, IServiceBase
    {
    }
}
