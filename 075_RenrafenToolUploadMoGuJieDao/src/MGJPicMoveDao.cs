/*
 * Data access for moving item pictures. It finds items that have transfer records, loads and
 * updates their Sp_pictures rows, and reads or updates the UploadTaskDetail rows tied to an item
 * through the uploadEntityId column. GetSpItemList reads the transfer records, joins their target
 * item ids with GetTargetItemId into a comma list, and loads the matching Sp_item rows with one
 * "in (...)" query. Every method goes through the shared Session and, when it is null, does
 * nothing or returns null or an empty list.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.Dao
{
    /// <summary>
    /// 蘑菇街移图图片处理DAOImpl
    /// </summary>
    public class MGJPicMoveDao : BaseDao, IMGJPicMoveDao
    {
        #region 查询图片最近同步成功的图片
        /// <summary>
        /// 查询源图片
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            // Starting from an empty list means no session or no transfer records give an empty
            // result, not null.
            IList<Sp_item> itemList = new List<Sp_item>();
            DataUtil.Session session = Session;
            if (null != session)
            {
                // "0 = {0}" with 0 is true for every row, so all transfer records are read, for
                // every user, ordered by Integrity.
                IList<Sp_transferRecord> transferList = session.GetEntityListByWhere<Sp_transferRecord>(
            "0 = {0} order by Integrity", 0);
                string itemIds = GetTargetItemId(transferList);
                // An empty id string means there were no transfer records, and the item query is
                // skipped so the clause never becomes "id in()".
                if (!string.IsNullOrEmpty(itemIds))
                {
                    itemList = session.GetEntityListByWhere<Sp_item>("id in("+itemIds+")", null);
                }
            }
            return itemList;
        }
        #endregion

        #region 查询移图类型的图片信息
        /// <summary>
        /// 查询图片信息
        /// </summary>
        /// <returns></returns>
        public IList<Sp_pictures> GetSpPicturesList(int itemId)
        {
            IList<Sp_pictures> picList = null;
            DataUtil.Session session = Session;
            if (null != session)
            {
                // Returns all picture rows of the item, both main and description pictures, or
                // null when Session is null.
                picList = session.GetEntityListByWhere<Sp_pictures>("itemId={0}",itemId);
            }
            return picList; 
        }
        #endregion

        #region 修改图片信息
        /// <summary>
        /// 修改图片信息
        /// </summary>
        /// <returns></returns>
        public void UpdateSppictures(Sp_pictures pictures)
        {
            DataUtil.Session session = Session;
            if (null != session)
            {
                session.UpdateByKey<Sp_pictures>(pictures);
            }
        }
        #endregion

        #region 根据ItemId查询UploadTaskDetail
        public UploadTaskDetail GetUploadTaskDetailByItemId(int itemId)
        {
            UploadTaskDetail uploadTaskDetail = null;
            DataUtil.Session session = Session;
            if (null != session)
            {
                // Only the first detail whose uploadEntityId equals the item id is returned, or
                // null when none matches.
                uploadTaskDetail = session.GetFristEntityByWhere<UploadTaskDetail>(
                        "uploadEntityId={0}", itemId);
            }
            return uploadTaskDetail;
        }
        #endregion

        #region 修改图片信息
        /// <summary>
        /// 修改图片信息
        /// </summary>
        /// <returns></returns>
        public void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail)
        {
            DataUtil.Session session = Session;
            if (null != session)
            {
                session.UpdateByKey<UploadTaskDetail>(uploadTaskDetail);
            }
        }
        #endregion

        #region 根据宝贝ID查询其图片
        /// <summary>
        /// 根据宝贝ID查询其图片
        /// </summary>
        /// <param name="itemIdList">宝贝ID</param>
        /// <returns></returns>
        public IList<Sp_pictures> GetSpPictruesListByItemIds(IList<int> itemIdList)
        {
            // A null session or a null or empty id list returns null. Example: ids 4 and 8 build
            // "4,8,", and TrimEnd leaves "itemId in (4,8)".
            IList<Sp_pictures> picList = null;
            string itemIds = string.Empty;
            DataUtil.Session session = Session;
            if (null != session && null != itemIdList&&itemIdList.Count>0)
            {
                foreach (int itemid in itemIdList)
                {
                    itemIds += itemid + ",";
                }
                itemIds =itemIds.TrimEnd(new char[]{','});
                picList = session.GetEntityListByWhere<Sp_pictures>(
                    "itemId in (" + itemIds + ")", null);
            }
            return picList;
        }
        #endregion

        #region 根据宝贝ID查询已同步UploadTaskDetail表的宝贝信息
        /// <summary>
        /// 根据宝贝ID查询已同步UploadTaskDetail表的宝贝信息
        /// </summary>
        /// <param name="itemIdList">宝贝ID</param>
        /// <returns></returns>
        public IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList)
        {
            IList<UploadTaskDetail> uploadTaskDetailList = new List<UploadTaskDetail>();
            DataUtil.Session session = Session;
            if (session != null)
            {
                UploadTaskDetail uploadTaskDetail = null;
                // One query runs per id; ids without a matching detail are skipped, so the result
                // can be shorter than the input and keeps the input order.
                foreach (int itemId in itemIdList)
                {
                    uploadTaskDetail = new UploadTaskDetail();
                    // The new instance from the line above is always replaced by this result. The
                    // ids are matched against the detail's uploadEntityId column. The
                    // constants 20 and 1 are the sysId and the uploadState value to exclude.
                    uploadTaskDetail = session.GetFristEntityByWhere<UploadTaskDetail>
                    ("renrafenUserName={0} and sysId={1} and uploadState!={2} and uploadEntityId={3}",
                    CurrentLoginUser.UserName, 20, 1, itemId);
                    if (null != uploadTaskDetail)
                    {
                        uploadTaskDetailList.Add(uploadTaskDetail);
                    }
                }
            }
            return uploadTaskDetailList;
        }
        #endregion

        #region 工具类
        #region 获取目标宝贝ID
            /// <summary>
            /// 获取目标宝贝ID
            /// </summary>
            /// <param name="list">宝贝ID集合List</param>        
            /// <returns></returns>
            public string GetTargetItemId(IList<Sp_transferRecord> list)
            {
                // Example: records with Targetitemid 12, 15 and 12 give "12,15,12", duplicates
                // kept; a null or empty list gives an empty string, which GetSpItemList checks
                // before querying.
                string targetItemIds = string.Empty;
                if (null != list && list.Count>0)
                {
                    for (int i=0;i<list.Count;i++)
                    {
                        if (string.IsNullOrEmpty(targetItemIds))
                        {
                            targetItemIds = list[i].Targetitemid.ToString();
                        }
                        else
                        {
                            targetItemIds = targetItemIds + "," + list[i].Targetitemid.ToString();
                        }
                    }
                }
                return targetItemIds;
            }
        #endregion
        #endregion
    }
}
