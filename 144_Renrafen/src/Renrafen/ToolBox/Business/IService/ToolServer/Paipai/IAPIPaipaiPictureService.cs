using Renrafen.ToolBox.Common;
using Open.Paipai.Response;
using Open.Paipai.Request;
namespace Renrafen.ToolBox.Business.IService.ToolServer.Paipai
{
    /// <summary>
    /// Album calls to the Paipai platform API. Each call takes the local shop id, which selects the
    /// shop whose album is used.
    /// </summary>
    interface IAPIPaipaiPictureService : IServiceBase
    {
        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UploadPaiPaiAlbumImageResponse UploadPicture(UploadPaiPaiAlbumImageRequest request, int shopId);

        /// <summary>
        /// 创建目录
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        CreatePaiPaiAlbumDirResponse CreatePaiPaiAlbumDir(CreatePaiPaiAlbumDirRequest request, int shopId);

        /// <summary>
        /// 根据path查询图片数量
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetAlbumNumByPathResponse GetAlbumNumByPath(GetAlbumNumByPathRequest request, int shopId);

        /// <summary>
        /// 拍拍相册查询子目录
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetPaiPaiALbumInfoResponse GetPaiPaiALbumInfo(GetPaiPaiALbumInfoRequest request, int shopId);
    }
}
