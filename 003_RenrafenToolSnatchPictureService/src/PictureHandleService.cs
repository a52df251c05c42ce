/*
 * Exposes item and picture operations by forwarding each call, with its arguments unchanged, to
 * the data-access object supplied at construction and returning its result. Two methods add
 * behaviour of their own. DeleteItem turns any exception into a logged false result.
 * GetItemAllPropertyName answers item id 0 with an empty string without touching the data-access
 * object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.SnatchPicture.IDao;
using Renrafen.Tool.SnatchPicture.IService;
using IServiceBase = Renrafen.ToolBox.Common.IServiceBase;

namespace Renrafen.Tool.SnatchPicture.Service
{
    public  class PictureHandleService : IPictureHandleService, IServiceBase 
    {
        /// <summary>
        /// Assigned only in the constructor and used by every method. A null argument is not
        /// rejected there, so it surfaces as a NullReferenceException on the first call.
        /// </summary>
        private IPictureHandleDao _iPictureHandleDao;
        public PictureHandleService(IPictureHandleDao iPictureHandleDao)
        {
            _iPictureHandleDao = iPictureHandleDao;
        }

        public IList<Sp_item> GetSpitemList()
        {
            return _iPictureHandleDao.GetSpitemList();
        }

        public IList<Sp_newpictures> GetSpnewpictureList(int itemId)
        {
            return _iPictureHandleDao.GetSpnewpictureList(itemId);
        }

        public Sp_item GetSpitem(int itemId)
        {
            return _iPictureHandleDao.GetSpitem(itemId);
        }

        /// <summary>
        /// 查询宝贝
        /// </summary>
        /// <param name="searchName"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSearchList(string searchName)
        {
            return _iPictureHandleDao.GetSearchList(searchName);
        }
        /// <summary>
        /// 删除宝贝
        /// </summary>
        /// <param name="targetItemId"></param>
        /// <returns></returns>
        public bool DeleteItem(int targetItemId)
        {
            // Any exception from the deletion is caught and written to the log, so callers get
            // false instead of an exception. True only means DeleteItems returned without
            // throwing.
            try
            {
                _iPictureHandleDao.DeleteItems(targetItemId);
                return true;
            }
            catch (System.Exception e)
            {
                Log.WriteLog(e);
                return false;
            }
        }


        /// <summary>
        /// 商品的所属属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public string GetItemAllPropertyName(int itemId)
        {
            // Id 0 returns an empty string at once and the data-access object is never queried for
            // it. Every other id, including a negative one, is passed through as given.
            if (itemId==0)
            {
                return "";
            }
            return _iPictureHandleDao.GetItemAllPropertyName(itemId);
        }

        public void UpdateWaitDownloadItem()
        {
            _iPictureHandleDao.UpdateWaitDownloadItem();
        }


        public void UpdateSpitem(Sp_item Spitem)
        {
            _iPictureHandleDao.UpdateSpitem(Spitem);
        }

        /// <summary>
        /// Filters by picture type alone, across all items. The two-argument overload below also
        /// restricts the result to one item.
        /// </summary>
        public IList<Sp_newpictures> GetSpnewpictures(int picType)
        {
            return _iPictureHandleDao.GetSpnewpictures(picType);
        }


        public void InsertSpnewpictures(Sp_newpictures Spnewpictures)
        {
            _iPictureHandleDao.InsertSpnewpictures(Spnewpictures);
        }

        /// <summary>
        /// The whole list goes over in a single call, so an empty or null list is handled, or not,
        /// by the data-access object.
        /// </summary>
        public void DeleteSpnewpictures(IList<Sp_newpictures> SpnewpicturesList)
        {
            _iPictureHandleDao.DeleteSpnewpictures(SpnewpicturesList);
        }

        /// <summary>
        /// 查询指定宝贝、指定类型的图片
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="picType">图片大小类型</param>
        /// <returns></returns>
        public IList<Sp_newpictures> GetSpnewpictures(int itemId, int picType)
        {
            return _iPictureHandleDao.GetSpnewpictures(itemId, picType);
        }
    }
}
