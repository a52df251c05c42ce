using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace ShopClients
{
    internal static partial class ClientFactory
    {
        /// <summary>
        /// A client that calls with the shop's Taobao session; refresh asks for a fresh session.
        /// </summary>
        public static ShopApi.ShopClient CreateClient(int shopId, bool refresh)
        {
            return CreateClientForShop(shopId, refresh, false, true, false);
        }

        /// <summary>
        /// The same client as CreateClient.
        /// </summary>
        public static ShopApi.ShopClient GetClient(int shopId, bool refresh)
        {
            return CreateClient(shopId, refresh);
        }

        /// <summary>
        /// The same client as CreateClient; the shipment and rating calls take their session from it.
        /// </summary>
        public static ShopApi.ShopClient GetTopContext(int shopId, bool refresh)
        {
            return CreateClient(shopId, refresh);
        }

        /// <summary>
        /// A client without a shop session, for calls that need none (shop.get, seller categories).
        /// </summary>
        public static ShopApi.ShopClient CreateClientWithoutSession(int shopId, bool refresh)
        {
            return CreateDefaultClient(shopId, refresh);
        }

        /// <summary>
        /// A client without a shop session, used for the server time (time.get).
        /// </summary>
        public static ShopApi.ShopClient CreateClientAlibabaWithIP(int shopId, bool refresh)
        {
            return CreateDefaultClient(shopId, refresh);
        }

        /// <summary>
        /// Makes sure the Taobao session of the shop is there (asking for authorization when it is
        /// missing); true when the shop has a session.
        /// </summary>
        public static bool Login(int shopId, bool refresh)
        {
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return false;
            }
            return ShopAuthorization.TaobaoSessionManager.GetTopContext(shop, refresh, false) != null;
        }
    }
}
