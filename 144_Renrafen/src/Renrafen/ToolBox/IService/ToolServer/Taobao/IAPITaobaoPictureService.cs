/*
 * Declares picture and picture category calls on Top.Api request and response types, each scoped
 * by a shopId.
 */
using Renrafen.ToolBox.Common;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.IService.ToolServer.Taobao
{
    interface IAPITaobaoPictureService : IServiceBase
    {
        PictureUploadResponse UploadPicture(PictureUploadRequest request, int shopId);

        PictureCategoryGetResponse GetPictureCategory(PictureCategoryGetRequest request, int shopId);

        PictureGetResponse GetPicture(PictureGetRequest request, int shopId);

        PictureDeleteResponse DeletePicture(PictureDeleteRequest request, int shopId);

        #region 百川
        /// <summary>
        /// The ByBt methods reuse the request and response types of GetPictureCategory and
        /// UploadPicture, so the same request object fits either path.
        /// </summary>
        PictureCategoryGetResponse GetPictureCategoryByBt(PictureCategoryGetRequest request, int shopId);

        PictureUploadResponse UploadPictureByBt(PictureUploadRequest request, int shopId);
        #endregion
    }
}
