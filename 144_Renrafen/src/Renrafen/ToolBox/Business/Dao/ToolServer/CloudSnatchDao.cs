/*
 * Stores crawl tasks and their items and tracks their progress, all through the inherited Session.
 * SaveTask creates an unfinished task (Taskfinish 0) and returns its id, and SaveItems then adds
 * item rows under that id with snatch state 0 and download count 0. GetItemCount and
 * GetTaskIsFinish read progress from those two fields. CancelTask closes a task and all of its
 * items at once, and GetItemNoOperate with SetItemHasOperate hand finished items on for
 * processing. GetTaskListNeedDelete picks a tool's old tasks, and DeleteTaskAndItems removes each
 * task's rows from all three tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Business.IDao.ToolServer;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using System.Data;
using Renrafen.ToolBox.Business.DataRef.CloudSnatch.Snatch;

namespace Renrafen.ToolBox.Business.Dao.ToolServer
{
    /// <summary>
    /// 商品采集数据持久层
    /// </summary>
    internal class CloudSnatchDao : Renrafen.ToolBox.Dao.BaseDao, ICloudSnatchDao, global::App.SnatchTaskDao.ISnatchTaskDao
    {
        #region 任务和items
        /// <summary>
        /// 保存任务
        /// </summary>
        /// <param name="netTaskId"></param>
        /// <param name="fromType"></param>
        /// <param name="sysId"></param>
        /// <param name="username"></param>
        /// <param name="num"></param>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public int SaveTask(int netTaskId, int fromType, int sysId, string username, int num, string toolCode)
        {
            Snatch_task t = new Snatch_task();
            t.Createtime = DateTime.Now;
            t.Fromtype = fromType;
            t.Modifytime = DateTime.Now;

            //任务规则
            t.Nettaskid = netTaskId;
            t.Num = num; //采集数量
            t.ToolCode = toolCode;

            t.Sysid = sysId;
            t.Taskfinish = 0; //任务状态：未完成 未结束
            t.Username = username;
            t.Lastdownloadtime = DateTime.Now.AddHours(-1);
            // Insert hands back the stored entity, and its Id is what callers pass as taskId to
            // SaveItems and the other task methods here.
            t = Session.Insert<Snatch_task>(t);
            return t.Id;
        }

        public int SaveItems(int taskId, int fromType, int sysId, string userName, string itemOnlineKey, int snatchType, string shopNick, int isTmall, int initialStatus,int totalPage)
        {
            // A new item starts with Snatchstate 0 and Downloadnum 0, so GetItemCount counts it as
            // waiting until its snatch state becomes 1.
            Snatch_item i = new Snatch_item();
            i.Createtime = DateTime.Now;
            i.Downloadnum = 0;
            i.Fromtype = fromType;
            i.Hasoperate = (int)ItemOperateState.等待检测;
            i.Itemonlinekey = itemOnlineKey;
            i.Modifytime = DateTime.Now;
            i.Resultcontent = string.Empty;
            i.Snatchstate = 0;
            i.Sysid = sysId;
            i.Taskid = taskId;
            i.Username = userName;
            i.SnatchType = snatchType;
            i.ShopNick = shopNick;
            i.IsTmall = isTmall;
            i.InitialStatus = initialStatus;
            i.TotalPage = totalPage;
            i = Session.Insert<Snatch_item>(i);
            return i.Id;
        }
        #endregion

        #region 产品采集任务操作
        /// <summary>
        /// 获取任务是否处于完成状态
        /// </summary>
        /// <param name="taskId">任务Id</param>
        /// <returns></returns>
        public bool GetTaskIsFinish(int taskId)
        {
            // A task that cannot be found is reported as finished, so a caller polling a deleted
            // task gets true rather than waiting forever.
            Snatch_task oldTask = Session.GetEntityByKey<Snatch_task>(taskId, true);
            if (oldTask == null)
            {
                return true;
            }
            // Any nonzero Taskfinish counts as finished, not just 1.
            int taskFinish = oldTask.Taskfinish == 0 ? 0 : 1;
            return taskFinish == 1;
        }

        /// <summary>
        /// 根据任务Id获取该任务对应item数量（直接数据库获取）
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public int GetItemCount(int taskId, out int finishCount, out int waitCount, out int failCount)
        {
            // Loads every item of the task once and derives all counts in memory; with(nolock)
            // lets the read go ahead without waiting on locks held by writers.
            string sql = "select id,taskID,snatchState,downloadnum from snatch_item with(nolock) where taskId=" + taskId;
            DataTable dt = Session.GetDataTable(sql);
            int itemCount = dt.Rows.Count;
            //完成的任务
            DataRow[] drs = dt.Select("snatchState=1");
            finishCount = drs.Length;

            //待采集的任务
            waitCount = itemCount - finishCount;

            //采集失败的任务
            drs = dt.Select("snatchState=1 and downloadnum=0");
            failCount = drs.Length;
            return itemCount;
        }

        /// <summary>
        /// 获取任务
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public Snatch_task GetTask(int taskId)
        {
            return Session.GetEntityByKey<Snatch_task>(taskId, true);
        }

        /// <summary>
        /// 取消任务
        /// </summary>
        /// <param name="task"></param>
        public void CancelTask(Snatch_task task)
        {
            // The task row is updated by key first, then every item of the task is updated by a
            // where clause using this template entity with task.Id filling {0}.
            Session session = this.Session;
            task.Modifytime = DateTime.Now;
            task.Taskfinish = 1;//状态改为完成
            session.UpdateByKey<Snatch_task>(task);
            string sectionWhere = "taskID={0}";
            Snatch_item item = new Snatch_item();
            item.Snatchstate = 1;//状态改为完成
            item.Hasoperate = (int)ItemOperateState.处理中;//禁止其它程序（基础程序）在处理该数据
            // Downloadnum 1 together with snatchState 1 makes GetItemCount report every item of a
            // cancelled task as finished and none as failed.
            item.Downloadnum = 1;
            item.Modifytime = DateTime.Now;
            session.UpdateByWhere<Snatch_item>(item, sectionWhere, task.Id);
            //当任务不是网络端任务 且任务来自淘宝或天猫时 删除本地任务item 
            //如果是基础端的网络任务则会统一删除，如果是云端的任务，因为下面的方法会把状态改为采集完成
            if (task.Nettaskid <= 0 && (task.Fromtype == (int)Tool_snatchTaskFromType.本地采集))
            {
                string sql = "delete from snatch_localItem where fromType=0 and snatchTaskId=" + task.Id;
                session.ExecuteNonQuery(sql);
            }
        }

        /// <summary>
        /// 获取采集完成但未处理的Item列表
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public IList<Snatch_item> GetItemNoOperate(int taskId)
        {
            // Picks items that finished crawling with downloadnum exactly 1 and hasOperate 0;
            // items marked by SetItemHasOperate carry a different state value in hasOperate.
            return Session.GetEntityListByWhere<Snatch_item>
                                                     ("taskID={0} and snatchState=1 and hasOperate=0 and downloadnum=1"
                                                     , new object[] { taskId }, true);
        }

        /// <summary>
        /// 将item设置为已处理
        /// </summary>
        /// <param name="itemId"></param>
        public void SetItemHasOperate(int itemId)
        {
            // Only the id, the new operate state and the modify time are set on this entity before
            // the row is updated by key.
            Snatch_item item = new Snatch_item();
            item.Id = itemId;
            item.Hasoperate = (int)ItemOperateState.处理中;
            item.Modifytime = DateTime.Now;
            Session.UpdateByKey<Snatch_item>(item, itemId);
        }

        /// <summary>
        /// 获取需要删除的任务列表
        /// </summary>
        /// <returns></returns>
        public IList<Snatch_task> GetTaskListNeedDelete(string toolCode, int remainTaskId, int sysId)
        {
            // An empty or null toolCode returns an empty list without querying.
            if (string.IsNullOrEmpty(toolCode))
            {
                return new List<Snatch_task>();
            }
            string sectionWhere = "toolcode={0} and sysId={1}";
            IList<Snatch_task> taskList = Session.GetEntityListByWhere<Snatch_task>(sectionWhere
                                                                   , new object[] { toolCode, sysId });
            if (taskList == null || taskList.Count <= 0)
            {
                return new List<Snatch_task>();
            }
            // Only the first task whose id equals remainTaskId is dropped. For ids [5, 8, 9] with
            // remainTaskId 8 the result is [5, 9]; if remainTaskId matches none, every task of
            // that tool and system is returned.
            for (int i = 0; i < taskList.Count; i++)
            {
                if (taskList[i].Id == remainTaskId)
                {
                    taskList.RemoveAt(i);
                    break;
                }
            }
            return taskList;
        }

        /// <summary>
        /// 删除任务及其子Item
        /// </summary>
        /// <param name="taskId"></param>
        public void DeleteTaskAndItems(int taskId)
        {
            // The task row goes first, then its items, then its local items, each by a separate
            // statement keyed on the task id.
            Session session = Session;
            string sql = "delete from Snatch_task where id=" + taskId;
            session.ExecuteNonQuery(sql);

            sql = "delete from Snatch_item where taskid=" + taskId;
            session.ExecuteNonQuery(sql);

            sql = "delete from Snatch_localitem where snatchtaskid=" + taskId;
            session.ExecuteNonQuery(sql);
        }
        #endregion
    }
}
