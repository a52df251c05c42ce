/*
 * Presenter contract for editing pictures and audio: it lists, searches and deletes Sp_item rows,
 * moves between steps, and batch-sets audio.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IPresenter
{
    /// <summary>
    /// 编辑图片和添加音频表现层接口
    /// </summary>
    public interface IEditPicAndAddAudioPresenter : IPresenterBase, ICommonPresenterBase
    {
        void Start();

        void NextStep();

        void LastStep();

        void OnRestart();

        void DeleteSpitemById(int id);

        IList<Sp_item> SearchSpitemLikeName(string name);

        /// <summary>
        /// Returns a dictionary keyed by int, the same type OnShowReplacePicView accepts with an
        /// item id, so the result can be passed straight in.
        /// </summary>
        IDictionary<int, ItemPicViewEntity> OnReplacePic();

        void OnShowReplacePicView(IDictionary<int, ItemPicViewEntity> resultList, int itemId);

        IList<Sp_item> GetSpItemList();

        void BatchUpdateAudio(int itemId, string audioPath);
    }
}
