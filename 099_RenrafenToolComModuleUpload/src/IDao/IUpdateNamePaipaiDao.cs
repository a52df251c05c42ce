/*
 * Contract that sends a Paipai item edit request to change one item's name for a shop.
 */
using Renrafen.ToolBox.Common;
using Open.Paipai.Response;
using Open.Paipai.Request;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface IUpdateNamePaipaiDao: IDaoBase
    {
        UploadEditItemResponse UpdateItemName(UploadEditItemRequest request, int shopId);
    }
}
