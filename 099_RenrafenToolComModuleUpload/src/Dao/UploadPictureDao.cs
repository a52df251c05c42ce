/*
 * Uploads a local picture file through the photo API client. The file's bytes, name and extension
 * are read first, and the upload runs only if the bytes were read.
 */
using System;
using System.IO;
using Renrafen.ApiClient.Photo;

using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.Tool.ComModule.Upload.IDao;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class UploadPictureDao : IUploadPictureDao
    {
        /// <summary>
        /// 上传图精灵图片
        /// </summary>
        /// <param name="picturePath"></param>
        /// <returns></returns>
        public AddPictureResponse UploadLocalPicture(int storeSort, string picturePath)
        {
            var result = new AddPictureResponse();
            byte[] buffers = null;
            var picture_suffix = string.Empty;
            var picture_name = string.Empty;
            // Any exception while reading is swallowed. In that case buffers stays null, no upload
            // happens, and the caller gets an empty AddPictureResponse instead of an error.
            try
            {
                buffers = System.IO.File.ReadAllBytes(picturePath);
                picture_name = Path.GetFileName(picturePath);
                // For photo.jpg this gives the name photo.jpg and the suffix .jpg, with the dot
                // kept.
                picture_suffix = Path.GetExtension(picturePath);
            }
            catch (Exception)
            {
            }
            if (buffers != null)
            {
                result = RenrafenData.AddUserLocalPicture(storeSort, buffers, picture_name, picture_suffix);
            }
            return result;
        }
    }
}
