/*
 * Reads and deletes all video detail rows, and resets the two sync flags on every stored item to
 * 0, all through the create-video dao. The dao is fetched through ObjectGetter the first time it
 * is used and then reused by each later call on the same instance.
 */
using System.Collections.Generic;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.Tool.CreateVideo.IDao;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.Service
{
    public class ChooseItemService : IChooseItemService
    {
        private ICreateVideoDao _createVideoDao;

        /// <summary>
        /// Resolves the dao lazily on first access and caches it in the field; there is no setter
        /// to supply a different one.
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

        public IList<VideoDetails> GetVideoDetails()
        {
            return CreateVideoDao.GetVideoDetailsList();
        }

        public void DeleteAllVideoDetails()
        {
            CreateVideoDao.DeleteAllVideoDetails();
        }

        /// <summary>
        /// 更新State状态及deteil状态，为蘑菇店下载数据初始化。
        /// </summary>
        public void UpdateSpItem()
        {
            IList<Sp_item> itemList = CreateVideoDao.GetSp_ItemList();

            // A null or empty list skips the loop. Each item is written back with its own update
            // call, so n items cost n dao calls.
            if (itemList != null && itemList.Count > 0)
            {
                foreach (Sp_item item in itemList)
                {
                    item.Synchdetail = 0;
                    item.Synchstate = 0;
                    CreateVideoDao.UpdateSp_itemById(item);
                }
            }

        }

    }

}
