/*
 * Contract that forwards a Top.Api delisting request for the shop given by shopId and returns its
 * response.
 */
using Renrafen.ToolBox.Common;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface IDelistingTaobaoDao: IDaoBase
    {
        ItemUpdateDelistingResponse Delisting(ItemUpdateDelistingRequest request, int shopId);
    }
}
