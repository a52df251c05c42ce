/*
 * Passes Paipai album requests straight through to the injected picture service, together with the
 * shop id each call acts for. Every method returns the service's response as it is, with no checks
 * or conversion of its own.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.Paipai;
using Renrafen.ToolBox.Tool;
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Paipai
{
    /// <summary>
    /// 拍拍Api操作图片相关接口
    /// </summary>
    class APIPaipaiPicture : IAPIPaipaiPicture
    {
        /// <summary>
        /// Set once by the constructor and never reassigned. No method checks it for null, so
        /// passing a null service only fails, with a NullReferenceException, when a method is first
        /// called.
        /// </summary>
        IAPIPaipaiPictureService _aPIPaipaiPictureService = null;
        public APIPaipaiPicture(IAPIPaipaiPictureService aPIPaipaiPictureService)
        {
            _aPIPaipaiPictureService = aPIPaipaiPictureService;
        }
        public UploadPaiPaiAlbumImageResponse UploadPicture(UploadPaiPaiAlbumImageRequest request, int shopId)
        {
            return _aPIPaipaiPictureService.UploadPicture(request, shopId);
        }
        public CreatePaiPaiAlbumDirResponse CreatePaiPaiAlbumDir(CreatePaiPaiAlbumDirRequest request, int shopId)
        {
            return _aPIPaipaiPictureService.CreatePaiPaiAlbumDir(request, shopId);
        }
        public GetAlbumNumByPathResponse GetAlbumNumByPath(GetAlbumNumByPathRequest request, int shopId)
        {
            return _aPIPaipaiPictureService.GetAlbumNumByPath(request, shopId);
        }
        public GetPaiPaiALbumInfoResponse GetPaiPaiALbumInfo(GetPaiPaiALbumInfoRequest request, int shopId)
        {
            return _aPIPaipaiPictureService.GetPaiPaiALbumInfo(request, shopId);
        }
    }
}
