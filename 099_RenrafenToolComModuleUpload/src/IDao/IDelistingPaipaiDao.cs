/*
 * Contract that passes a Paipai item-state edit request with a shop id and returns the state-edit
 * response.
 */
using Renrafen.ToolBox.Common;
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface IDelistingPaipaiDao:IDaoBase
    {
        UploadEditItemStateResponse Delisting(UploadEditItemStateRequest request, int shopId);
    }
}
