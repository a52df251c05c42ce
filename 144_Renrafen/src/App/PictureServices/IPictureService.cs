/*
 * Service contract over Top.Api picture calls: upload, get, delete and category get, each taking a
 * request plus an int p1. Upload and category get also have Bt variants with identical signatures,
 * so callers choose between the two by method name alone.
 */
namespace App.PictureServices
{
    using Renrafen.ToolBox.Common;
    using Top.Api.Request;
    using Top.Api.Response;

    internal interface IPictureService : IServiceBase
    {
        PictureUploadResponse UploadPicture(PictureUploadRequest p0, int p1);
        PictureCategoryGetResponse GetPictureCategory(PictureCategoryGetRequest p0, int p1);
        PictureCategoryGetResponse GetPictureCategoryByBt(PictureCategoryGetRequest p0, int p1);
        PictureUploadResponse UploadPictureByBt(PictureUploadRequest p0, int p1);
        PictureGetResponse GetPicture(PictureGetRequest p0, int p1);
        PictureDeleteResponse DeletePicture(PictureDeleteRequest p0, int p1);
    }
}
