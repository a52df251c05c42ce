using FCCSDK;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// FCC item calls, keyed by local shop id.
    /// </summary>
    public interface IAPIFCCItem
    {
        ItemCateGetResponse GetItemCate(ItemCateGetRequest request, int shopId);

        ImageAddResponse AddImage(ImageAddRequest request, int shopId);

        GoodAddResponse AddGood(GoodAddRequest request, int shopId);
    }
}
