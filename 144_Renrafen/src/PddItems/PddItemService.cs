/*
 * Bridges Renrafen.ToolBox.Tool.IAPIPDDItem to Services.Pdd.IPddService, using request and
 * response types from the PDDZHULISDK namespaces. Every method takes a request and a shop id,
 * forwards both to the matching inner method and returns its response unchanged. The calls cover
 * category, spec, country and template lookups, image upload, item creation and adding goods
 * relations. This class enforces no order among them, so any step that needs an id from another
 * response must be sequenced by the caller.
 */
namespace PddItems
{
    internal class PddItemService : Renrafen.ToolBox.Tool.IAPIPDDItem
    {
        /// <summary>
        /// Shared by all ten methods and held for the object's lifetime, with no reassignment after
        /// construction.
        /// </summary>
        private Services.Pdd.IPddService pddService;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PddItemService(Services.Pdd.IPddService service)
        {
            this.pddService = null;
            // The null written just before is replaced immediately, so the field equals the
            // argument, including null.
            this.pddService = service;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PDDZHULISDK.Response.pddGoodsAuthorizationCatsResponse GetPddGoodsAuthorizationCats(PDDZHULISDK.Request.pddGoodsAuthorizationCatsRequest request, int shopId)
        {
            return this.pddService.GetPddGoodsAuthorizationCats(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PDDZHULISDK.Response.pddGoodsCatsGetResponse GetPddGoodsCats(PDDZHULISDK.Request.pddGoodsCatsGetRequest request, int shopId)
        {
            return this.pddService.GetPddGoodsCats(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PDDZHULISDK.Response.pddLogisticsTemplateGetResponse GetPddTemplate(PDDZHULISDK.Request.pddLogisticsTemplateGetRequest request, int shopId)
        {
            // GetPddTemplate sends a logistics-template request, while GetPddGoodsMallTemplate
            // below uses a separate mall-template request. The two are distinct calls on the inner
            // service.
            return this.pddService.GetPddTemplate(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PDDZHULISDK.Response.pddGoodsSpecGetResponse GetPddGoodsSpec(PDDZHULISDK.Request.pddGoodsSpecGetRequest request, int shopId)
        {
            return this.pddService.GetPddGoodsSpec(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PDDZHULISDK.Response.pddGoodsPictureUploadResponse UploadImg(PDDZHULISDK.Request.pddGoodsPictureUploadRequest request, int shopId)
        {
            // Image upload goes through the same service as item creation. The response is
            // returned as is, and nothing it carries is stored here.
            return this.pddService.UploadImg(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PDDZHULISDK.Response.pddGoodsSpecIdGetResponse GetPddGoodsSpecId(PDDZHULISDK.Request.pddGoodsSpecIdGetRequest request, int shopId)
        {
            // Spec data comes through two calls, GetPddGoodsSpec and this one, each with its own
            // request type. This class neither combines nor caches their results.
            return this.pddService.GetPddGoodsSpecId(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PDDZHULISDK.Response.pddGoodsAddResponse AddItem(PDDZHULISDK.Request.pddGoodsAddRequest request, int shopId)
        {
            // Item creation is a single forwarded call. Failures reported inside the response
            // object reach the caller untouched, and exceptions propagate.
            return this.pddService.AddItem(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PDDZHULISDK.Response.GoodsRelationAddResponse AddGoodsRelation(PDDZHULISDK.Request.GoodsRelationAddRequest request, int shopId)
        {
            return this.pddService.AddGoodsRelation(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PDDZHULISDK.Response.pddGoodsCountryGetResponse GetPddCountry(PDDZHULISDK.Request.pddGoodsCountryGetRequest request, int shopId)
        {
            return this.pddService.GetPddCountry(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PDDZHULISDK.Response.pddGoodsMallTemplateGetResponse GetPddGoodsMallTemplate(PDDZHULISDK.Request.pddGoodsMallTemplateGetRequest request, int shopId)
        {
            return this.pddService.GetPddGoodsMallTemplate(request, shopId);
        }
    }
}
