/*
 * Implements IAPIYupoo without an injected dependency. Each call fetches a YpToken from the static
 * YpSession.YpTokenCache, creates a new YpUpload, YpPhoto or YpAlbums object, and passes it the
 * request together with that token. Nothing is kept between calls, so every operation uses
 * whatever token the cache returns at that moment.
 */
using System.Collections.Generic;
using Open.Yp;
using Open.Yp.Business;
using Open.Yp.Request;
using Open.Yp.Response;
using Renrafen.ToolBox.Common.Data;
using Renrafen.ToolBox.Common.Factory;
using Renrafen.ToolBox.Engine.Entity;
using Renrafen.ToolBox.Engine.Factory;
using Renrafen.ToolBox.Engine.ServiceImpl;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.Api;

namespace YupooApi
{
    class YupooApiClient : IAPIYupoo
    {
        public YpUploadResponse YpUploadPhoto(YpUploadRequest o)
        {
            // The token is fetched before the API object is built, so an exception from GetToken
            // ends the call before any upload starts.
            YpToken token = YpSession.YpTokenCache.GetToken();

            YpUpload api = new YpUpload();
            return api.YpUploadPhoto(o, token);
        }

        public YpPhotosDeleteResponse YpPhotosDelete(YpPhotosDeleteRequest o)
        {
            YpToken token = YpSession.YpTokenCache.GetToken();

            YpPhoto api = new YpPhoto();
            return api.YpPhotosDelete(o, token);
        }

        public YpPhotosSearchResponse YpPhotosSearch(YpPhotosSearchRequest o)
        {
            YpToken token = YpSession.YpTokenCache.GetToken();

            YpPhoto api = new YpPhoto();
            return api.YpPhotosSearch(o, token);
        }

        public YpAlbumsCreateResponse YpAlbumsCreate(YpAlbumsCreateRequest o)
        {
            YpToken token = YpSession.YpTokenCache.GetToken();

            YpAlbums api = new YpAlbums();
            return api.YpAlbumsCreate(o, token);
        }

        public YpAlbumsDeleteResponse YpAlbumsDelete(YpAlbumsDeleteRequest o)
        {
            YpToken token = YpSession.YpTokenCache.GetToken();

            YpAlbums api = new YpAlbums();
            return api.YpAlbumsDelete(o, token);
        }

        public List<Album> YpAlbumsGetList()
        {
            YpToken token = YpSession.YpTokenCache.GetToken();

            // The album list comes from YpSession.YpTokenCache.AlbumList() rather than from a
            // YpAlbums object.
            return YpSession.YpTokenCache.AlbumList();
        }
    }
}
