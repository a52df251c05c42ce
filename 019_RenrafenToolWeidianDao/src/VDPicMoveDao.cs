/*
 * Reads and writes the data that moving an item's pictures works with for the logged-in user: the
 * user's items, each item's pictures, the upload task detail rows and a picture cache that links a
 * local file to an uploaded URL. Most methods run one query through the inherited Session and
 * return null, or do nothing, when Session is null. The two cache methods work as a pair.
 * UpdatePicturesCache stores a targetUrl on the row found by localPath. GetPictureCache later
 * returns any row that shares that row's sourceUrl and already has a targetUrl, so a picture
 * uploaded once can be found again.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.Weidian.DbEntity;
using Renrafen.Tool.Weidian.IDao;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.DataUtil;
namespace Renrafen.Tool.Weidian.Dao
{
   public class VDPicMoveDao:BaseDao,IVDPicMoveDao
   {
        #region 得到当前用户的商品列表

        /// <summary>
        /// 得到当前用户的商品列表
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            IList<Sp_item> list = null;
            if(Session!=null)
            {
                // Returns null when Session is null; otherwise only the items of the current login
                // user whose sysId is 18.
                list = Session.GetEntityListByWhere<Sp_item>("renrafenUserName={0}and sysId={1}",CurrentLoginUser.UserName,18);
            }
            return list;
        }
        #endregion
        #region 根据itemId 得到加入队列的时候的图片拼接成的字符串
        /// <summary>
        /// 根据itemId 得到加入队列的时候的图片拼接成的字符串，便于选取相同图片进行图片移动
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<VDSp_pictures> GetSpPicturesList(int itemId)
        {
            IList<VDSp_pictures> list = null;
            if(Session!=null)
            {
                // Returns all picture rows of the item in no set order, or null when Session is
                // null.
                list = Session.GetEntityListByWhere<VDSp_pictures>("itemId={0}", itemId);
            }
            return list;
        }
        #endregion
        #region 更新图片
        /// <summary>
        /// 更新图片
        /// </summary>
        /// <param name="pictures"></param>
        public void UpdateSppictures(VDSp_pictures pictures)
        {
            if (Session != null)
                Session.UpdateByKey<VDSp_pictures>(pictures);
        }
        #endregion

        #region  通过itemId获得uploadTaskDetail

        /// <summary>
        /// 通过itemId获得uploadTaskDetail
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public UploadTaskDetail GetUploadTaskDetailByItemId(int itemId)
        {
            UploadTaskDetail detail = null;
            if (Session != null)
            {
                // Matches uploadEntityId rather than the detail's own id, and takes only the first
                // matching row, so an item with several details yields just one of them.
                detail = Session.GetFristEntityByWhere<UploadTaskDetail>("uploadEntityId={0}", itemId);
            }
            return detail;
        }
        #endregion
        #region 跟新uploadTaskDetail 的状态
        /// <summary>
        /// 跟新uploadTaskDetail 的状态
        /// </summary>
        /// <param name="uploadTaskDetail"></param>
        public void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail)
        {
            if (Session != null)
            {
                // Writes the entity back to its row, matched by its key; nothing happens when
                // Session is null.
                Session.UpdateByKey<UploadTaskDetail>(uploadTaskDetail);
            }
        }
        #endregion

        public IList<VDSp_pictures> GetSpPictruesListByItemIds(IList<int> itemIdList)
        {
            IList<VDSp_pictures> list = null;
            string strItemId = string.Empty;
            // With a null or empty list nothing is queried and null is returned, so the IN clause
            // is never built empty.
            if (Session != null && itemIdList != null && itemIdList.Count > 0)
            {
                foreach (int itemid in itemIdList)
                {
                    // Each id is followed by a comma, and the last comma is trimmed below: ids [4,
                    // 7] give "4,7," then "4,7", which yields the filter itemId in (4,7).
                    strItemId += itemid + ",";
                }
                strItemId = strItemId.TrimEnd(',');
                list = Session.GetEntityListByWhere<VDSp_pictures>("itemId in (" + strItemId + ")");
            }
            return list;
        }

        #region 根据itemId 和state 得到UploadTaskDetail
        /// <summary>
        /// 根据itemId 和state 得到UploadTaskDetail
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList)
        {
            IList<UploadTaskDetail> taskList = new List<UploadTaskDetail>();
            if (Session != null)
            {
                UploadTaskDetail detail = null;
                // Runs one query per id, and itemIdList must not be null once Session is set. Ids
                // are compared to the detail's own id column. Rows of other users, of other sysIds
                // or with uploadState 1 are skipped, so the result can be shorter than the input.
                // It is an empty list, not null, when Session is null.
                foreach (int itemId in itemIdList)
                {
                    detail = new UploadTaskDetail();
                    detail = Session.GetFristEntityByWhere<UploadTaskDetail>("renrafenUserName={0} and sysId={1} and uploadState!={2} and id={3}", 
                       CurrentLoginUser.UserName, 18, 
                        1, itemId);
                    if (detail != null)
                        taskList.Add(detail);
                }
            }
            return taskList;
        }
        #endregion

        #region 得到已经上传过的图片并且已经将内部图片URL更新了
        /// <summary>
        /// 根据localPath 得到Sp_picturesCache中targetUrl的值
        /// 首先根据localPath 在Sp_picturesCache 得到实体 结合sourceUrl得到已经上传的图片cache实体
        /// 没有的话返回null
        /// </summary>
        /// <param name="localPath"></param>
        /// <returns></returns>
        public Sp_picturesCache GetPictureCache(string localPath)
        {
            Sp_picturesCache cacheEntity = null;
            if (!string.IsNullOrEmpty(localPath))
            {
                string sourceUrl = string.Empty;
                // First step: the cache row for this local file supplies the sourceUrl. A missing
                // row or an empty sourceUrl ends the lookup with null.
                Sp_picturesCache localCache = Session.GetFristEntityByWhere<Sp_picturesCache>("localPath={0}", localPath);
                if (localCache!=null&&!string.IsNullOrEmpty(localCache.Sourceurl))
                {
                    sourceUrl = localCache.Sourceurl;
                    // Second step: any cache row with the same sourceUrl and a non-null targetUrl
                    // counts, even one stored for another local path, so the same source picture
                    // is reused.
                    cacheEntity = Session.GetFristEntityByWhere<Sp_picturesCache>("sourceUrl={0} and targetUrl is not null", sourceUrl);
                }
            }
            return cacheEntity;
        }
        #region  更新图片缓存中localpath对应的targetUrl
        /// <summary>
        /// 更新图片缓存中localpath对应的targetUrl
        /// </summary>
        /// <param name="localPath"></param>
        /// <param name="targetUrl"></param>
        public void UpdatePicturesCache(string localPath, string targetUrl)
        {
            // Both values must be non-empty; otherwise nothing is written.
            if (!string.IsNullOrEmpty(localPath) && !string.IsNullOrEmpty(targetUrl))
            {
                Sp_picturesCache localCache = Session.GetFristEntityByWhere<Sp_picturesCache>("localPath={0}", localPath);
                // Rows without a sourceUrl are left unchanged, since GetPictureCache could never
                // reach them through sourceUrl.
                if (localCache != null&&! string.IsNullOrEmpty(localCache.Sourceurl))
                {
                    localCache.Targeturl = targetUrl;
                    // Modifytime is set from the local clock at the moment of the update.
                    localCache.Modifytime = DateTime.Now;
                    Session.UpdateByKey<Sp_picturesCache>(localCache);
                }
            }
        }
        #endregion
        #endregion

   }
}
