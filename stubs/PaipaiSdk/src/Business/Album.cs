// Stand-in for the Paipai open-platform SDK (Open.Paipai.Business): the album (picture space) calls, answered from the local store.
using System;
using System.Collections.Generic;
using System.Linq;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Open.Paipai.Tool;
using Open.Paipai.Util;

namespace Open.Paipai.Business
{
    /// <summary>
    /// The token's seller's album: folders addressed by paths of folder ids ("/", "/3/",
    /// "/3/7/"), and the pictures in them. Kept in album/&lt;sellerUin&gt;/.
    /// </summary>
    public class Album
    {
        /// <summary>
        /// Each call takes the store lock and loads the seller's album record, or starts an empty
        /// one when none is saved. It resolves the path folder by folder from root "0" and fails
        /// when an id is not a child of the folder before it. Changes save the record as JSON and
        /// write picture bytes under the folder's id. New folder ids come from a counter kept in
        /// the record.
        /// </summary>
        private const string RootId = "0";

        /// <summary>
        /// 相册目录列表: the folders inside the folder at Path.
        /// </summary>
        public GetPaiPaiAlbumListResponse GetPaiPaiAlbumList(GetPaiPaiAlbumListRequest request, PaiPaiToken token)
        {
            GetPaiPaiAlbumListResponse response = new GetPaiPaiAlbumListResponse();
            lock (PaipaiStore.SyncRoot)
            {
                AlbumRecord album = LoadOwn(response, token, request == null ? null : request.Path);
                if (album == null)
                {
                    return response;
                }
                string dirId = FindDir(album, request.Path);
                response.Directorys = album.Dirs.Where(d => d.ParentId == dirId).Select(d => new Open.Paipai.Response.Directory
                {
                    ID = d.ID,
                    Name = d.Name,
                    SubDirNum = album.Dirs.Count(c => c.ParentId == d.ID)
                }).ToList();
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 创建相册目录: creates a folder inside the folder at Path and answers its id.
        /// </summary>
        public CreatePaiPaiAlbumDirResponse CreatePaiPaiAlbumDir(CreatePaiPaiAlbumDirRequest request, PaiPaiToken token)
        {
            CreatePaiPaiAlbumDirResponse response = new CreatePaiPaiAlbumDirResponse();
            lock (PaipaiStore.SyncRoot)
            {
                AlbumRecord album = LoadOwn(response, token, request == null ? null : request.Path);
                if (album == null)
                {
                    return response;
                }
                if (string.IsNullOrEmpty(request.NewDirName) || request.NewDirName.Trim().Length == 0)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "NewDirName不能为空");
                }
                string parentId = FindDir(album, request.Path);
                if (album.Dirs.Any(d => d.ParentId == parentId && d.Name == request.NewDirName))
                {
                    return ResponseTool.Fail(response, ResponseTool.AlreadyExists, "目录已存在：" + request.NewDirName);
                }
                album.NextId++;
                DirRecord dir = new DirRecord();
                dir.ID = album.NextId.ToString();
                dir.Name = request.NewDirName;
                dir.ParentId = parentId;
                album.Dirs.Add(dir);
                Save(token.Uin, album);

                response.PathId = dir.ID;
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 目录图片数: how many pictures the folder at Path holds.
        /// </summary>
        public GetAlbumNumByPathResponse GetAlbumNumByPath(GetAlbumNumByPathRequest request, PaiPaiToken token)
        {
            GetAlbumNumByPathResponse response = new GetAlbumNumByPathResponse();
            lock (PaipaiStore.SyncRoot)
            {
                AlbumRecord album = LoadOwn(response, token, request == null ? null : request.Path);
                if (album == null)
                {
                    return response;
                }
                string dirId = FindDir(album, request.Path);
                response.TotalNum = album.Pictures.Count(p => p.DirId == dirId);
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 目录图片信息: the pictures in the folder at Path.
        /// </summary>
        public GetPaiPaiALbumInfoResponse GetPaiPaiALbumInfo(GetPaiPaiALbumInfoRequest request, PaiPaiToken token)
        {
            GetPaiPaiALbumInfoResponse response = new GetPaiPaiALbumInfoResponse();
            lock (PaipaiStore.SyncRoot)
            {
                AlbumRecord album = LoadOwn(response, token, request == null ? null : request.Path);
                if (album == null)
                {
                    return response;
                }
                string dirId = FindDir(album, request.Path);
                response.Pictures = album.Pictures.Where(p => p.DirId == dirId).Select(p => PictureOf(token.Uin, p)).ToList();
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 上传相册图片: puts the picture into the folder at Path (a name already there gets a
        /// number added) and answers its address.
        /// </summary>
        public UploadPaiPaiAlbumImageResponse UploadPaiPaiAlbumImage(UploadPaiPaiAlbumImageRequest request, PaiPaiToken token)
        {
            UploadPaiPaiAlbumImageResponse response = new UploadPaiPaiAlbumImageResponse();
            lock (PaipaiStore.SyncRoot)
            {
                AlbumRecord album = LoadOwn(response, token, request == null ? null : request.Path);
                if (album == null)
                {
                    return response;
                }
                if (request.Pic == null || request.Pic.Length == 0)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "Pic不能为空");
                }
                if (string.IsNullOrEmpty(request.PicName))
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "PicName不能为空");
                }
                string dirId = FindDir(album, request.Path);
                string name = JsonFile.SafeName(request.PicName);
                string baseName = System.IO.Path.GetFileNameWithoutExtension(name);
                string extension = System.IO.Path.GetExtension(name);
                for (int i = 1; album.Pictures.Any(p => p.DirId == dirId && p.Name == name); i++)
                {
                    name = baseName + "(" + i + ")" + extension;
                }
                PictureRecord picture = new PictureRecord();
                picture.DirId = dirId;
                picture.Name = name;
                picture.File = name;
                JsonFile.WriteBytes(PaipaiStore.PathOf("album", token.Uin.ToString(), dirId, picture.File), request.Pic);
                album.Pictures.Add(picture);
                Save(token.Uin, album);

                response.Pictures = new List<Picture>();
                response.Pictures.Add(PictureOf(token.Uin, picture));
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// The seller's album when the token is the seller's and the path names a folder of it;
        /// otherwise null with the reply marked failed.
        /// </summary>
        private static AlbumRecord LoadOwn(PaiPaiResponse response, PaiPaiToken token, string path)
        {
            if (!ResponseTool.CheckSeller(response, token, null))
            {
                return null;
            }
            AlbumRecord album = JsonFile.Read<AlbumRecord>(PaipaiStore.PathOf("album", token.Uin.ToString(), "album.json"));
            if (album == null)
            {
                album = new AlbumRecord();
                album.Dirs = new List<DirRecord>();
                album.Pictures = new List<PictureRecord>();
            }
            if (FindDir(album, path) == null)
            {
                ResponseTool.Fail(response, ResponseTool.DirNotFound, "目录不存在：" + path);
                return null;
            }
            return album;
        }

        /// <summary>
        /// The id of the folder at the path ("0" for "/"), or null when there is none.
        /// </summary>
        private static string FindDir(AlbumRecord album, string path)
        {
            if (string.IsNullOrEmpty(path) || !path.StartsWith("/"))
            {
                return null;
            }
            string current = RootId;
            foreach (string id in path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!album.Dirs.Any(d => d.ID == id && d.ParentId == current))
                {
                    return null;
                }
                current = id;
            }
            return current;
        }

        private static void Save(long uin, AlbumRecord album)
        {
            JsonFile.Write(PaipaiStore.PathOf("album", uin.ToString(), "album.json"), album);
        }

        private static Picture PictureOf(long uin, PictureRecord record)
        {
            Picture picture = new Picture();
            picture.URL = JsonFile.UrlOf(PaipaiStore.PathOf("album", uin.ToString(), record.DirId, record.File));
            return picture;
        }
    }
}
