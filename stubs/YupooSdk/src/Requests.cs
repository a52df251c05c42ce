// Stand-in for the Yupoo open-platform SDK (Open.Yp.Request): the token and the requests the code sends.
namespace Open.Yp.Request
{
    /// <summary>
    /// The app's key and secret and the user's token (empty before sign-in).
    /// </summary>
    public class YpToken
    {
        public string AppKey { get; set; }

        public string AppSecret { get; set; }

        public string Token { get; set; }

        public string UserId { get; set; }
    }

    /// <summary>
    /// yupoo.auth.getFrob: a one-time code to sign in with.
    /// </summary>
    public class YpAuthGetFrobRequest
    {
    }

    /// <summary>
    /// yupoo.auth.getToken: exchanges a signed-in frob for the user's token.
    /// </summary>
    public class YpAuthGetTokenRequest
    {
        public string Frob { get; set; }
    }

    /// <summary>
    /// yupoo.people.getUploadStatus: answers without error while the token is valid.
    /// </summary>
    public class YpPeopleGetUploadStatusRequest
    {
    }

    /// <summary>
    /// yupoo.albums.getList: the user's albums.
    /// </summary>
    public class YpAlbumsGetListRequest
    {
        public string User_Id { get; set; }

        public string Per_Page { get; set; }
    }

    /// <summary>
    /// yupoo.albums.create.
    /// </summary>
    public class YpAlbumsCreateRequest
    {
        public string Title { get; set; }
    }

    /// <summary>
    /// yupoo.albums.delete (the code sets no album on it).
    /// </summary>
    public class YpAlbumsDeleteRequest
    {
    }

    /// <summary>
    /// yupoo.upload: a picture into an album.
    /// </summary>
    public class YpUploadRequest
    {
        public string FileName { get; set; }

        public byte[] Photo { get; set; }

        public string Album_id { get; set; }
    }

    /// <summary>
    /// yupoo.photos.delete (the code sets no photo on it).
    /// </summary>
    public class YpPhotosDeleteRequest
    {
    }

    /// <summary>
    /// yupoo.photos.search: without criteria, all the user's photos.
    /// </summary>
    public class YpPhotosSearchRequest
    {
    }
}
