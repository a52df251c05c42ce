/*
 * Forwards picture upload, category lookup, picture lookup and delete requests for an account to a
 * newly created shop client and returns the typed response as is. The first four methods get their
 * client from CreateClient(account_id, false). The two ByBt methods send the same request types
 * through a client from CreateShopClient(account_id). Nothing is kept between calls.
 */
using ShopApi;
using ShopClients;
using App.PictureServices;
using Renrafen.ToolBox.Common;
using Top.Api.Request;
using Top.Api.Response;

namespace PictureServices
{
    internal class PictureService : IPictureService, IServiceBase
    {
        /// <summary>
        /// Uploads using the client from CreateClient(account_id, false), with no retry on
        /// connection errors, unlike TopItemService.Get.
        /// </summary>
        public PictureUploadResponse UploadPicture(PictureUploadRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateClient(account_id, false);

            return service.Execute<PictureUploadResponse>(request);
        }

        public PictureCategoryGetResponse GetPictureCategory(PictureCategoryGetRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateClient(account_id, false);

            return service.Execute<PictureCategoryGetResponse>(request);
        }

        public PictureGetResponse GetPicture(PictureGetRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateClient(account_id, false);

            return service.Execute<PictureGetResponse>(request);
        }

        /// <summary>
        /// The response is returned without its error fields being read, so the caller must check
        /// whether the delete succeeded.
        /// </summary>
        public PictureDeleteResponse DeletePicture(PictureDeleteRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateClient(account_id, false);

            return service.Execute<PictureDeleteResponse>(request);
        }

        /// <summary>
        /// Differs from GetPictureCategory only in the factory call that builds the client.
        /// </summary>
        public PictureCategoryGetResponse GetPictureCategoryByBt(PictureCategoryGetRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateShopClient(account_id);

            return service.Execute<PictureCategoryGetResponse>(request);
        }

        public PictureUploadResponse UploadPictureByBt(PictureUploadRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateShopClient(account_id);

            return service.Execute<PictureUploadResponse>(request);
        }
    }
}
