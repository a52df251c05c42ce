/*
 * Reads and updates upload task rows and item rows through the shared database session. Each task
 * query is scoped to the logged-in user's name and built as a where clause with numbered
 * placeholders, whose values come from a matching parms array. Search text is escaped with
 * DbUtil.OerateSpecialChar and spliced into a like pattern. Task list queries end in CheckList,
 * which turns a null result into an empty list, and item id strings pass through ToSafeIdList
 * before being placed in an in clause.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class UploadDao : CommonBaseDao, IUploadDao
    {
        /// <summary>
        /// 获取上传任务列表，根据shopId和name搜索
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="searchName"></param>
        /// <returns></returns>
        IList<Sp_uploadTaskDetail> GetUploadTaskDetailsForShopIdAndName(int shopId, string searchName)
        {
            var renrafenUserName = CurrentLoginUser.UserName;
            var where = "Sszgusername={0} ";
            object[] parms = new object[] { renrafenUserName };
            // A shopId of 0 means no shop filter. Otherwise the parms array is rebuilt so that
            // index 1 exists for the added placeholder; for example, shopId 5 adds shopId={1} with
            // parms [user, 5].
            if (shopId != 0)
            {
                where += " and shopId={1} ";
                parms = new object[] { renrafenUserName, shopId };
            }
            // A null or empty searchName adds no name filter; otherwise the escaped text may
            // appear anywhere in uploadEntityName.
            if (!string.IsNullOrEmpty(searchName))
            {
                where += "  and uploadEntityName like '%" + DbUtil.OerateSpecialChar(searchName) + "%'";
            }
            return CheckList(where, parms);
        }

        /// <summary>
        /// 获取上传任务列表，根据shopId,状态，和名称搜索
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="uploadState"></param>
        /// <param name="searchName"></param>
        /// <returns></returns>
        IList<Sp_uploadTaskDetail> GetUploadTaskDetailsByUploadState(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName)
        {
            // This has the same shape as the shop-and-name query, but uploadState is stored as its
            // enum's integer value at placeholder 1. The optional shopId therefore moves to
            // placeholder 2.
            var where = "Sszgusername={0} and uploadState={1} ";
            object[] parms = new object[] { CurrentLoginUser.UserName, (int)uploadState };
            if (shopId != 0)
            {
                where += " and shopId={2} ";
                parms = new object[] { CurrentLoginUser.UserName, (int)uploadState, shopId };
            }
            if (!string.IsNullOrEmpty(searchName))
            {
                where += " and uploadEntityName like '%" + DbUtil.OerateSpecialChar(searchName) + "%'";
            }
            return CheckList(where, parms);
        }

        /// <summary>
        /// 根据指定参数获取上传任务列表
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="uploadState"></param>
        /// <param name="searchName"></param>
        /// <returns></returns>
        public IList<Sp_uploadTaskDetail> GetUploadTaskDetails(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName)
        {
            // All routes to the query that has no uploadState condition; any other value filters
            // on its integer.
            if (uploadState == Sp_uploadTaskDetail.UploadStateEnum.All)
            {
                return GetUploadTaskDetailsForShopIdAndName(shopId, searchName);
            }
            return GetUploadTaskDetailsByUploadState(shopId, uploadState, searchName);
        }

        public IList<Sp_uploadTaskDetail> GetAllUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName)
        {
            var renrafenUserName = CurrentLoginUser.UserName;
            // searchName is always added to the like pattern here. An empty string yields '%%',
            // which matches any non-null name.
            var where = "Sszgusername={0} and uploadState={1} and uploadEntityName like '%" + DbUtil.OerateSpecialChar(searchName) + "%'";
            object[] parms = new object[] { renrafenUserName, (int)uploadState };
            return CheckList(where, parms);
        }

        /// <summary>
        /// Shared tail for the task list queries: it runs the where clause with its parms and never
        /// hands back null, so callers can iterate the result without a check.
        /// </summary>
        IList<Sp_uploadTaskDetail> CheckList(string whereSql, object[] parms)
        {
            var s_session = Session;
            IList<Sp_uploadTaskDetail> list = s_session.GetEntityListByWhere<Sp_uploadTaskDetail>(whereSql, parms);

            if (list == null)
            {
                list = new List<Sp_uploadTaskDetail>();
            }
            return list;
        }

        /// <summary>
        /// 获取上传任务明细数(与传入状态对等的明细数)
        /// </summary>
        /// <param name="uploadState"></param>
        /// <returns></returns>
        public int GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum uploadState)
        {
            var session = this.Session;
            var renrafenUserName = CurrentLoginUser.UserName;
            // This count filters on renrafenUserName while the list queries filter on
            // Sszgusername, so the two columns must hold the same user for the counts to match the
            // lists.
            var whereSql = "renrafenUserName={0} ";
            var parms = new object[] { renrafenUserName };
            // All leaves the state condition out, so every task row for the user is counted.
            if (uploadState != Sp_uploadTaskDetail.UploadStateEnum.All)
            {
                whereSql += "  and uploadState={1}";
                parms = new object[] { renrafenUserName, (int)uploadState };
            }
            return session.GetCount<Sp_uploadTaskDetail>(whereSql, parms);
        }

        /// <summary>
        /// 更改上传任务(只更改上传状态)
        /// </summary>
        /// <param name="uploadTaskDetail"></param>
        public void UpdateUploadTaskDetail(Sp_uploadTaskDetail uploadTaskDetail)
        {
            var session = this.Session;
            // An Id of 0 is skipped silently because there is no key to update by; otherwise the
            // entity is updated through its Id.
            if (uploadTaskDetail.Id != 0)
            {
                session.UpdateByKey<Sp_uploadTaskDetail>(uploadTaskDetail, uploadTaskDetail.Id);
            }
        }

        /// <summary>
        /// 获取上传任务列表，根据上传状态和修改类型
        /// </summary>
        /// <param name="uploadState"></param>
        /// <param name="uploadType"></param>
        /// <returns></returns>
        public IList<Sp_uploadTaskDetail> GetUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum uploadState, int uploadType, string searchName)
        {
            var renrafenUserName = CurrentLoginUser.UserName;
            // This overload filters on state, uploadType and name, but not on shop.
            var where = "Sszgusername={0} and uploadState={1} and uploadType={2} and uploadEntityName like '%" + DbUtil.OerateSpecialChar(searchName) + "%'";
            object[] parms = new object[] { renrafenUserName, (int)uploadState, uploadType };
            return CheckList(where, parms);
        }

        /// <summary>
        /// 重新开始任务
        /// </summary>
        public void RestartTask()
        {
            // The new entity's state 0 and empty failure message are written to every row of the
            // current user whose uploadState is 2. Those tasks go back to state 0 with their
            // messages cleared.
            var updateTaskEntity = new Sp_uploadTaskDetail();
            updateTaskEntity.Uploadfailmsg = string.Empty;
            updateTaskEntity.Uploadstate = 0;
            var session = this.Session;
            session.UpdateByWhere(updateTaskEntity, "uploadState = {0} and Sszgusername={1}",
                2, CurrentLoginUser.UserName);
        }
        /// <summary>
        /// 更新上传任务错误日志
        /// </summary>
        /// <param name="uploadTaskId"></param>
        /// <param name="uploadMsg"></param>
        public void UpdateUploadTaskMsg(int uploadTaskId, string uploadMsg)
        {
            // The record is built from just the task id and the message, then handed to
            // UpdateByKey, which finds the row through that Id.
            var uploadRecord = new Sp_uploadTaskDetail();
            uploadRecord.Id = uploadTaskId;
            uploadRecord.Uploadfailmsg = uploadMsg;
            var session = Session;
            session.UpdateByKey(uploadRecord);
        }

        /// <summary>
        /// 获取传建款式的数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sp_item GetItem(int id)
        {
            var s_session = Session;
            return s_session.GetEntityByKey<Sp_item>(id);
        }

        /// <summary>
        /// 根据前台勾选的商品id集合获取要上传的商品
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemListByIdList(string itemIds)
        {
            IList<Sp_item> result;
            // The raw id string never reaches SQL directly: ToSafeIdList keeps only parsable
            // integers, so no parameter array is needed.
            var sql = "id in(" + ToSafeIdList(itemIds) + ")";
            result = Session.GetEntityListByWhere<Sp_item>(sql, null);
            return result;
        }

        /// <summary>
        /// 根据前台勾选的商品id和指定字段数组获取商品
        /// 调用该方法，Sp_item实体上的字段属性只有那些指定字段才有值，其他字段没值
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemListByIdList(string itemIds, string[] fileds)
        {
            // A null or empty field list returns null rather than an empty list, so callers must
            // check for null.
            if (fileds == null || fileds.Length <= 0)
            {
                return null;
            }
            var sql = "id in(" + ToSafeIdList(itemIds) + ")";
            return Session.GetEntityListByWhere<Sp_item>(sql, null, fileds);
        }

        /// <summary>
        /// 只保留逗号分隔的整数id
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        static string ToSafeIdList(string itemIds)
        {
            if (string.IsNullOrEmpty(itemIds))
            {
                return string.Empty;
            }
            var ids = new List<string>();
            // Each comma-separated part is trimmed and kept only if int.TryParse accepts it, then
            // rewritten from the parsed value. For example, " 3, x,007" becomes "3,7": x is
            // dropped and 007 is normalised.
            foreach (var part in itemIds.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            return string.Join(",", ids.ToArray());
        }
    }
}
