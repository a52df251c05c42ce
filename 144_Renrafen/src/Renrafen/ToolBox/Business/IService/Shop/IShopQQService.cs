using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// QQ网购店铺服务接口
    /// </summary>
    interface IShopQQService : IShopService, IServiceBase
    {
    }
}
