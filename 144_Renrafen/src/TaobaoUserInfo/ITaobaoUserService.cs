/*
 * Declares a service contract over IServiceBase with a string-returning read and a void update,
 * both keyed by shopId.
 */
using Renrafen.ToolBox.Common;
                                                
namespace TaobaoUserInfo {
    internal interface ITaobaoUserService : Renrafen.ToolBox.Common.IServiceBase {
        string GetTaobaoUserInfoFromBt(int shopId);
        void UpdateTaobaoUserInfoFromBt(int shopId);
    }
}
