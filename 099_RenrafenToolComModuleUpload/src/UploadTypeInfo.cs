/*
 * Maps a stored upload type number to an UploadTypeEnum member, whose name UploadService then uses
 * as the name of the service that runs the task.
 */
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload
{
    public class UploadTypeInfo
    {
        /// <summary>
        /// 根据当前数据的类型获取相应的上传任务处理类
        /// </summary>
        /// <param name="uploadType"></param>
        /// <returns></returns>
        public UploadTypeEnum GetUploadTypeEnumByType(int uploadType)
        {
            // A number not listed below is its own member (the tasks of 091 SpUploadService: 1
            // NewItem_Taobao, 6 NewItem_Paipai).
            UploadTypeEnum executeServiceType = (UploadTypeEnum)uploadType;
            switch (uploadType)
            {
                case (int)UploadTypeEnum.AddItem:
                    executeServiceType = UploadTypeEnum.AddItem;
                    break;
                case (int)UploadTypeEnum.EditItem:
                    executeServiceType = UploadTypeEnum.EditItem;
                    break;
                case (int)UploadTypeEnum.UpdateZhaoPai:
                    executeServiceType = UploadTypeEnum.UpdateZhaoPai;
                    break;
                case (int)UploadTypeEnum.DeleteZhaoPai:
                    executeServiceType = UploadTypeEnum.DeleteZhaoPai;
                    break;
                case (int)UploadTypeEnum.UpdatePrice:
                    executeServiceType = UploadTypeEnum.UpdatePrice;
                    break;
                case (int)UploadTypeEnum.UpdateStock:
                    executeServiceType = UploadTypeEnum.UpdateStock;
                    break;
                case (int)UploadTypeEnum.Delist:
                    executeServiceType = UploadTypeEnum.Delist;
                    break;
                case (int)UploadTypeEnum.SetGeneralizeTags:
                    executeServiceType = UploadTypeEnum.SetGeneralizeTags;
                    break;
                case (int)UploadTypeEnum.SetDelistTime:
                    executeServiceType = UploadTypeEnum.SetDelistTime;
                    break;
                case (int)UploadTypeEnum.DelistSelf:
                    executeServiceType = UploadTypeEnum.DelistSelf;
                    break;
                case (int)UploadTypeEnum.DeletedItem:
                    executeServiceType = UploadTypeEnum.DeletedItem;
                    break;
                default:
                    break;
            }

            return executeServiceType;
        }
    }
}
