/*
 * Contract that uploads a picture from a local path, given a storeSort value, and returns the
 * photo client's AddPictureResponse.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ApiClient.Photo;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface IUploadPictureDao : IDaoBase
    {
        AddPictureResponse UploadLocalPicture(int storeSort, string picturePath);
    }
}
