/*
 * Forwards Taobao picture upload, category get, picture get and delete requests to the
 * IAPITaobaoPictureService from the constructor, and returns its responses as is. Upload and
 * category get also have ByBt forms that take the same request types.
 */
using Top.Api.Util;

using Top.Api;
using Top.Api.Response;
using Top.Api.Request;

using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Taobao;

namespace Renrafen.ToolBox.Presenter.ToolServer.Taobao
{
    internal class APITaobaoPicture: IAPITaobaoPicture
    {
        /// <summary>
        /// Set only in the constructor; with a null service every call throws
        /// NullReferenceException.
        /// </summary>
        private IAPITaobaoPictureService _aPITaobaoPictureService = null;

        public APITaobaoPicture(IAPITaobaoPictureService aPITaobaoPictureService)
        {
            _aPITaobaoPictureService = aPITaobaoPictureService;
        }

        #region IAPITaobaoPicture 成员

        public PictureUploadResponse UploadPicture(PictureUploadRequest request, int shopId)
        {
            return _aPITaobaoPictureService.UploadPicture(request, shopId);
        }

        public PictureCategoryGetResponse GetPictureCategory(PictureCategoryGetRequest request, int shopId)
        {
            return _aPITaobaoPictureService.GetPictureCategory(request, shopId);
        }

        /// <summary>
        /// UploadPictureByBt and GetPictureCategoryByBt share request and response types with the
        /// plain calls, so only the service method differs.
        /// </summary>
        public PictureUploadResponse UploadPictureByBt(PictureUploadRequest request, int shopId)
        {
            return _aPITaobaoPictureService.UploadPictureByBt(request, shopId);
        }

        public PictureCategoryGetResponse GetPictureCategoryByBt(PictureCategoryGetRequest request, int shopId)
        {
            return _aPITaobaoPictureService.GetPictureCategoryByBt(request, shopId);
        }

        public PictureGetResponse GetPicture(PictureGetRequest request, int shopId)
        {
            return _aPITaobaoPictureService.GetPicture(request, shopId);
        }

        /// <summary>
        /// Delete runs as one forwarded call with no confirmation or retry here.
        /// </summary>
        public PictureDeleteResponse DeletePicture(PictureDeleteRequest request, int shopId)
        {
            return _aPITaobaoPictureService.DeletePicture(request, shopId);
        }

        #endregion
    }
}
