/*
 * Declares Pinduoduo logistics-template, picture-upload and goods-add calls keyed by the local int
 * shop id; the SDK types are written fully qualified because this file imports no namespaces.
 */
namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Pinduoduo item calls, keyed by local shop id.
    /// </summary>
    public interface IAPIPDDItem
    {
        PDDZHULISDK.Response.pddLogisticsTemplateGetResponse GetPddTemplate(PDDZHULISDK.Request.pddLogisticsTemplateGetRequest request, int shopId);

        PDDZHULISDK.Response.pddGoodsPictureUploadResponse UploadImg(PDDZHULISDK.Request.pddGoodsPictureUploadRequest request, int shopId);

        PDDZHULISDK.Response.pddGoodsAddResponse AddItem(PDDZHULISDK.Request.pddGoodsAddRequest request, int shopId);
    }
}
