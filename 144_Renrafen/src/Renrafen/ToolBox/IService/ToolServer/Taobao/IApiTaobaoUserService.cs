/*
 * Declares per-shop user info calls: one returns the info as a string, and the other updates it.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService.ToolServer.Taobao
{
    interface IAPITaobaoUserService : IServiceBase
    {
        string GetTaobaoUserInfoFromBt(int shopId);

        void UpdateTaobaoUserInfoFromBt(int shopId);
    }
}
