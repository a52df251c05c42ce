// Stand-in for the Yupoo open-platform SDK (Open.Yp.Business): the calls, answered from the local store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Open.Yp.Request;
using Open.Yp.Response;
using StandIn;

namespace Open.Yp.Business
{
    /// <summary>
    /// Sign-in: a frob, then the token of the user the frob was signed in as.
    /// </summary>
    public class YpAuth
    {
        public YpAuthGetFrobResponse YpAuthGetFrob(YpAuthGetFrobRequest request, YpToken token)
        {
            lock (StoreFiles.SyncRoot)
            {
                string frob = Guid.NewGuid().ToString("N");
                StoreFiles.Write(YupooStore.PathOf("frobs", frob + ".json"), new YupooStore.FrobRecord { Frob = frob, Created = DateTime.Now });
                return YupooStore.Done(new YpAuthGetFrobResponse { Frob = frob });
            }
        }

        /// <summary>
        /// The frob counts as signed in as the user named in auth.json (the account the browser
        /// sign-in would use); it can be used once.
        /// </summary>
        public YpAuthGetTokenResponse YpAuthGetToken(YpAuthGetTokenRequest request, YpToken token)
        {
            YpAuthGetTokenResponse response = new YpAuthGetTokenResponse();
            lock (StoreFiles.SyncRoot)
            {
                string frob = request == null ? null : request.Frob;
                string frobPath = StoreFiles.IsSafeName(frob) ? YupooStore.PathOf("frobs", frob + ".json") : null;
                if (frobPath == null || !File.Exists(frobPath))
                {
                    return YupooStore.Fail(response, "108", "Invalid frob");
                }
                YupooStore.AuthRecord auth = StoreFiles.Read<YupooStore.AuthRecord>(YupooStore.PathOf("auth.json"));
                YupooStore.UserRecord user = auth == null || !StoreFiles.IsSafeName(auth.UserId) ? null : StoreFiles.Read<YupooStore.UserRecord>(YupooStore.PathOf("users", auth.UserId + ".json"));
                if (user == null)
                {
                    return YupooStore.Fail(response, "108", "frob 未授权");
                }
                File.Delete(frobPath);
                response.Auth = new YpAuthInfo { Token = user.Token, User = new YpUser { Id = user.UserId, UserName = user.UserName } };
                return YupooStore.Done(response);
            }
        }
    }

    /// <summary>
    /// The signed-in user.
    /// </summary>
    public class YpPeople
    {
        public YpPeopleGetUploadStatusResponse YpPeopleGetUploadStatus(YpPeopleGetUploadStatusRequest request, YpToken token)
        {
            YpPeopleGetUploadStatusResponse response = new YpPeopleGetUploadStatusResponse();
            lock (StoreFiles.SyncRoot)
            {
                YupooStore.UserRecord user = YupooStore.FindUser(token);
                if (user == null)
                {
                    return YupooStore.Fail(response, YupooStore.InvalidToken, "Invalid auth token");
                }
                return YupooStore.Done(response, new { user_id = user.UserId, photos = StoreFiles.ReadAll<YupooStore.PhotoRecord>(YupooStore.PathOf("photos", user.UserId)).Count });
            }
        }
    }

    /// <summary>
    /// The user's albums: albums/&lt;userId&gt;/&lt;albumId&gt;.json.
    /// </summary>
    public class YpAlbums
    {
        public YpAlbumsGetListResponse YpAlbumsGetList(YpAlbumsGetListRequest request, YpToken token)
        {
            YpAlbumsGetListResponse response = new YpAlbumsGetListResponse();
            lock (StoreFiles.SyncRoot)
            {
                YupooStore.UserRecord user = YupooStore.FindUser(token);
                if (user == null)
                {
                    return YupooStore.Fail(response, YupooStore.InvalidToken, "Invalid auth token");
                }
                int perPage;
                if (request == null || !int.TryParse(request.Per_Page, out perPage) || perPage <= 0)
                {
                    perPage = 100;
                }
                List<Album> albums = StoreFiles.ReadAll<Album>(YupooStore.PathOf("albums", user.UserId)).OrderBy(a => long.Parse(a.Id)).Take(perPage).ToList();
                response.Result = new YpAlbumsResult { AlbumList = albums };
                return YupooStore.Done(response, albums);
            }
        }

        public YpAlbumsCreateResponse YpAlbumsCreate(YpAlbumsCreateRequest request, YpToken token)
        {
            YpAlbumsCreateResponse response = new YpAlbumsCreateResponse();
            lock (StoreFiles.SyncRoot)
            {
                YupooStore.UserRecord user = YupooStore.FindUser(token);
                if (user == null)
                {
                    return YupooStore.Fail(response, YupooStore.InvalidToken, "Invalid auth token");
                }
                if (request == null || string.IsNullOrEmpty(request.Title))
                {
                    return YupooStore.Fail(response, YupooStore.ParamError, "Album title is required");
                }
                string folder = YupooStore.PathOf("albums", user.UserId);
                Album album = new Album { Id = StoreFiles.NextId(folder).ToString(), Title = request.Title };
                StoreFiles.Write(Path.Combine(folder, album.Id + ".json"), album);
                return YupooStore.Done(response, album);
            }
        }

        /// <summary>
        /// The request names no album, so there is nothing to delete.
        /// </summary>
        public YpAlbumsDeleteResponse YpAlbumsDelete(YpAlbumsDeleteRequest request, YpToken token)
        {
            return YupooStore.Fail(new YpAlbumsDeleteResponse(), YupooStore.ParamError, "Album id is required");
        }
    }

    /// <summary>
    /// The user's photos: photos/&lt;userId&gt;/&lt;photoId&gt;.json beside the picture file.
    /// </summary>
    public class YpPhoto
    {
        public YpPhotosSearchResponse YpPhotosSearch(YpPhotosSearchRequest request, YpToken token)
        {
            YpPhotosSearchResponse response = new YpPhotosSearchResponse();
            lock (StoreFiles.SyncRoot)
            {
                YupooStore.UserRecord user = YupooStore.FindUser(token);
                if (user == null)
                {
                    return YupooStore.Fail(response, YupooStore.InvalidToken, "Invalid auth token");
                }
                return YupooStore.Done(response, StoreFiles.ReadAll<YupooStore.PhotoRecord>(YupooStore.PathOf("photos", user.UserId)));
            }
        }

        /// <summary>
        /// The request names no photo, so there is nothing to delete.
        /// </summary>
        public YpPhotosDeleteResponse YpPhotosDelete(YpPhotosDeleteRequest request, YpToken token)
        {
            return YupooStore.Fail(new YpPhotosDeleteResponse(), YupooStore.ParamError, "Photo id is required");
        }
    }

    /// <summary>
    /// Uploads into an album of the user.
    /// </summary>
    public class YpUpload
    {
        public YpUploadResponse YpUploadPhoto(YpUploadRequest request, YpToken token)
        {
            YpUploadResponse response = new YpUploadResponse();
            lock (StoreFiles.SyncRoot)
            {
                YupooStore.UserRecord user = YupooStore.FindUser(token);
                if (user == null)
                {
                    return YupooStore.Fail(response, YupooStore.InvalidToken, "Invalid auth token");
                }
                if (request == null || request.Photo == null || request.Photo.Length == 0)
                {
                    return YupooStore.Fail(response, YupooStore.ParamError, "Photo is required");
                }
                if (!StoreFiles.IsSafeName(request.Album_id) || !File.Exists(YupooStore.PathOf("albums", user.UserId, request.Album_id + ".json")))
                {
                    return YupooStore.Fail(response, "2", "Album not found");
                }
                string folder = YupooStore.PathOf("photos", user.UserId);
                YupooStore.PhotoRecord photo = new YupooStore.PhotoRecord();
                photo.Id = StoreFiles.NextId(folder).ToString();
                photo.AlbumId = request.Album_id;
                photo.FileName = request.FileName;
                photo.Bucket = user.UserName;
                photo.Key = photo.Id;
                photo.Secret = Guid.NewGuid().ToString("N").Substring(0, 8);
                photo.Url = StoreFiles.SavePicture(Path.Combine(folder, "files"), request.FileName, request.Photo);
                StoreFiles.Write(Path.Combine(folder, photo.Id + ".json"), photo);
                response.PhotoList = new List<Photo> { new Photo { Bucket = photo.Bucket, Key = photo.Key, Secret = photo.Secret } };
                return YupooStore.Done(response, photo);
            }
        }
    }
}
