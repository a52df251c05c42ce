using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 阿里巴巴店铺服务接口
    /// </summary>
    interface IShopAlibabaService : IShopService, IServiceBase
    {
    }
}
