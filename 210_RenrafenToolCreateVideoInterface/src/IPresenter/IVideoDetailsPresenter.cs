/*
 * Presenter contract for the video details step: it starts from a CreateVideoEndViewEntity, moves
 * backward or forward, restarts, deletes items and searches by name.
 */
using System.Collections.Generic;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IPresenter
{
    /// <summary>
    /// 视频明细表现层接口
    /// </summary>
    public interface IVideoDetailsPresenter : IPresenterBase, ICommonPresenterBase
    {
        void Start(CreateVideoEndViewEntity viewEntiy);

        void LastStep();

        void NextStep();

        void OnRestart();

        void OnDeleteItem(int itemId);

        /// <summary>
        /// Deletes several items in one call; it takes List rather than IList, so an array must be
        /// converted first.
        /// </summary>
        void OnDeleteItem(List<int> itemIdList);

        void OnQueryVideoDetails(string searchName);
    }
}
