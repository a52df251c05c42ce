// Stand-in for the Paipai open-platform SDK (Open.Paipai.Response): the album calls' replies.
using System.Collections.Generic;

namespace Open.Paipai.Response
{
    /// <summary>
    /// An album folder; its path is the parent's path plus ID and "/".
    /// </summary>
    public class Directory
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public int SubDirNum { get; set; }
    }

    /// <summary>
    /// A picture in the album (URL is the file:// address of the stored file).
    /// </summary>
    public class Picture
    {
        public string URL { get; set; }
    }

    public class GetPaiPaiAlbumListResponse : PaiPaiResponse
    {
        public List<Directory> Directorys { get; set; }
    }

    public class CreatePaiPaiAlbumDirResponse : PaiPaiResponse
    {
        /// <summary>
        /// The new folder's id.
        /// </summary>
        public string PathId { get; set; }
    }

    public class GetAlbumNumByPathResponse : PaiPaiResponse
    {
        public int TotalNum { get; set; }
    }

    public class GetPaiPaiALbumInfoResponse : PaiPaiResponse
    {
        public List<Picture> Pictures { get; set; }
    }

    public class UploadPaiPaiAlbumImageResponse : PaiPaiResponse
    {
        public List<Picture> Pictures { get; set; }
    }
}
