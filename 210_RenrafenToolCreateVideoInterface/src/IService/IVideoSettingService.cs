/*
 * Declares the video setting service on top of ICommonServiceBase: read one Sp_item by id, read
 * the whole Sp_item list, and delete all video detail records.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IService
{
    /// <summary>
    /// 视频设置业务接口
    /// </summary>
    public interface IVideoSettingService : ICommonServiceBase
    {
        Sp_item GetBySp_item(int itemId);

        IList<Sp_item> GetSp_ItemList();

        void DeleteAllVideoDetails();
    }
}
