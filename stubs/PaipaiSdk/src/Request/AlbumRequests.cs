// Stand-in for the Paipai open-platform SDK (Open.Paipai.Request): the album calls' requests.
namespace Open.Paipai.Request
{
    /// <summary>
    /// The folders inside the folder at Path ("/" for the root, "/3/7/" below it).
    /// </summary>
    public class GetPaiPaiAlbumListRequest
    {
        public int ContentType { get; set; }

        public string Path { get; set; }
    }

    /// <summary>
    /// Creates the folder NewDirName inside the folder at Path.
    /// </summary>
    public class CreatePaiPaiAlbumDirRequest
    {
        public string Path { get; set; }

        public string NewDirName { get; set; }
    }

    /// <summary>
    /// How many pictures the folder at Path holds.
    /// </summary>
    public class GetAlbumNumByPathRequest
    {
        public string Path { get; set; }
    }

    /// <summary>
    /// The pictures in the folder at Path.
    /// </summary>
    public class GetPaiPaiALbumInfoRequest
    {
        public string Path { get; set; }
    }

    /// <summary>
    /// Puts a picture into the folder at Path.
    /// </summary>
    public class UploadPaiPaiAlbumImageRequest
    {
        public UploadPaiPaiAlbumImageRequest(string path, string picName, byte[] pic)
        {
            this.Path = path;
            this.PicName = picName;
            this.Pic = pic;
        }

        public string Path { get; set; }

        public string PicName { get; set; }

        public byte[] Pic { get; set; }
    }
}
