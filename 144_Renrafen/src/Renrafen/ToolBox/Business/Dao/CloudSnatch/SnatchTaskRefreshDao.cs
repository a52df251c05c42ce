/*
 * Keeps local snatch tasks and their items in step while a task is refreshed. GetTaskList yields
 * the user's unfinished tasks. Results are written per item with UpdateItem. GetItemListNoSuc
 * returns the items that still have Downloadnum 0. ChangeTaskToNet or ChangeTaskToLocal moves a
 * task and its undownloaded items between cloud and local snatching. GetItemCount gives the
 * progress numbers, and SetTaskFinish takes a task out of GetTaskList's results. Downloadnum 0
 * marks an item with no result yet. Snatchstate 1 marks it as handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.DataRef.CloudSnatch.Snatch;
using Renrafen.ApiClient.Request.Snatch;
using Renrafen.ApiClient.Response.Snatch;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Business.IDao.CloudSnatch;


namespace Renrafen.ToolBox.Business.Dao.CloudSnatch {
    /// <summary>
    /// CloudTask在计算器上下载后保存下来的信息、结果
    /// </summary>
    class SnatchTaskRefreshDao : Renrafen.ToolBox.Dao.BaseDao, ISnatchTaskRefreshDao, global::App.Contracts.SnatchTasks.ISnatchDao {
        /// <summary>
        /// 获取任务
        /// </summary>
        public IList<DbEntity.Snatch_task> GetTaskList(string userName) {
            // Only tasks with taskFinish 0 are returned. Once SetTaskFinish has written 1, the
            // task no longer appears here.
            IList<DbEntity.Snatch_task> tasks = Session.GetEntityListByWhere<DbEntity.Snatch_task>("taskFinish=0 and username={0}", new object[] { userName },true);
            return tasks;            
        }        

        /// <summary>
        /// 刷新任务后更新task的状态
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="lastDownloadTime"></param>
        public void UpdateTask(int taskId,DateTime lastDownloadTime) {
            // The entity is built with only the key and the fields to change, then written by key.
            DbEntity.Snatch_task mod = new DbEntity.Snatch_task();
            mod.Id = taskId;
            mod.Lastdownloadtime = lastDownloadTime;
            mod.Modifytime = DateTime.Now;
            Session.UpdateByKey<DbEntity.Snatch_task>(mod,taskId);
        }

        /// <summary>
        /// 更新本地数据
        /// </summary>
        /// <param name="taskID"></param>
        /// <param name="itemOnlineKey"></param>
        /// <param name="resultContent"></param>
        public void UpdateItem(int taskID,string itemOnlineKey, string resultContent,int hasOperate) {
            DbEntity.Snatch_item  updateItem = new DbEntity.Snatch_item();
            updateItem.Downloadtime = DateTime.Now;
            // A null or empty result stores Downloadnum 0, which keeps the item in
            // GetItemListNoSuc's list and counts it as failed in GetItemCount.
            if (string.IsNullOrEmpty(resultContent)) {
                updateItem.Downloadnum = 0;
            }
            else {
                updateItem.Downloadnum = 1;
            }
            updateItem.Hasoperate = (int)ItemOperateState.等待检测;
            updateItem.Modifytime = DateTime.Now;
            updateItem.Resultcontent = resultContent;
            updateItem.Snatchstate = 1;
            // This later assignment wins, so the stored Hasoperate is the caller's hasOperate, not
            // ItemOperateState.等待检测.
            updateItem.Hasoperate = hasOperate;
            // The match is on task id plus online key, so every item of that task with that key
            // gets the same result.
            string where = "taskID={0} and itemOnlineKey={1}";
            Session.UpdateByWhere<DbEntity.Snatch_item>(updateItem, where, taskID, itemOnlineKey);           
        }


        /// <summary>
        /// 获取当前未获取到值的所有item
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public IList<DbEntity.Snatch_item> GetItemListNoSuc(int taskId) {
            string where = "taskID={0} and downloadNum=0";
            // Only id, itemOnlineKey, snatchtype, shopnick and istmall are loaded. Other
            // properties of the returned entities are not read from the row.
            return Session.GetEntityListByWhere<DbEntity.Snatch_item>(where,new object[]{taskId},new string[] {"id","itemOnlineKey","snatchtype","shopnick","istmall"},true);
        }

        /// <summary>
        /// 将未采集任务更换为到云端采集
        /// </summary>
        public void ChangeTaskToNet(int taskId,int netTaskId) {
            // Without a positive cloud task id nothing is changed, so the task stays as it was.
            if (netTaskId <= 0) {
                return;
            }
            DbEntity.Snatch_task task = new DbEntity.Snatch_task();
            task.Id = taskId;
            task.Nettaskid = netTaskId;
            task.Fromtype = (int)Tool_snatchTaskFromType.云端采集;
            task.Modifytime = DateTime.Now;
            // FromTypeTrans 1 is set on both cloud and local switches.
            task.FromTypeTrans = 1;
            Session.UpdateByKey<DbEntity.Snatch_task>(task, taskId);
            DbEntity.Snatch_item item = new DbEntity.Snatch_item();
            item.Modifytime = DateTime.Now;
            item.Fromtype = (int)Tool_snatchItemFromType.云端下载;
            item.Modifytime = DateTime.Now;
            item.Snatchstate = 0;
            // Only items with Downloadnum 0 are moved. They are reset to Snatchstate 0, so they
            // count as waiting again. Items that already have a result keep their source and
            // state.
            string where = "taskID={0} and downloadNum=0";
            Session.UpdateByWhere<DbEntity.Snatch_item>(item, where, taskId);
        }

        /// <summary>
        /// 将未采集任务更换为本地采集
        /// </summary>
        public void ChangeTaskToLocal(int taskId) {
            DbEntity.Snatch_task task = new DbEntity.Snatch_task();
            task.Id = taskId;
            // Nettaskid is cleared because the task no longer has a cloud counterpart.
            task.Nettaskid = 0;
            task.Fromtype = (int)Tool_snatchTaskFromType.本地采集;
            task.Modifytime = DateTime.Now;
            task.FromTypeTrans = 1;//用于转换
            Session.UpdateByKey<DbEntity.Snatch_task>(task, taskId);
            DbEntity.Snatch_item item = new DbEntity.Snatch_item();
            item.Modifytime = DateTime.Now;
            item.Fromtype = (int)Tool_snatchItemFromType.客户端采集;
            item.Modifytime = DateTime.Now;
            item.Snatchstate = 0;
            // Only undownloaded items are switched to client snatching and reset to Snatchstate 0.
            // Downloaded items are left unchanged.
            string where = "taskID={0} and downloadNum=0";
            Session.UpdateByWhere<DbEntity.Snatch_item>(item, where, taskId);
        }

        /// <summary>
        /// 设置任务完成
        /// </summary>
        /// <param name="taskId"></param>
        public void SetTaskFinish(int taskId) {
            DbEntity.Snatch_task task = new DbEntity.Snatch_task();
            task.Id = taskId;
            task.Taskfinish = 1;
            task.Modifytime = DateTime.Now;
            Session.UpdateByKey<DbEntity.Snatch_task>(task, taskId);
        }

        /// <summary>
        /// 获取任务的明细数量
        /// </summary>
        public int GetItemCount(int taskId,out int finishCount,out int waitCount,out int failCount) {
            // All rows of the task are read once, and the counts are then taken in memory with
            // DataTable.Select.
            string sql = "select id,taskID,snatchState,downloadnum from snatch_item with(nolock) where taskId=" + taskId;
            DataTable dt= Session.GetDataTable(sql, null);
            int totalCount = dt.Rows.Count;
            DataRow[] finishRows = dt.Select("snatchState=1");
            finishCount = finishRows.Length;
            // Waiting means any snatchState other than 1. Failed is a subset of finished. For
            // example, 10 rows with 7 at snatchState 1, 2 of those with downloadnum 0, give total
            // 10, finished 7, waiting 3 and failed 2.
            waitCount = totalCount - finishCount;
            finishRows = dt.Select("snatchState=1 and downloadnum=0");
            failCount = finishRows.Length;
            return totalCount;
        }


        /// <summary>
        /// 将新增数据插入到本地
        /// </summary>
        public void InsertNewItem(IList<DbEntity.Snatch_item> itemList) {   
            // The whole list goes to the session in one InsertList call.
            itemList = Session.InsertList<DbEntity.Snatch_item>(itemList);
        }

        /// <summary>
        /// 判断本地是否存有item info
        /// </summary>
        /// <returns></returns>
        public bool IsSnatchItem(int taskId) {
            // The count covers the items of the given task with snatchType=0.
            string sql = "select count(*) from snatch_item where snatchType=0 and taskId={0}";
            // Any matching row gives true. A task with no items, or with none of snatchType 0,
            // gives false.
            int num = Session.ExecuteScalarToInt(sql, taskId);
            if (num > 0) {
                return true;
            }
            else {
                return false;
            }
        }
    }
}
