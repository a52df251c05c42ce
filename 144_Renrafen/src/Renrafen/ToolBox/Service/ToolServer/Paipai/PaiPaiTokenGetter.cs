using Open.Paipai.Request;
using Renrafen.ToolBox.DbEntity;
using PaiPaiTokens;

namespace Renrafen.ToolBox.Service.ToolServer.Paipai
{
    /// <summary>
    /// 拍拍授权令牌：the token cache of the shop code (PaiPaiTokens.ShopTokenCache) under the names
    /// the Paipai API services use.
    /// </summary>
    internal static class PaiPaiTokenGetter
    {
        /// <summary>
        /// 店铺的令牌（拍拍店铺，Sysid 2）
        /// </summary>
        internal static PaiPaiToken GetPaiPaiToken(Sys_shop shop)
        {
            return ShopTokenCache.GetToken(shop);
        }

        /// <summary>
        /// 不带店铺授权的令牌
        /// </summary>
        internal static PaiPaiToken GetPaiPaiTokenWithNoAuth()
        {
            return ShopTokenCache.CreateDefaultToken();
        }

        /// <summary>
        /// 授权码是否有效；无效时 errCode 为拍拍的错误码
        /// </summary>
        internal static bool AuthCodeIsRight(string uin, string token, out int errCode)
        {
            return ShopTokenCache.ValidateToken(uin, token, out errCode);
        }
    }
}
