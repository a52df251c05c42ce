/*
 * Exposes picture and item reads and updates keyed by item id as a thin service: each method hands
 * its argument to the one injected DAO and returns that DAO's result unchanged, adding no checks
 * or logic of its own.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.IService;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    class PictureWaterMarkService : CommonBaseService, IPictureWaterMarkService
    {
        private IPictureWaterMarkDao _pictureWaterMarkDao;

        public PictureWaterMarkService(IPictureWaterMarkDao pictureWaterMarkDao)
        {
            _pictureWaterMarkDao = pictureWaterMarkDao;
            // The same DAO is also passed to the base class's RegisterDao, as well as being kept
            // in the field for the methods below.
            RegisterDao(_pictureWaterMarkDao);
        }

        /// <summary>
        /// 根据item id取得图片信息
        /// </summary>
        public IList<Sp_pictures> GetSpPictureList(int itemId)
        {
            return _pictureWaterMarkDao.GetSpPictureListByItemId(itemId);
        }

        /// <summary>
        /// 图片进行操作
        /// </summary>
        public void UpdateSpPicture(Sp_pictures ent)
        {
            // The entity goes to the DAO as given; null or unchanged values are not checked here.
            _pictureWaterMarkDao.UpdateSpPicture(ent);
        }

        /// <summary>
        /// 根据item id取得sp_item的信息
        /// </summary>
        public Sp_item GetSpItemById(int itemId)
        {
            return _pictureWaterMarkDao.GetSpItemById(itemId);
        }

        /// <summary>
        /// 更新SpItem
        /// </summary>
        public void UpdateSpItem(Sp_item spItem)
        {
            _pictureWaterMarkDao.UpdateSpItem(spItem);
        }


    }
}
