/*
 * Passes FCCSDK category lookups, image uploads and goods creation to an injected
 * IAPIFCCItemService. Each request and shop id is forwarded unchanged and the service's response
 * is returned as is, with no state beyond the service reference.
 */
using FCCSDK;
using Renrafen.ToolBox.Business.IService.ToolServer.FCC;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.FCC
{
    class APIFCCItem : IAPIFCCItem
    {
        IAPIFCCItemService _service = null;
        public APIFCCItem(IAPIFCCItemService service)
        {
            _service = service;
        }
        public ItemCateGetResponse GetItemCate(ItemCateGetRequest request, int shopId)
        {
            return _service.GetItemCate(request, shopId);
        }

        public ImageAddResponse AddImage(ImageAddRequest request, int shopId)
        {
            return _service.AddImage(request, shopId);
        }

        public GoodAddResponse AddGood(GoodAddRequest request, int shopId)
        {
            return _service.AddGood(request, shopId);
        }
    }
}
