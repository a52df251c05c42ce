/*
 * Collects Paipai item calls in one contract. Each takes an Open.Paipai request plus a shop id and
 * returns its response.
 */
using Renrafen.ToolBox.Common;
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    //call paipai api
    interface IPaipaiApiDao : IDaoBase
    {
        /// <summary>
        /// item listing
        /// </summary>
        UploadEditItemStateResponse Listing(UploadEditItemStateRequest request, int shopId);
        /// <summary>
        /// item delisting
        /// </summary>
        UploadEditItemStateResponse Delisting(UploadEditItemStateRequest request, int shopId);
        /// <summary>
        /// Renames an item through the general item-edit request type rather than a name-specific
        /// one.
        /// </summary>
        UploadEditItemResponse UpdateItemName(UploadEditItemRequest request, int shopId);
    }
}
