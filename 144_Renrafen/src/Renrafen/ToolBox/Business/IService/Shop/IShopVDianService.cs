using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 口袋购物微店店铺服务接口
    /// </summary>
    interface IShopVDianService : IShopService, IServiceBase
    {
    }
}
