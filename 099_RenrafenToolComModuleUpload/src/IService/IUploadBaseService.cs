/*
 * Contract for a single upload step, in which Upload handles one task detail and returns an
 * UploadMessage.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IService
{
    interface IUploadBaseService:ICommonServiceBase
    {  
        UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail);
        bool IfNeedAlertMovePhoto();
    }
}
