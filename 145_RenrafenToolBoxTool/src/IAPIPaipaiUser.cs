/*
 * Declares Paipai user calls for receiver address lists and user detail info, each taking a
 * request plus a shopId.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPIPaipaiUser
    {
        ReceiverAddressListResponse GetReceiverAddressList(ReceiverAddressListRequest request, int shopId);

        GetUserDetailInfoResponse GetUserDetailInfo(GetUserDetailInfoRequest request, int shopId);
    }
}
