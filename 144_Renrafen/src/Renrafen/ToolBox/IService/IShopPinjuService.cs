using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService
{
    /// <summary>
    /// Pinju shops: saving and the shared default checks.
    /// </summary>
    interface IShopPinjuService : IShopService, IServiceBase
    {
    }
}
