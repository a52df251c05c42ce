/*
 * Declares picture-space calls through the TOP SDK, each taking the local int shop id; upload and
 * category reads come as plain and ...ByBt pairs sharing request and response types, while get and
 * delete exist only in the plain form.
 */
using Top.Api.Util;
using Top.Api;
using Top.Api.Response;
using Top.Api.Request;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Picture space calls through the Taobao TOP SDK.
    /// </summary>
    public interface IAPITaobaoPicture
    {
        PictureUploadResponse UploadPicture(PictureUploadRequest request, int shopId);

        PictureCategoryGetResponse GetPictureCategory(PictureCategoryGetRequest request, int shopId);

        PictureUploadResponse UploadPictureByBt(PictureUploadRequest request, int shopId);

        PictureCategoryGetResponse GetPictureCategoryByBt(PictureCategoryGetRequest request, int shopId);

        PictureGetResponse GetPicture(PictureGetRequest request, int shopId);

        PictureDeleteResponse DeletePicture(PictureDeleteRequest request, int shopId);
    }
}
