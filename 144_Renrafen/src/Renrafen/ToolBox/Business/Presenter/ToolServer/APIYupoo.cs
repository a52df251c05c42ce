/*
 * Calls the Yupoo photo SDK. Every upload, delete, search and album call first obtains a YpToken
 * from YupooTokenGetter, creates a fresh SDK helper (YpUpload, YpPhoto or YpAlbums) and passes it
 * the request with that token. No helper or token is kept between calls. YpAlbumsGetList differs:
 * it takes no request and returns the AlbumList held by YupooTokenGetter.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;

using Open.Yp;
using Open.Yp.Request;
using Open.Yp.Response;
using Open.Yp.Business;
namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    class APIYupoo : IAPIYupoo
    {

        public YpUploadResponse YpUploadPhoto(YpUploadRequest request)
        {
            YpToken token = YupooTokenGetter.GetYpToken();
            YpUpload u = new YpUpload();
            return u.YpUploadPhoto(request, token);
        }

        public YpPhotosDeleteResponse YpPhotosDelete(YpPhotosDeleteRequest request)
        {
            YpToken token = YupooTokenGetter.GetYpToken();
            YpPhoto u = new YpPhoto();
            return u.YpPhotosDelete(request, token);
        }


        public YpPhotosSearchResponse YpPhotosSearch(YpPhotosSearchRequest request)
        {
            YpToken token = YupooTokenGetter.GetYpToken();
            YpPhoto u = new YpPhoto();
            return u.YpPhotosSearch(request, token);
        }


        public YpAlbumsCreateResponse YpAlbumsCreate(YpAlbumsCreateRequest request)
        {
            YpToken token = YupooTokenGetter.GetYpToken();
            YpAlbums a = new YpAlbums();
            return a.YpAlbumsCreate(request, token);
        }

        public YpAlbumsDeleteResponse YpAlbumsDelete(YpAlbumsDeleteRequest request)
        {
            YpToken token = YupooTokenGetter.GetYpToken();
            YpAlbums a = new YpAlbums();
            return a.YpAlbumsDelete(request, token);
        }

        /// <summary>
        /// Calls GetYpToken before reading YupooTokenGetter.AlbumList, keeping the same order as
        /// the other methods; no request or SDK helper is involved.
        /// </summary>
        public List<Album> YpAlbumsGetList()
        {
            YpToken token = YupooTokenGetter.GetYpToken();
            List<Album> albumList = YupooTokenGetter.AlbumList;
            return albumList;
        }

    }
}
