/*
 * Data-access contract for the video tool: it reads, updates, searches and deletes Sp_item rows
 * with their content, pictures and properties. It also keeps VideoDetails records, reached by
 * online key, item id, name search or as a whole.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IDao
{
    /// <summary>
    /// 创建视频商品、图片和视频记录的数据访问接口
    /// </summary>
    public interface ICreateVideoDao : IDaoBase
    {
        Sp_itemContent GetItemContent(int itemid);

        Sp_item GetBySp_item(int itemId);

        void UpdateSp_itemById(Sp_item spitem);

        IList<Sp_item> GetSp_ItemList();

        void DeleteSpitemById(int id);

        /// <summary>
        /// Takes the item and its picture list together in one call.
        /// </summary>
        void UpdateSpItemAndSpPictures(Sp_item item, IList<Sp_pictures> listpic);

        IList<Sp_item> GetSerachLikeNameSpitem(string searchName);

        VideoDetails GetVideoDetailsByOnlinkey(string onlinekey);

        IList<VideoDetails> GetVideoDetailsList();

        void InserVideoDetails(VideoDetails videoDetails);

        /// <summary>
        /// DeleteVideoDetails is overloaded: a string argument deletes by online key and an int by
        /// item id, and the compiler picks the overload from the argument type.
        /// </summary>
        void DeleteVideoDetails(string onlinekey);

        void DeleteVideoDetails(int itemId);

        void DeleteAllVideoDetails();

        IList<VideoDetails> GetVideoDetails(string searchName);

        IList<Sp_pictures> GetSpPictrues(int itemId);

        IList<Sp_property> GetSpPropertyPic(int itemId);

        void InsertHistoryDataByTransferList(IList<VideoDetails> list);

        IList<Sp_pictures> GetMainPicList(int itemId);

        IList<Sp_pictures> GetSpPicturesByPicIndexList(int itemId);

        ItemPicViewEntity GetItemContentWithPicsByIds(int itemId);

        void UpdateSppictures(Sp_pictures spPic);

        /// <summary>
        /// This overload takes List rather than IList, so a caller holding another IList type must
        /// convert it first.
        /// </summary>
        void UpdateSppictures(List<Sp_pictures> spPicList);
    }
}
