/*
 * Builds ShopClient instances for the configured upload URL using the app-wide client id and
 * secret. The two shop-based methods are identical. For a positive shop id they look up that
 * shop's auth code and pass it as the client's access token. Otherwise they return null without
 * any lookup. CreateEmptyClient skips the lookup and returns a client whose token is the empty
 * string.
 */
using System.Runtime.CompilerServices;
using ShopSync.Clients;
using MgjCredentials;

namespace ShopSync.Factories
{
    internal static class ShopClientFactory
    {
        /// <summary>
        /// 通过ShopID得到蘑菇街客户端
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public static ShopClient CreateClient(int shopId)
        {
            ShopClient client = null;
            // Zero or negative ids yield null, so callers must null-check the result.
            if (shopId > 0)
            {
                string value = string.Empty;
                // The auth code is fetched on every call; no client or token is cached here.
                value = Renrafen.ToolBox.Business.Service.ToolServer.MGJ.MGJTokenGetter.GetAuthcode(shopId);
                client = new ShopClient(Renrafen.ToolBox.Business.Service.KeyFile._MGJUploadUrl, MgjAppCredentials.GetClientId(), MgjAppCredentials.GetClientSecret(), value);
            }
            return client;
        }

        /// <summary>
        /// 根据Authcode
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public static ShopClient CreateClientForShop(int shopId)
        {
            ShopClient client = null;
            if (shopId > 0)
            {
                string value = string.Empty;
                value = Renrafen.ToolBox.Business.Service.ToolServer.MGJ.MGJTokenGetter.GetAuthcode(shopId);
                client = new ShopClient(Renrafen.ToolBox.Business.Service.KeyFile._MGJUploadUrl, MgjAppCredentials.GetClientId(), MgjAppCredentials.GetClientSecret(), value);
            }
            return client;
        }
        /// <summary>
        /// 获取默认客户端
        /// </summary>
        /// <returns></returns>
        public static ShopClient CreateEmptyClient()
        {
            ShopClient MGJClient = new ShopClient(Renrafen.ToolBox.Business.Service.KeyFile._MGJUploadUrl, MgjAppCredentials.GetClientId(), MgjAppCredentials.GetClientSecret(), string.Empty);
            return MGJClient;
        }
    }
}
