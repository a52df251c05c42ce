/*
 * Declares Paipai album calls for uploading a picture, creating an album directory, and reading
 * album counts by path or album info, each given a request and a shopId.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPIPaipaiPicture
    {
        UploadPaiPaiAlbumImageResponse UploadPicture(UploadPaiPaiAlbumImageRequest request, int shopId);

        CreatePaiPaiAlbumDirResponse CreatePaiPaiAlbumDir(CreatePaiPaiAlbumDirRequest request, int shopId);

        GetAlbumNumByPathResponse GetAlbumNumByPath(GetAlbumNumByPathRequest request, int shopId);

        GetPaiPaiALbumInfoResponse GetPaiPaiALbumInfo(GetPaiPaiALbumInfoRequest request, int shopId);
    }
}
