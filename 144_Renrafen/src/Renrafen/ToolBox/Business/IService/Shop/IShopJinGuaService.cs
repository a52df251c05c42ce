using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 金瓜商城店铺服务接口
    /// </summary>
    interface IShopJinGuaService : IShopService, IServiceBase
    {
    }
}
