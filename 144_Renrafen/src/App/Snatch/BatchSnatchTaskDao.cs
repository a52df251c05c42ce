/*
 * Keeps batch snatch tasks and their items through sessions from DataAccessBase. SaveTask inserts
 * a task row and returns its id, which is the taskId that SaveItems and the later lookups, counts,
 * cancels and deletes expect. Cancelling a task sets its finished flag and bulk-updates its items,
 * and GetTaskIsFinish reads that flag back. The SQL and the row filters come from the string
 * table, with ids either appended to the text or passed as positional parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using System.Data;
using App.Dao.Base;
using App.SnatchTaskDao;
using Renrafen.ToolBox.Business.DataRef.CloudSnatch.Snatch;

namespace App.Snatch
{
    using Session = Renrafen.DataUtil.Session;

    /// <summary>
    /// 批量抢单的DAO类
    /// </summary>
    internal class BatchSnatchTaskDao : DataAccessBase, ISnatchTaskDao, IDaoBase
    {
        /// <summary>
        ///  保存蛋蛋批量抢单信息
        /// </summary>
        public int SaveTask(int ddTaskId, int fromType, int sysId, string userName, int num, string toolCode)
        {
            Snatch_task model = new Snatch_task();
            model.Createtime = DateTime.Now;
            model.Fromtype = fromType;
            model.Modifytime = DateTime.Now;
            model.Nettaskid = ddTaskId;
            model.Num = num;
            model.ToolCode = toolCode;
            model.Sysid = sysId;
            // A new task starts unfinished (0). CancelTask sets it to 1, and GetTaskIsFinish
            // treats any nonzero value as finished.
            model.Taskfinish = 0;
            model.Username = userName;
            // The last download time starts one hour before creation, so a task created now
            // records now minus one hour.
            model.Lastdownloadtime = DateTime.Now.AddHours(-1);
            // The Id is read from the entity that Insert returns, and that value is the handle
            // callers pass to SaveItems as taskId.
            model = CreateSession().Insert(model);
            return model.Id;
        }

        /// <summary>
        /// 保存蛋蛋批量抢单信息
        /// </summary>
        public int SaveItems(int taskId, int fromType, int sysId, string userName, string itemOnlineKey, int snatchType, string shopNick,int isTmall,int initialStatus,int totalPage)
        {
            Snatch_item model = new Snatch_item();
            model.Createtime = System.DateTime.Now;
            model.Downloadnum = 0;
            model.Fromtype = fromType;
            // A new item starts in ItemOperateState.等待检测, with zero downloads, snatch state 0 and
            // an empty result content.
            model.Hasoperate = (int)ItemOperateState.等待检测;
            model.Itemonlinekey = itemOnlineKey;
            model.Modifytime = System.DateTime.Now;
            model.Resultcontent = string.Empty;
            model.Snatchstate = 0;
            model.Sysid = sysId;
            model.Taskid = taskId;
            model.Username = userName;
            model.SnatchType = snatchType;
            model.ShopNick = shopNick;
            model.IsTmall = isTmall;
            model.InitialStatus = initialStatus;
            model.TotalPage = totalPage;
            model = CreateSession().Insert(model);
            return model.Id;
        }
        /// <summary>
        /// 判断蛋蛋吧任务是否批量完成
        /// </summary>
        public bool GetTaskIsFinish(int taskId)
        {
            Snatch_task model = CreateSession().GetEntityByKey<Snatch_task>(taskId, true);
            // A task that cannot be found is reported as finished, so callers treat a missing task
            // the same as a completed one.
            if (model == null) { return true; }
            return (model.Taskfinish == 0 ? false : true);
        }
        /// <summary>
        /// 统计蛋蛋的抢宝条数
        /// </summary>
        public int GetItemCount(int taskId, out int successNum, out int errorNum, out int noStartNum)
        {
            // All rows for the task are loaded once and then counted in memory with
            // DataTable.Select, using filter expressions from the string table.
            string sql = Resources2.StringTable.GetText2(1108) + taskId;
            DataTable dt = CreateSession().GetDataTable(sql, null);

            int total = dt.Rows.Count;
            DataRow[] successArray = dt.Select(Resources2.StringTable.GetText2(1280));
            successNum = successArray.Length;

            // errorNum counts every row that the success filter does not match. A row matched by
            // the not-started filter but not by the success filter is therefore counted in both
            // errorNum and noStartNum. Example: 10 rows, 6 successful and 3 not started gives
            // errorNum 4 and noStartNum 3.
            errorNum = total - successNum;

            DataRow[] notStartArray = dt.Select(Resources2.StringTable.GetText2(1310));
            noStartNum = notStartArray.Length;
            return total;
        }

        /// <summary>
        /// 获取批量蛋蛋吧任务
        /// </summary>
        public Snatch_task GetTask(int taskId)
        {
            return CreateSession().GetEntityByKey<Snatch_task>(taskId, true);
        }

        /// <summary>
        /// All steps run on one session, with no transaction opened here. The task row is updated
        /// first, then its items, then an optional extra statement.
        /// </summary>
        public void CancelTask(Snatch_task task)
        {
            Session session = CreateSession();
            task.Modifytime = DateTime.Now;
            task.Taskfinish = 1;
            session.UpdateByKey(task); //因为这样的对象比较简单，为了减少程序的复杂性

            string sql = Resources2.StringTable.GetText2(13064);
            // Snatchstate, Hasoperate and Downloadnum are set to 1 along with the current time.
            // UpdateByWhere applies this entity to the rows matched by the string-table condition,
            // with task.Id as its only parameter.
            Snatch_item item = new Snatch_item() { Snatchstate = 1, Hasoperate = 1, Downloadnum = 1, Modifytime = DateTime.Now }; //因为这样的对象比较简单，为了减少程序的复杂性
            session.UpdateByWhere<Snatch_item>(item, sql, new object[] { task.Id });

            // The extra statement runs only for a task whose Nettaskid is zero or negative and
            // whose Fromtype is 本地采集. For that statement the task id is placed between two
            // string-table fragments.
            if (task.Nettaskid <= 0 && task.Fromtype == (int)Tool_snatchTaskFromType.本地采集)
            {
                sql = Resources2.StringTable.GetText2(13088) + task.Id + Resources2.StringTable.GetText2(1628);
                session.ExecuteNonQuery(sql);
            }
        }

        /// <summary>
        /// 获取任务下已下载的条目已处理信息
        /// </summary>
        public IList<Snatch_item> GetItemNoOperate(int taskId)
        {
            return CreateSession().GetEntityListByWhere<Snatch_item>(Resources2.StringTable.GetText2(13218), new object[] { taskId }, true);
        }

        /// <summary>
        /// 设置任务纪录已处理过不删除
        /// </summary>
        public void SetItemHasOperate(int itemId)
        {
            Snatch_item item = new Snatch_item();
            item.Id = itemId;
            // The update uses a new entity holding only Id, Hasoperate (ItemOperateState.处理中) and
            // Modifytime, instead of loading the item first.
            item.Hasoperate = (int)ItemOperateState.处理中;
            item.Modifytime = DateTime.Now;
            CreateSession().UpdateByKey(item, itemId);
        }

        /// <summary>
        /// 获取要清理的任务
        /// </summary>
        /// <param name="username">用户名</param>
        /// <param name="taskId">任务ID</param>
        /// <param name="cleantime">保留几小时</param>
        /// <returns>清除任务信息的数据</returns>
        public IList<Snatch_task> GetTaskListNeedDelete(string username, int taskId, int cleantime)
        {
            // A null or empty username returns an empty list without running any query.
            if (string.IsNullOrEmpty(username))
            { return new List<Snatch_task>(); }

            string sql = Resources2.StringTable.GetText2(13348);
            IList<Snatch_task> items = CreateSession().GetEntityListByWhere<Snatch_task>(sql, new object[] { username, cleantime });
            if (items == null || items.Count <= 0)
            {
                return new List<Snatch_task>();
            }
            // Only the first entry whose Id equals taskId is removed, which keeps the given task
            // out of the result. If no entry matches, the list is returned unchanged.
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Id == taskId)
                {
                    items.RemoveAt(i); break; //要排除的数
                }
            }
            return items;

        }

        /// <summary>
        /// 删除给定任务及条目
        /// </summary>
        public void DeleteTaskAndItems(int taskId)
        {
            // Three string-table statements, each with the task id appended, run in order on one
            // session. No transaction is opened here, so statements that already ran stay in
            // effect if a later one throws.
            Session session = CreateSession();
            string sql = Resources2.StringTable.GetText2(13404) + taskId;
            session.ExecuteNonQuery(sql);
            sql = Resources2.StringTable.GetText2(13474) + taskId;
            session.ExecuteNonQuery(sql);

            sql = Resources2.StringTable.GetText2(13552) + taskId;
            session.ExecuteNonQuery(sql);

        }
    }
}
