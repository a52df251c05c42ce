/*
 * Reads and updates items and their pictures by forwarding each call unchanged to the data-access
 * object passed to the constructor. No method adds checks, logging or exception handling, so any
 * failure reaches the caller directly.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.SnatchPicture.IDao;
using Renrafen.Tool.SnatchPicture.IService;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Tool;
using IServiceBase = Renrafen.ToolBox.Common.IServiceBase;

namespace Renrafen.Tool.SnatchPicture.Service
{
    public  class PictureWaterMarkService :IPictureWaterMarkService, IServiceBase
    {
        /// <summary>
        /// Assigned only in the constructor. A null value is accepted there and fails on the first
        /// method call.
        /// </summary>
        private IPictureWaterMarkDao _pictureWaterMarkDao;

        public PictureWaterMarkService(IPictureWaterMarkDao  pictureWaterMarkDao)
        {
            _pictureWaterMarkDao = pictureWaterMarkDao;
        }


        /// <summary>
        /// Item id 0 is not special-cased here, unlike GetItemAllPropertyName in
        /// PictureHandleService; every id is passed through as given.
        /// </summary>
        public IList<Sp_newpictures> GetSpPictureList(int itemId)
        {
            return  _pictureWaterMarkDao.GetSpPictureListByItemId(itemId);
        }

        public void UpdateSpPicture(Sp_newpictures ent)
        {
            _pictureWaterMarkDao.UpdateSpPicture(ent);
        }


        public Sp_item GetSpItemById(int itemId)
        {
            return _pictureWaterMarkDao.GetSpItemById(itemId);
        }

        public void UpdateSpItem(Sp_item spItem)
        {
            _pictureWaterMarkDao.UpdateSpItem(spItem);
        }
    }
}
