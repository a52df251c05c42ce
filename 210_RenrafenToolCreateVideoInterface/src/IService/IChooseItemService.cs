/*
 * Service contract used while choosing items: read all VideoDetails, delete them all, and run a
 * parameterless UpdateSpItem whose inputs come from the implementation.
 */
using System.Collections.Generic;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IService
{
    /// <summary>
    /// 选择商品业务接口
    /// </summary>
    public interface IChooseItemService : IServiceBase
    {
        IList<VideoDetails> GetVideoDetails();

        void DeleteAllVideoDetails();

        void UpdateSpItem();
    }
}
