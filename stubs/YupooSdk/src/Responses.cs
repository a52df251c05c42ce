// Stand-in for the Yupoo open-platform SDK (Open.Yp.Response): the answers, filled from the local store.
using System.Collections.Generic;

namespace Open.Yp.Response
{
    /// <summary>
    /// An error: its code and message.
    /// </summary>
    public class YpError
    {
        public string Code { get; set; }

        public string Msg { get; set; }
    }

    /// <summary>
    /// The base of every answer: the error (null on success) and the answer's JSON text.
    /// </summary>
    public abstract class YpResponse
    {
        public YpError Err { get; set; }

        public string Body { get; set; }

        public bool IsError
        {
            get { return this.Err != null; }
        }
    }

    public class Album
    {
        public string Id { get; set; }

        public string Title { get; set; }
    }

    /// <summary>
    /// A stored photo: its address is made of bucket, key and secret.
    /// </summary>
    public class Photo
    {
        public string Bucket { get; set; }

        public string Key { get; set; }

        public string Secret { get; set; }
    }

    public class YpAlbumsResult
    {
        public List<Album> AlbumList { get; set; }
    }

    public class YpAlbumsGetListResponse : YpResponse
    {
        public YpAlbumsResult Result { get; set; }
    }

    public class YpAlbumsCreateResponse : YpResponse
    {
    }

    public class YpAlbumsDeleteResponse : YpResponse
    {
    }

    public class YpUploadResponse : YpResponse
    {
        public List<Photo> PhotoList { get; set; }
    }

    public class YpPhotosDeleteResponse : YpResponse
    {
    }

    /// <summary>
    /// The photos found; they come in the Body.
    /// </summary>
    public class YpPhotosSearchResponse : YpResponse
    {
    }

    public class YpPeopleGetUploadStatusResponse : YpResponse
    {
    }

    public class YpAuthGetFrobResponse : YpResponse
    {
        public string Frob { get; set; }
    }

    public class YpUser
    {
        public string Id { get; set; }

        public string UserName { get; set; }
    }

    public class YpAuthInfo
    {
        public string Token { get; set; }

        public YpUser User { get; set; }
    }

    public class YpAuthGetTokenResponse : YpResponse
    {
        public YpAuthInfo Auth { get; set; }
    }
}
