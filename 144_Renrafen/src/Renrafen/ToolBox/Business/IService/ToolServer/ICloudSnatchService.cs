using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.IService.ToolServer
{
    /// <summary>
    /// Service for batch-listing tasks on the tool server. Submit takes several item keys and
    /// returns an int, and the other members use that int as the task id.
    /// </summary>
    interface ICloudSnatchService : IServiceBase
    {
        /// <summary>
        /// 提交一键代发任务
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="toolCode"></param>
        /// <param name="itemOnlineKeys"></param>
        /// <param name="snatchType"></param>
        /// <param name="shopNick"></param>
        /// <param name="isTmall"></param>
        /// <param name="initialStatus"></param>
        /// <returns></returns>
        int SubmitSnatchTask(int sysId,string toolCode, string[] itemOnlineKeys,
            int snatchType,string shopNick,int isTmall,int initialStatus);

        /// <summary>
        /// 取消一键代发任务
        /// </summary>
        /// <param name="taskId"></param>
        void CancelSnatchTask(int taskId);

        /// <summary>
        /// 检查任务是否已经完成
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="totalCount"></param>
        /// <param name="finishCount"></param>
        /// <param name="remainCount"></param>
        /// <param name="failCount"></param>
        /// <returns></returns>
        bool SnatchTaskIsFinish(int taskId,out int totalCount,out int finishCount,out int remainCount,out int failCount);

        /// <summary>
        /// 取得服务器上指定任务的全部项
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        IList<Snatch_item> GetItemNoOperate(int taskId);

        /// <summary>
        /// 设置项已经上架了
        /// </summary>
        /// <param name="itemId"></param>
        void SetItemHasOperate(int itemId);
    }
}
