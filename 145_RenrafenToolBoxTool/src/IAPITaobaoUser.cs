using Top.Api.Util;
using Top.Api;
using Top.Api.Response;
using Top.Api.Request;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Seller information through the Taobao TOP SDK.
    /// </summary>
    public interface IAPITaobaoUser
    {
        string GetTaobaoUserInfoFromBt(int shopId);

        void UpdateTaobaoUserInfoFromBt(int shopId);
    }
}
