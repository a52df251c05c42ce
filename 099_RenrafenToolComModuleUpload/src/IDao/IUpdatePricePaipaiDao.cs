/*
 * Contract that changes an item's price through a Paipai stock-edit request and returns the
 * stock-edit response for one shop.
 */
using Renrafen.ToolBox.Common;
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface IUpdatePricePaipaiDao:IDaoBase
    {
        UploadEditItemStockResponse UpdateItemPrice(UploadEditItemStockRequest request, int shopId);
    }
}
