/*
 * Declares two user queries, receiver addresses and user detail info, and each takes its typed
 * request together with a shopId.
 */
using Renrafen.ToolBox.Common;
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.ToolBox.IService.ToolServer.Paipai
{
    interface IAPIPaipaiUserService : IServiceBase
    {
         ReceiverAddressListResponse GetReceiverAddressList(ReceiverAddressListRequest request, int shopId);

         GetUserDetailInfoResponse GetUserDetailInfo(GetUserDetailInfoRequest request, int shopId);
    }
}
