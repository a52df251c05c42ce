/*
 * Runs QuaveZa item, category, image and inventory requests for a given shop id, and every public
 * method passes its arguments to Execute unchanged. Execute looks up the shop through the injected
 * DAO. It then builds a new DefaultClient from a string-table entry and the current session's
 * token and user, and sends the request with the shop's decrypted auth code. No client or shop
 * record is kept between calls, so every call reads the shop again.
 */
using ObdeBex;
using ObdeBex.Request.Category;
using ObdeBex.Request.Image;
using ObdeBex.Request.Item;
using ObdeBex.Request.Product;
using ObdeBex.Response.Category;
using ObdeBex.Response.Image;
using ObdeBex.Response.Item;
using ObdeBex.Response.Product;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using App.Session;
using App.ShopDao;

namespace QuaveZaGateway
{
    /// <summary>
    /// 有赞商品接口服务：每次调用用工具箱的有赞应用身份建客户端，以网店的授权码（解密后）作为会话执行请求
    /// </summary>
    internal class QuaveZaItemService : Services.QuaveZa.IQuaveZaService, IServiceBase
    {
        /// <summary>
        /// This is set once by the constructor and only read after that. Execute uses it on every
        /// request.
        /// </summary>
        private IShopBaseDataDao shopDao;

        /// <summary>
        /// The DAO must not be null, because Execute dereferences it with no check.
        /// </summary>
        public QuaveZaItemService(IShopBaseDataDao dao)
        {
            shopDao = dao;
        }

        public ItemAddResponse UploadAddItem(ItemAddRequest request, int shopId)
        {
            return Execute(request, shopId);
        }

        public ItemCategroiesGetResponse GetItemCategroies(ItemCategroiesGetRequest request, int shopId)
        {
            return Execute(request, shopId);
        }

        public ItemCategoriesPromoionsGetResponse GetItemCategoriesPromoions(ItemCategoriesPromoionsGetRequest request, int shopId)
        {
            return Execute(request, shopId);
        }

        public ItemCategoriesTagsResponse GetItemCategoriesTags(ItemCategoriesTagsRequest request, int shopId)
        {
            return Execute(request, shopId);
        }

        /// <summary>
        /// This overload has the same name as the one above but takes ItemGetRequest, so the
        /// compiler picks it by argument type.
        /// </summary>
        public ItemGetResponse GetItemCategoriesPromoions(ItemGetRequest request, int shopId)
        {
            return Execute(request, shopId);
        }

        public ItemUpdateResponse UpdateItem(ItemUpdateRequest request, int shopId)
        {
            return Execute(request, shopId);
        }

        public ImageUploadResponse UploadImage(ImageUploadRequest request, int shopId)
        {
            return Execute(request, shopId);
        }

        public GetInventoryItemsResponse GetInventoryItems(GetInventoryItemsRequest requeset, int shopId)
        {
            return Execute(requeset, shopId);
        }

        public GetOnsaleItemsResponse GetOnsaleItems(GetOnsaleItemsRequest requeset, int shopId)
        {
            return Execute(requeset, shopId);
        }

        /// <summary>
        /// Null when the shop is not in the shop list.
        /// </summary>
        private T Execute<T>(IRequest<T> request, int shopId) where T : MResponse
        {
            Sys_shop shop = shopDao.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            // Building the client on each call picks up whatever session token and user are
            // current at that moment.
            DefaultClient client = new DefaultClient(Resources2.StringTable.GetText2(38688), SessionState.GetSessionToken(), SessionState.GetSessionUser());
            // The stored Authcode stays encrypted on the shop record and is decrypted only here,
            // just before the request goes out.
            return client.Execute<T>(request, RijndaelCrypt.DecryptTo(shop.Authcode));
        }
    }
}
