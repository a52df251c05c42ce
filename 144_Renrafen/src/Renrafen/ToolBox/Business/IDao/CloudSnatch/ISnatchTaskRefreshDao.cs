using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.IDao.CloudSnatch
{
    /// <summary>
    /// Data access that refreshes local batch-listing tasks: it moves a task between local and
    /// network ownership, tracks its download time and completion, and writes per-item results.
    /// </summary>
    interface ISnatchTaskRefreshDao : IDaoBase
    {
        /// <summary>
        /// 修改任务为本地任务
        /// </summary>
        /// <param name="taskId"></param>
        void ChangeTaskToLocal(int taskId);

        /// <summary>
        /// 更改任务为网络任务
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="netTaskId"></param>
        void ChangeTaskToNet(int taskId,int netTaskId);

        /// <summary>
        /// 取得和已登陆用户相关的任务
        /// </summary>
        /// <returns></returns>
        IList<Snatch_task> GetTaskList(string userName);

        /// <summary>
        /// 取得发布失败的一键代发项
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        IList<Snatch_item> GetItemListNoSuc(int taskId);

        /// <summary>
        /// 更新任务
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="lastDownloadTime"></param>
        void UpdateTask(int taskId,DateTime lastDownloadTime);

        /// <summary>
        /// 设置任务已完成
        /// </summary>
        /// <param name="taskId"></param>
        void SetTaskFinish(int taskId);

        /// <summary>
        /// 本地任务中，是否有指定项
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        bool IsSnatchItem(int taskId);
   
        /// <summary>
        /// 获取本地任务的发布信息
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="finishCount"></param>
        /// <param name="waitCount"></param>
        /// <param name="failCount"></param>
        /// <returns></returns>
        int GetItemCount(int taskId, out int finishCount, out int waitCount, out int failCount);

        /// <summary>
        /// 更改项信息
        /// </summary>
        /// <param name="taskID"></param>
        /// <param name="itemOnlineKey"></param>
        /// <param name="resultContent"></param>
        /// <param name="hasOperate"></param>
        void UpdateItem(int taskID, string itemOnlineKey,string resultContent,int hasOperate);

        /// <summary>
        /// 批量插入新的snatch_item
        /// </summary>
        /// <param name="itemList"></param>
        void InsertNewItem(IList<Snatch_item> itemList);
    }
}
