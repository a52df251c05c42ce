/*
 * Declares the PDDZHULISDK calls made through PddGoodsGateway. It covers reading categories,
 * logistics and mall templates, specs and countries, uploading pictures, and adding goods and
 * goods relations. Every method takes an SDK request plus an int shopId and returns the matching
 * response type.
 */
using Renrafen.ToolBox.Common;

namespace Services.Pdd
{
    /// <summary>
    /// The contract of PddGoodsGateway, as its callers use it.
    /// </summary>
    internal interface IPddService : Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Authorization categories and the plain category list use separate request and response
        /// types, so the caller picks the method by the list it needs.
        /// </summary>
        PDDZHULISDK.Response.pddGoodsAuthorizationCatsResponse GetPddGoodsAuthorizationCats(PDDZHULISDK.Request.pddGoodsAuthorizationCatsRequest request, int shopId);
        PDDZHULISDK.Response.pddGoodsCatsGetResponse GetPddGoodsCats(PDDZHULISDK.Request.pddGoodsCatsGetRequest request, int shopId);
        PDDZHULISDK.Response.pddLogisticsTemplateGetResponse GetPddTemplate(PDDZHULISDK.Request.pddLogisticsTemplateGetRequest request, int shopId);
        PDDZHULISDK.Response.pddGoodsSpecGetResponse GetPddGoodsSpec(PDDZHULISDK.Request.pddGoodsSpecGetRequest request, int shopId);
        PDDZHULISDK.Response.pddGoodsPictureUploadResponse UploadImg(PDDZHULISDK.Request.pddGoodsPictureUploadRequest request, int shopId);
        PDDZHULISDK.Response.pddGoodsSpecIdGetResponse GetPddGoodsSpecId(PDDZHULISDK.Request.pddGoodsSpecIdGetRequest request, int shopId);
        PDDZHULISDK.Response.pddGoodsAddResponse AddItem(PDDZHULISDK.Request.pddGoodsAddRequest request, int shopId);
        PDDZHULISDK.Response.GoodsRelationAddResponse AddGoodsRelation(PDDZHULISDK.Request.GoodsRelationAddRequest request, int shopId);
        PDDZHULISDK.Response.pddGoodsCountryGetResponse GetPddCountry(PDDZHULISDK.Request.pddGoodsCountryGetRequest request, int shopId);
        PDDZHULISDK.Response.pddGoodsMallTemplateGetResponse GetPddGoodsMallTemplate(PDDZHULISDK.Request.pddGoodsMallTemplateGetRequest request, int shopId);
    }
}
