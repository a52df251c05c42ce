/*
 * Declares photo and album operations using the Open.Yp request and response types, with no shopId
 * on any call.
 */
using System.Collections.Generic;
using Open.Yp.Request;
using Open.Yp.Response;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPIYupoo
    {
        YpUploadResponse YpUploadPhoto(YpUploadRequest request);

        YpPhotosDeleteResponse YpPhotosDelete(YpPhotosDeleteRequest request);

        YpPhotosSearchResponse YpPhotosSearch(YpPhotosSearchRequest request);

        YpAlbumsCreateResponse YpAlbumsCreate(YpAlbumsCreateRequest request);

        YpAlbumsDeleteResponse YpAlbumsDelete(YpAlbumsDeleteRequest request);

        /// <summary>
        /// Unlike the other members, this takes no request and returns the album list directly
        /// rather than a response object.
        /// </summary>
        List<Album> YpAlbumsGetList();
    }
}
