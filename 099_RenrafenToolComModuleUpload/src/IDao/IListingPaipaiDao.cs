/*
 * Listing uses the same Paipai item-state request and response types as Delisting in
 * IDelistingPaipaiDao.
 */
using Renrafen.ToolBox.Common;
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
     interface IListingPaipaiDao : IDaoBase
    {
         UploadEditItemStateResponse Listing(UploadEditItemStateRequest request, int shopId);
    }
}
