/*
 * Service contract for video export: it reads every VideoDetails record and stores a list of them
 * as history, on top of ICommonServiceBase.
 */
using System.Collections.Generic;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IService
{
    /// <summary>
    /// 导出视频业务接口
    /// </summary>
    public interface IExprotVideoService : ICommonServiceBase
    {
        IList<VideoDetails> GetAllVideoDetails();

        void InsertHistoryDataByTransferList(IList<VideoDetails> list);
    }
}
