using Renrafen.ToolBox.Common;

namespace PaipaiUserApi
{
    /// <summary>
    /// The contract of UserApiService, as its callers use it.
    /// </summary>
    internal interface IPaipaiUserService : Renrafen.ToolBox.Common.IServiceBase
    {
        Open.Paipai.Response.ReceiverAddressListResponse GetReceiverAddressList(Open.Paipai.Request.ReceiverAddressListRequest request, int shopId);
        Open.Paipai.Response.GetUserDetailInfoResponse GetUserDetailInfo(Open.Paipai.Request.GetUserDetailInfoRequest request, int shopId);
    }
}
