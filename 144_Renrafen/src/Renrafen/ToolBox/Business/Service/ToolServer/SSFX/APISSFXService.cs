/*
 * Wraps calls to the SSFX SDK for the currently logged-in user. Each method builds a new
 * DefaultClient from the static SSFX app settings plus the login user's name and sequence, then
 * hands the request to that client. Four methods send typed requests to the REST address. The
 * login-link method targets the separate login address. Nothing is kept between calls, so the
 * identity sent is whatever CurrentLoginUser holds at the moment each method runs.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.SSFX;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.Service.Cache;
using SSFXSDK;
using SSFXSDK.Request.SSFXItem;
using SSFXSDK.Response.SSFXItem;

namespace Renrafen.ToolBox.Business.Service.ToolServer.SSFX
{
    /// <summary>
    /// Declared without an access modifier, so it is internal and reached from outside the assembly
    /// only through IAPISSFXService.
    /// </summary>
    class APISSFXService : IAPISSFXService, IServiceBase
    {
        /// <summary>
        /// 拿取绑定货源供应商商品数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemGetDataResponse ItemDataGet(ItemGetDataRequest request)
        {
            // The client is rebuilt on every call rather than stored in a field, so a change of
            // logged-in user takes effect on the next request without resetting anything.
            DefaultClient client = new DefaultClient(SSFXAppInfo.SSFX_REST_URL, SSFXAppInfo.SSFXAppKey, SSFXAppInfo.SSFXAppSecret, CurrentLoginUser.UserName, CurrentLoginUser.Sequence);
            // The generic argument fixes the response type the SDK returns, and it must match the
            // request.
            return client.Execute<ItemGetDataResponse>(request);
        }
        /// <summary>
        /// 保存分销店铺信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SaveShopResponse SaveShop(SaveShopRequest request)
        {
            DefaultClient client = new DefaultClient(SSFXAppInfo.SSFX_REST_URL, SSFXAppInfo.SSFXAppKey, SSFXAppInfo.SSFXAppSecret, CurrentLoginUser.UserName, CurrentLoginUser.Sequence);
            return client.Execute<SaveShopResponse>(request);
        }
        /// <summary>
        /// 绑定商品货源
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public CreateItemRelationResponse CreateItemRelation(CreateItemRelationRequest request)
        {
            DefaultClient client = new DefaultClient(SSFXAppInfo.SSFX_REST_URL, SSFXAppInfo.SSFXAppKey, SSFXAppInfo.SSFXAppSecret, CurrentLoginUser.UserName, CurrentLoginUser.Sequence);
            return client.Execute<CreateItemRelationResponse>(request);
        }
        /// <summary>
        /// 获取已授权分销平台授权列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetShopListResponse GetShopList(GetShopListRequest request)
        {
            DefaultClient client = new DefaultClient(SSFXAppInfo.SSFX_REST_URL, SSFXAppInfo.SSFXAppKey, SSFXAppInfo.SSFXAppSecret, CurrentLoginUser.UserName, CurrentLoginUser.Sequence);
            return client.Execute<GetShopListResponse>(request);
        }
        /// <summary>
        /// 生成使用登录方式
        /// </summary>
        /// <returns></returns>
        public string GetSSFXLoginUrl()
        {
            // Uses SSFX_Login_URL instead of SSFX_REST_URL. The result is a URL string from the
            // SDK, not a response object.
            DefaultClient client = new DefaultClient(SSFXAppInfo.SSFX_Login_URL, SSFXAppInfo.SSFXAppKey, SSFXAppInfo.SSFXAppSecret, CurrentLoginUser.UserName, CurrentLoginUser.Sequence);
            return client.GetLoginByRenrafenUserUrl();
        }
    }
}
