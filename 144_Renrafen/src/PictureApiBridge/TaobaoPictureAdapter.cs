/*
 * Exposes Taobao picture operations through IAPITaobaoPicture by forwarding each request and user
 * id, unchanged, to the IPictureService passed in, and returning that service's response. Upload
 * and category lookup each have a ByBt twin with an identical signature that calls the service's
 * ByBt method; get and delete have only the plain form.
 */
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Tool;
namespace PictureApiBridge {

    internal class TaobaoPictureAdapter : IAPITaobaoPicture {
        /// <summary>
        /// Assigned once by the constructor and shared by all six methods, so it must be non-null
        /// before any call.
        /// </summary>
        private App.PictureServices.IPictureService pictureService;
        public TaobaoPictureAdapter(App.PictureServices.IPictureService service) {
            pictureService = null;
            pictureService = service;
        }
        public PictureUploadResponse UploadPicture(PictureUploadRequest request, int userId) {
            return pictureService.UploadPicture(request, userId);
        }
        public PictureCategoryGetResponse GetPictureCategory(PictureCategoryGetRequest request, int userId) {
            return pictureService.GetPictureCategory(request, userId);
        }
        public PictureUploadResponse UploadPictureByBt(PictureUploadRequest request, int userId) {
            return pictureService.UploadPictureByBt(request, userId);
        }
        public PictureCategoryGetResponse GetPictureCategoryByBt(PictureCategoryGetRequest request, int userId) {
            return pictureService.GetPictureCategoryByBt(request, userId);
        }
        public PictureGetResponse GetPicture(PictureGetRequest request, int userId) {
            return pictureService.GetPicture(request, userId);
        }
        public PictureDeleteResponse DeletePicture(PictureDeleteRequest request, int userId) {
            return pictureService.DeletePicture(request, userId);
        }		
    }
}
