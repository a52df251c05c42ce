using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService
{
    /// <summary>
    /// 拍拍店铺服务接口
    /// </summary>
    interface IShopPaipaiService : IShopService, IServiceBase
    {
    }
}
