/*
 * Service for the video detail page: it lists, searches and deletes detail records, and clears the
 * sync state of every item. Like the export service, it gets its DAO lazily through the
 * CreateVideoDao property rather than from a constructor.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.Tool.CreateVideo.IDao;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.Service
{
    /// <summary>
    /// 视频明细页面的服务类
    /// </summary>
    public class VideoDetailsService : IVideoDetailsService
    {
        private ICreateVideoDao _createVideoDao;

        /// <summary>
        /// 创建视频模块Dao引用
        /// </summary>
        public ICreateVideoDao CreateVideoDao
        {
            get
            {
                if (_createVideoDao == null)
                {
                    _createVideoDao = ObjectGetter.GetDao<ICreateVideoDao>();
                }
                return _createVideoDao;
            }
        }

        /// <summary>
        /// 获取视频详细信息
        /// </summary>
        /// <returns>视频详细集合</returns>
        public IList<VideoDetails> GetVideoDetailsList()
        {
            return CreateVideoDao.GetVideoDetailsList();
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="itemId">商品ID</param>
        public void DeleteVideoDetails(int itemId)
        {
            CreateVideoDao.DeleteVideoDetails(itemId);
        }

        /// <summary>
        /// Makes the same DAO delete call as DeleteVideoDetails, so either entry point removes the
        /// details for the given item Id.
        /// </summary>
        public void OnDeleteItem(int itemId)
        {
            CreateVideoDao.DeleteVideoDetails(itemId);
        }

        /// <summary>
        /// 搜索明细
        /// </summary>
        /// <param name="searchName">商品ID或简短标题</param>
        public IList<VideoDetails> GetVideoDetails(string searchName)
        {
            // The search text is passed on unchanged. Per the parameter doc it may be an item Id
            // or a short title.
            return CreateVideoDao.GetVideoDetails(searchName);
        }

        /// <summary>
        /// 重置商品同步状态
        /// </summary>
        public void UpdateSpitem()
        {
            var list = CreateVideoDao.GetSp_ItemList();
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    // Only Synchstate is reset here and Synchdetail is left as it is, unlike the
                    // reset in EditPicAndAddAudioService. Each item is saved with its own update
                    // call.
                    item.Synchstate = 0;
                    CreateVideoDao.UpdateSp_itemById(item);
                }
            }
        }
    }
}
