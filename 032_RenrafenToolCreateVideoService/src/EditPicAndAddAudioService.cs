/*
 * Service layer over ICreateVideoDao for the item editing and audio pages: it lists, searches and
 * deletes Sp_item rows, resets their sync flags, stores a chosen audio path on an item, and
 * collects the picture URLs found in each item's content. Every method hands persistence to the
 * DAO given to the constructor and keeps no other state.
 */
using System;
using System.Collections.Generic;
using Open.Paipai.Util;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.Tool.CreateVideo.IDao;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.Service
{
    /// <summary>
    /// 编辑页面和添加音频页面的服务类
    /// </summary>
    public class EditPicAndAddAudioService : IEditPicAndAddAudioService
    {
        private ICreateVideoDao _createVideoDao;

        /// <summary>
        /// The DAO comes from the caller and is kept for the service's lifetime, while the two
        /// other services here resolve theirs lazily.
        /// </summary>
        public EditPicAndAddAudioService(ICreateVideoDao createVideoDao)
        {
            _createVideoDao = createVideoDao;
        }

        /// <summary>
        /// 获取宝贝
        /// </summary>
        public IList<Sp_item> GetSpItemList()
        {
            return _createVideoDao.GetSp_ItemList();
        }
        
        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="id">商品ID</param>
        public void DeleteSp_itemById(int id)
        {
            _createVideoDao.DeleteSpitemById(id);
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="searchName">商品ID或者简短标题</param>
        public IList<Sp_item> GetSerachLikeNameSpitem(string searchName)
        {
            return _createVideoDao.GetSerachLikeNameSpitem(searchName);
        }

        /// <summary>
        /// 根据替换后的图片Url批量把本来的图片信息替换成替换后的图片信息
        /// </summary>
        public IDictionary<int, ItemPicViewEntity> ReplacePic()
        {
            IDictionary<int, ItemPicViewEntity> ItemPicDic = new Dictionary<int, ItemPicViewEntity>();
            IList<Sp_item> sp_ItemList = _createVideoDao.GetSp_ItemList();
            // A null or empty item list gives an empty dictionary, never null.
            if (sp_ItemList == null || sp_ItemList.Count <= 0)
            {
                return ItemPicDic;
            }
            ItemPicViewEntity itemPicViewEntity;
            foreach (Sp_item sp_Item in sp_ItemList)
            {
                itemPicViewEntity = null;
                // Content is fetched per item, so n items cost one list call plus n content calls.
                itemPicViewEntity = _createVideoDao.GetItemContentWithPicsByIds(sp_Item.Id);
                // Items with no content entity or with empty content get no dictionary entry.
                if ((itemPicViewEntity != null) && (!string.IsNullOrEmpty(itemPicViewEntity.ItemContent)))
                {
                    try
                    {
                        itemPicViewEntity.spContentPicList = DownloadContentPic.GetAllPicUrlByItemContent(itemPicViewEntity.ItemContent);
                        // Keyed by item Id, and the indexer overwrites, so a repeated Id keeps the
                        // last entity.
                        ItemPicDic[sp_Item.Id] = itemPicViewEntity;
                    }
                    catch (Exception exc)
                    {
                        // If URL extraction throws, the error is logged, that item is left out and
                        // the loop goes on with the rest.
                        Log.WriteLog(exc);
                    }
                }
            }
            return ItemPicDic;
        }

        /// <summary>
        /// 更新宝贝信息
        /// </summary>
        public void UpdateSpItem()
        {
            var list = _createVideoDao.GetSp_ItemList();
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    // Both sync flags go back to 0, and each item is written back with its own
                    // update call.
                    item.Synchdetail = 0;
                    item.Synchstate = 0;
                    _createVideoDao.UpdateSp_itemById(item);
                }
            }
        }

        /// <summary>
        /// 更新宝贝的声音
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <param name="audioPath">选择的音频路径</param>
        public void BatchUpdateAudio(int itemId, string audioPath)
        {
            Sp_item sp_item = _createVideoDao.GetBySp_item(itemId);
            if (sp_item != null)
            {
                // The selected audio path is stored in the Shopsortnames column. An itemId with no
                // matching row makes the method do nothing.
                sp_item.Shopsortnames = audioPath;
                _createVideoDao.UpdateSp_itemById(sp_item);
            }
        }
    }
}
