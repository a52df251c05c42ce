/*
 * Relays Paipai user queries for the receiver address library and user detail info to the injected
 * user service. The shop id is passed alongside each request, and the service's response comes
 * back unchanged.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Presenter.ToolServer.Paipai
{
    /// <summary>
    /// 拍拍Api操作用户相关接口
    /// </summary>
    class APIPaipaiUser : IAPIPaipaiUser
    {
        IAPIPaipaiUserService _service = null;
        public APIPaipaiUser(IAPIPaipaiUserService service)
        {
            _service = service;
        }
        /// <summary>  获取地址库记录接口
        /// 
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ReceiverAddressListResponse GetReceiverAddressList(ReceiverAddressListRequest request, int shopId)
        {
            return _service.GetReceiverAddressList(request, shopId);
        }
        public GetUserDetailInfoResponse GetUserDetailInfo(GetUserDetailInfoRequest request, int shopId)
        {
            // Same shape as the address call: the request and the shop id go to the service
            // exactly as given.
            return _service.GetUserDetailInfo(request, shopId);
        }
    }
}
