/*
 * Reads and updates snatch tasks and their items while a snatch run is in progress. Each task
 * update builds a new Snatch_task carrying only the id and the fields being changed, then passes
 * it to UpdateByKey. Each item update builds a Snatch_item the same way and applies it to the rows
 * matched by a stored where clause. The two ChangeTask methods move a task between cloud and local
 * collection. Each first rewrites the task's source fields, then resets Snatchstate to 0 and sets
 * a matching Fromtype on the items selected by the same query that GetItemListNoSuc uses.
 * GetItemCount loads rows and counts them in memory.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

using App.Dao.Base;
using App.Contracts.SnatchTasks;
using Renrafen.ToolBox.Business.DataRef.CloudSnatch.Snatch;

namespace App.Dao.SnatchTasks
{
    class SnatchTaskProgressDao : DataAccessBase, ISnatchDao, IDaoBase
    {
        /// <summary>
        /// 获得正在下载的任务
        /// </summary>
        public IList<Snatch_task> GetTaskList(string id)
        {
            string sql = Resources2.StringTable.GetText2(818);
            return this.CreateSession().GetEntityListByWhere<Snatch_task>(sql, new object[] { id }, true);
        }

        /// <summary>
        /// 更新任务
        /// </summary>
        public void UpdateTask(int id, DateTime dt)
        {
            Snatch_task snatch_task = new Snatch_task();
            snatch_task.Id = id;
            // Besides the key, only Lastdownloadtime and Modifytime are set. dt comes from the
            // caller, while Modifytime is the current time.
            snatch_task.Lastdownloadtime = dt;
            snatch_task.Modifytime = DateTime.Now;

            this.CreateSession().UpdateByKey<Snatch_task>(snatch_task, id);
        }

        /// <summary>
        /// 更新任务项
        /// </summary>
        public void UpdateItem(int id, string itemId, string result, int hasoperate)
        {
            Snatch_item snatch_item = new Snatch_item();
            snatch_item.Downloadtime = DateTime.Now;
            // Downloadnum becomes 1 when the result has text and 0 for null or empty.
            if (string.IsNullOrEmpty(result))
            {
                snatch_item.Downloadnum = 0;
            }
            else
            {
                snatch_item.Downloadnum = 1;
            }
            snatch_item.Hasoperate = (int)ItemOperateState.等待检测;
            snatch_item.Modifytime = DateTime.Now;
            snatch_item.Resultcontent = result;
            snatch_item.Snatchstate = 1;
            snatch_item.Hasoperate = hasoperate;


            string sql = Resources2.StringTable.GetText2(880);
            // The where clause is bound to id and itemId in that order, so only the matching item
            // rows are updated.
            this.CreateSession().UpdateByWhere<Snatch_item>(snatch_item, sql, new object[] { id, itemId });
        }

        /// <summary>
        /// 获得本地某个任务未采集成功的来源
        /// </summary>
        public IList<Snatch_item> GetItemListNoSuc(int taskId)
        {
            string sql = Resources2.StringTable.GetText2(948);
            // Along with the query and the task id, five strings from the string table are passed
            // to GetEntityListByWhere.
            return this.CreateSession().GetEntityListByWhere<Snatch_item>(sql, new object[] { taskId }, new string[] { Resources2.StringTable.GetText2(1008), Resources2.StringTable.GetText2(1016), Resources2.StringTable.GetText2(1046), Resources2.StringTable.GetText2(1070), Resources2.StringTable.GetText2(1090) }, true);
        }

        /// <summary>
        /// 切换任务-本地云端相互切换
        /// </summary>
        public void ChangeTaskToNet(int id, int netid)
        {
            // A non-positive cloud task id leaves both the task and its items unchanged.
            if (netid <= 0)
            {
                return;
            }

            Snatch_task snatch_task = new Snatch_task();
            snatch_task.Id = id;
            snatch_task.Nettaskid = netid;
            snatch_task.Fromtype = (int)Tool_snatchTaskFromType.云端采集;
            snatch_task.Modifytime = DateTime.Now;
            // FromTypeTrans is set to 1 on every switch, in either direction.
            snatch_task.FromTypeTrans = 1;


            this.CreateSession().UpdateByKey<Snatch_task>(snatch_task, id);

            Snatch_item snatch_item = new Snatch_item();
            snatch_item.Modifytime = DateTime.Now;
            snatch_item.Fromtype = (int)Tool_snatchItemFromType.云端下载;
            snatch_item.Modifytime = DateTime.Now;
            snatch_item.Snatchstate = 0;

            string sql = Resources2.StringTable.GetText2(948);
            // This reuses the query text of GetItemListNoSuc with the task id, so the reset covers
            // the same set of items that method returns for this task.
            this.CreateSession().UpdateByWhere<Snatch_item>(snatch_item, sql, new object[] { id });
        }

        /// <summary>
        /// 切换任务-本地云端相互切换
        /// </summary>
        public void ChangeTaskToLocal(int id)
        {
            Snatch_task snatch_task = new Snatch_task();
            snatch_task.Id = id;
            // Nettaskid is cleared to 0 so the task no longer points to a cloud task. Unlike
            // ChangeTaskToNet, there is no guard on the input.
            snatch_task.Nettaskid = 0;
            snatch_task.Fromtype = (int)Tool_snatchTaskFromType.本地采集;
            snatch_task.Modifytime = DateTime.Now;
            snatch_task.FromTypeTrans = 1;


            this.CreateSession().UpdateByKey<Snatch_task>(snatch_task, id);

            Snatch_item snatch_item = new Snatch_item();
            snatch_item.Modifytime = DateTime.Now;
            snatch_item.Fromtype = (int)Tool_snatchItemFromType.客户端采集;
            snatch_item.Modifytime = DateTime.Now;
            snatch_item.Snatchstate = 0;

            string sql = Resources2.StringTable.GetText2(948);
            this.CreateSession().UpdateByWhere<Snatch_item>(snatch_item, sql, new object[] { id });
        }


        /// <summary>
        /// 设置任务执行结束
        /// </summary>
        public void SetTaskFinish(int id)
        {
            Snatch_task snatch_task = new Snatch_task();
            snatch_task.Id = id;
            // Taskfinish is set to 1, and no method here sets it back.
            snatch_task.Taskfinish = 1;
            snatch_task.Modifytime = DateTime.Now;

            this.CreateSession().UpdateByKey<Snatch_task>(snatch_task, id);
        }

        /// <summary>
        /// 获得本地的任务项统计
        /// </summary>
        public int GetItemCount(int id, out int acceptCount, out int unacceptCount, out int falseCount)
        {
            // The id is appended directly to the query text rather than passed as a parameter.
            string sql = Resources2.StringTable.GetText2(1108) + id;
            DataTable dt = this.CreateSession().GetDataTable(sql, null);

            int sum = dt.Rows.Count;
            // Counts come from DataTable.Select filters. For example, with 10 rows of which 7
            // match the first filter, acceptCount is 7 and unacceptCount is 10 - 7 = 3. falseCount
            // is counted separately by the second filter and is not subtracted from either. An
            // empty result gives 0 for every count.
            DataRow[] rows = dt.Select(Resources2.StringTable.GetText2(1280));
            acceptCount = rows.Length;
            unacceptCount = sum - acceptCount;
            rows = dt.Select(Resources2.StringTable.GetText2(1310));
            falseCount = rows.Length;

            return sum;
        }

        /// <summary>
        /// 插入新的任务项
        /// </summary>
        public void InsertNewItem(IList<Snatch_item> items)
        {
            // All items are inserted through a single session call.
            items = this.CreateSession().InsertList<Snatch_item>(items);
        }

        /// <summary>
        /// 是否已经采集过数据
        /// </summary>
        public bool IsSnatchItem(int id)
        {
            string sql = Resources2.StringTable.GetText2(1376);
            // Any positive count from the scalar query returns true.
            int count = this.CreateSession().ExecuteScalarToInt(sql);

            if (count > 0)
            {
                return true;
            }

            return false;
        }


    }
}
