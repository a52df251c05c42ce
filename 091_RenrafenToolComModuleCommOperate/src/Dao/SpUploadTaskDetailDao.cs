/*
 * Stores and removes upload task detail rows. Details are inserted in bulk, read back for a user
 * as a dictionary keyed by shop, upload type and upload entity id, and deleted either for the
 * logged-in user or by an explicit list of ids. A caller can use the dictionary to see which
 * details already exist, then pass the ones to drop into ClearUploadTaskDetailList.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
    public class SpUploadTaskDetailDao : BaseDao, ISpUploadTaskDetailDao
    {
        /// <summary>
        /// This deletes the upload task details of the logged-in user.
        /// </summary>
        public void ClearAll()
        {
            var session = Session;
            try
            {
                session.BeginTransaction();
                // Runs in its own transaction; on failure it rolls back, logs the exception and
                // rethrows it.
                session.DeleteByWhere<Sp_uploadTaskDetail>("renrafenUserName={0}", CurrentLoginUser.UserName);
                session.Commit();
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        #region 接口实现

        /// <summary>
        /// 插入数据列表
        /// </summary>
        /// <param name="list">要插入的对象列表</param>
        public void InsertUploadTaskDetailList(IList<Sp_uploadTaskDetail> list)
        {
            var session = Session;
            // A null or empty list is ignored without touching the database.
            if (list != null && list.Count > 0)
                session.InsertList(list);
        }

        /// <summary>
        /// 获取已存在的任务详细，键为店铺_上传类型_上传实体id
        /// </summary>
        /// <param name="renrafenUserName">用户名</param>
        public Dictionary<string, Sp_uploadTaskDetail> GetExistSp_uploadTaskDetailList(string renrafenUserName)
        {
            var dicList = new Dictionary<string, Sp_uploadTaskDetail>();
            var session = Session;
            IList<Sp_uploadTaskDetail> list = session.GetEntityListByWhere<Sp_uploadTaskDetail>("renrafenUserName={0}", renrafenUserName);
            if (list != null && list.Count > 0)
            {
                string key = string.Empty;
                for (int i = 0; i < list.Count; i++)
                {
                    // Shopid 5, Uploadtype 2 and Uploadentityid 88 give the key "5_2_88". If two
                    // rows share a key, the later one in the list replaces the earlier.
                    key = list[i].Shopid + "_" + list[i].Uploadtype + "_" + list[i].Uploadentityid;
                    dicList[key] = list[i];
                }
            }
            // Never null: an empty dictionary is returned when the user has no details.
            return dicList;
        }

        /// <summary>
        /// 删除任务详细列表
        /// </summary>
        public void ClearUploadTaskDetailList(IList<Sp_uploadTaskDetail> spUploadTaskDetailListNeedDel)
        {
            if (spUploadTaskDetailListNeedDel != null && spUploadTaskDetailListNeedDel.Count > 0)
            {
                var delIdList = string.Empty;
                // Builds a comma-separated id list, so ids 3, 7 and 9 give "3,7,9". All the rows
                // are then removed by one delete, with no transaction and no user-name filter.
                for (int i = 0; i < spUploadTaskDetailListNeedDel.Count; i++)
                {
                    if (string.IsNullOrEmpty(delIdList))
                        delIdList = spUploadTaskDetailListNeedDel[i].Id.ToString();
                    else
                        delIdList = delIdList + "," + spUploadTaskDetailListNeedDel[i].Id;
                }
                if (!string.IsNullOrEmpty(delIdList))
                {
                    var session = Session;
                    session.DeleteByWhere<Sp_uploadTaskDetail>("id in(" + delIdList + ")", null);
                }
            }
        }
        #endregion 接口实现



    }
}
