/*
 * Service contract behind the picture and audio editing presenter: it lists, searches and deletes
 * Sp_item rows, builds the replace-picture dictionary, and sets audio for items.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IService
{
    /// <summary>
    /// 编辑图片和添加音频业务接口
    /// </summary>
    public interface IEditPicAndAddAudioService : IServiceBase
    {
        IList<Sp_item> GetSpItemList();

        void DeleteSp_itemById(int id);

        IList<Sp_item> GetSerachLikeNameSpitem(string searchName);

        /// <summary>
        /// Takes no arguments, so it returns data for whatever items the implementation holds.
        /// </summary>
        IDictionary<int, ItemPicViewEntity> ReplacePic();

        void UpdateSpItem();

        void BatchUpdateAudio(int itemId, string audioPath);
    }
}
