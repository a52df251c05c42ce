using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 慧麦店铺服务接口
    /// </summary>
    interface IShopHuiMaiService : IShopService, IServiceBase
    {
    }
}
