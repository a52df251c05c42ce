/*
 * Declares a service contract over IServiceBase for Open.Paipai album calls: picture upload,
 * directory creation, count by path and album info. Each call takes its request object with an int
 * shopId and returns the matching response type.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.CommonUtil;
                                                
namespace PaipaiAlbumApi {
    internal interface IPaipaiAlbumService : Renrafen.ToolBox.Common.IServiceBase {
        Open.Paipai.Response.UploadPaiPaiAlbumImageResponse UploadPicture(Open.Paipai.Request.UploadPaiPaiAlbumImageRequest request, int shopId);
        Open.Paipai.Response.CreatePaiPaiAlbumDirResponse CreatePaiPaiAlbumDir(Open.Paipai.Request.CreatePaiPaiAlbumDirRequest request, int shopId);
        Open.Paipai.Response.GetAlbumNumByPathResponse GetAlbumNumByPath(Open.Paipai.Request.GetAlbumNumByPathRequest request, int shopId);
        Open.Paipai.Response.GetPaiPaiALbumInfoResponse GetPaiPaiALbumInfo(Open.Paipai.Request.GetPaiPaiALbumInfoRequest request, int shopId);
    }
}
