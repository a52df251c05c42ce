namespace TaobaoUserInfoBridge
{
    /// <summary>
    /// 通过签名请求（TaobaoSessionManager.RequestSignedJson）调用的淘宝接口名
    /// </summary>
    internal static class DataOpeType
    {
        /// <summary>
        /// 卖家用户信息
        /// </summary>
        internal const string SubTypeUserInfo = "taobao.user.seller.get";

        /// <summary>
        /// 卖家店铺信息
        /// </summary>
        internal const string SubTypeSellers = "taobao.shop.seller.get";
    }
}
