/*
 * Implements IAPIFCCItem by forwarding category lookup, image upload and goods creation to an
 * injected ItemPublishingContracts.IItemPublishService. Each call takes an FCCSDK request object
 * and a userId, passes both on unchanged and returns the service's response.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.Api;

using FCCSDK;

namespace FccItems
{
    class FccItemService : IAPIFCCItem
    {
        private ItemPublishingContracts.IItemPublishService _apiBase;

        public FccItemService(ItemPublishingContracts.IItemPublishService o)
        {
            _apiBase = null;
            _apiBase = o;
        }

#region 平台操作

        public ItemCateGetResponse GetItemCate(ItemCateGetRequest o, int userId)
        {
            return _apiBase.GetItemCate(o, userId);
        }

        public ImageAddResponse AddImage(ImageAddRequest o, int userId)
        {
            return _apiBase.AddImage(o, userId);
        }

        public GoodAddResponse AddGood(GoodAddRequest o, int userId)
        {
            return _apiBase.AddGood(o, userId);

        }
        #endregion 
    }
}
