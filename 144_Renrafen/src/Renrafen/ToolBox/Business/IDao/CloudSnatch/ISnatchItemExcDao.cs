using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.IDao.CloudSnatch
{
    /// <summary>
    /// Data access used by the task-execution side: it pops pending entries from the local to-do
    /// table and writes each outcome back to the matching item.
    /// </summary>
    interface ISnatchItemExcDao : IDaoBase
    {
        /// <summary>
        /// 删除未完成的一键代发任务
        /// </summary>
        void DeleteTaskNoUse();

        /// <summary>
        /// 从本地待执行表获取一条记录
        /// </summary>
        /// <returns></returns>
        Snatch_localitem GetItem();

        /// <summary>
        /// 根据item id删除本地待执行表的项
        /// </summary>
        /// <param name="localItemId"></param>
        void DeleteLocalItemById(int localItemId);

        /// <summary>
        /// 更新宝贝
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="snatchResult"></param>
        void UpdateMyItem(int itemId, string snatchResult);
    }
}
