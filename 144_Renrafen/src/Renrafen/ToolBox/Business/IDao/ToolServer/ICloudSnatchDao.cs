using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.IDao.ToolServer
{
    /// <summary>
    /// Tool-server side task store: it saves tasks and their items, reports completion and counts,
    /// and deletes tasks that no longer belong to this user, tool or platform.
    /// </summary>
    interface ICloudSnatchDao : IDaoBase
    {
        /// <summary>
        /// 根据任务取得未发布成功的宝贝
        /// </summary>
        /// <param name="taskId">服务器端的任务Id</param>
        /// <returns></returns>
        IList<Snatch_item> GetItemNoOperate(int taskId);

        /// <summary>
        /// 设置宝贝已经处理过
        /// </summary>
        /// <param name="itemId"></param>
        void SetItemHasOperate(int itemId);

        /// <summary>
        /// 保存一键代发任务
        /// </summary>
        /// <param name="netTaskId"></param>
        /// <param name="fromType"></param>
        /// <param name="sysId"></param>
        /// <param name="username"></param>
        /// <param name="num"></param>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        int SaveTask(int netTaskId, int fromType, int sysId, string username, int num, string toolCode); 
        
        /// <summary>
        /// 取得应该清空的任务列表
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="remainTaskId"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        IList<Snatch_task> GetTaskListNeedDelete(string toolCode, int remainTaskId, int sysId);

         /// <summary>
        /// 清空非本用户和本工具和本平台的任务
        /// </summary>
        /// <param name="taskId"></param>
        void DeleteTaskAndItems(int taskId);
        
        /// <summary>
        /// 批量插入项
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="fromType"></param>
        /// <param name="sysId"></param>
        /// <param name="userName"></param>
        /// <param name="itemOnlineKey"></param>
        /// <param name="snatchType"></param>
        /// <param name="shopNick"></param>
        /// <param name="isTmall"></param>
        /// <param name="initialStatus"></param>
        /// <param name="totalPage"></param>
        int SaveItems(int taskId, int fromType, int sysId, string userName, string itemOnlineKey, 
            int snatchType, string shopNick, int isTmall, int initialStatus, int totalPage);

        /// <summary>
        /// 检查任务是否已经完成
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        bool GetTaskIsFinish(int taskId);

        /// <summary>
        /// 取得该用户在本地执行的任务
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        Snatch_task GetTask(int taskId);

        /// <summary>
        /// 取消指定任务 更改其数据的状态
        /// </summary>
        /// <param name="task"></param>
        void CancelTask(Snatch_task task);

        /// <summary>
        /// 取得一键代发的剩余项数量
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="finishCount"></param>
        /// <param name="waitCount"></param>
        /// <param name="failCount"></param>
        /// <returns></returns>
        int GetItemCount(int taskId, out int finishCount, out int waitCount, out int failCount);
    }
}
