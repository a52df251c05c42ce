using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 有赞店铺服务接口
    /// </summary>
    interface IShopQuaveZaService : IShopService, IServiceBase
    {
    }
}
