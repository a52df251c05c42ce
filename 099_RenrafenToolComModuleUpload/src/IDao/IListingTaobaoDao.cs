/*
 * Contract that forwards a Top.Api listing request for one shop, given by shopId, and returns its
 * response.
 */
using Renrafen.ToolBox.Common;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface IListingTaobaoDao: IDaoBase
    {
        ItemUpdateListingResponse Listing(ItemUpdateListingRequest request, int shopId);
    }
}
