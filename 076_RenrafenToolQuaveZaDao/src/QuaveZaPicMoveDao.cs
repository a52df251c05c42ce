/*
 * Loads the logged-in user's items with sysId 22 and their picture rows, and writes back single
 * pictures and upload task details. Each call works on its own new Session from BaseDao.
 * GetSpPictruesListByItemIds fetches the pictures of many items in one query by joining their ids
 * into an in clause.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.DbEntity;
using Renrafen.Tool.QuaveZa.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;

namespace Renrafen.Tool.QuaveZa.Dao
{
    /// <summary>
    /// 图片搬家dao
    /// </summary>
    public class QuaveZaPicMoveDao : BaseDao, IQuaveZaPicMoveDao
    {
        #region IQuaveZaPicMoveDao 成员

        /// <summary>
        /// 获取物品属性列表
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            IList<Sp_item> spItemList = null;
            Session session = this.Session;

            if (session != null)
            {
                // Only the logged-in user's items with sysId 22 are returned.
                spItemList = session.GetEntityListByWhere<Sp_item>("renrafenUserName={0}and sysId={1}",
                    CurrentLoginUser.UserName, 22);
            }
            return spItemList;
        }

        /// <summary>
        /// 获取商品图片根据商品id
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetSpPicturesList(int itemId)
        {
            IList<Sp_pictures> spPicturesList = null;
            Session session = this.Session;

            if (session != null)
            {
                // Unlike the picture queries in the other daos, there is no order by here, so
                // picture order is whatever the database returns.
                spPicturesList = session.GetEntityListByWhere<Sp_pictures>("itemId={0}", itemId);
            }
            return spPicturesList;
        }

        /// <summary>
        /// 更新商品商品图片
        /// </summary>
        /// <param name="pictures"></param>
        public void UpdateSppictures(Sp_pictures pictures)
        {
            Session session = this.Session;
            if (session != null)
            {
                // The row to change is found by the picture entity's key.
                session.UpdateByKey<Sp_pictures>(pictures);
            }
        }

        /// <summary>
        /// 根据商品id获取任务
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public UploadTaskDetail GetUploadTaskDetailByItemId(int itemId)
        {
            UploadTaskDetail uploadTaskDetail = null;
            Session session = this.Session;

            if (session != null)
            {
                // The item id is matched against uploadEntityId, not against the task detail's own
                // id. The first matching detail is returned.
                uploadTaskDetail = session.GetFristEntityByWhere<UploadTaskDetail>("uploadEntityId={0}", itemId);
            }
            return uploadTaskDetail;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="uploadTaskDetail"></param>
        public void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail)
        {
            Session session = this.Session;
            if (session != null)
            {
                session.UpdateByKey<UploadTaskDetail>(uploadTaskDetail);
            }
        }

        /// <summary>
        /// 获取所有商品对应图片
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetSpPictruesListByItemIds(IList<int> itemIdList)
        {
            IList<Sp_pictures> spPicturesList = null;
            string idList = string.Empty;
            Session session = this.Session;

            // A null or empty id list returns null without querying, not an empty list.
            if (session != null && itemIdList != null && itemIdList.Count > 0)
            {
                foreach (int itemId in itemIdList)
                {
                    // For example, [3, 7] builds "3,7," and the trim below turns it into "3,7".
                    idList += itemId + ",";
                }

                idList = idList.TrimEnd(',');

                // The result has no order by, so pictures of different items come back mixed in
                // database order.
                spPicturesList = session.GetEntityListByWhere<Sp_pictures>("itemId in (" + idList + ")");
            }
            return spPicturesList;
        }

        #endregion
    }
}
