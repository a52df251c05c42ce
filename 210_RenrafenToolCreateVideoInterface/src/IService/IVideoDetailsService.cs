/*
 * Service contract for video details: list all records or search by name, delete by item id
 * through DeleteVideoDetails or OnDeleteItem, and run a parameterless UpdateSpitem.
 */
using System.Collections.Generic;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IService
{
    /// <summary>
    /// 视频明细业务接口
    /// </summary>
    public interface IVideoDetailsService : IServiceBase
    {
        IList<VideoDetails> GetVideoDetailsList();

        void DeleteVideoDetails(int itemId);

        void OnDeleteItem(int itemId);

        IList<VideoDetails> GetVideoDetails(string searchName);

        void UpdateSpitem();
    }
}
