/*
 * Declares a service contract over IServiceBase for snatch tasks: submit, cancel, poll progress
 * and work through the resulting items.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
                                                
namespace SnatchTask {
    internal interface ISnatchTaskService : Renrafen.ToolBox.Common.IServiceBase {
        /// <summary>
        /// Returns an int that the cancel, progress and item calls take back as taskId.
        /// </summary>
        int SubmitSnatchTask(int sysId, string shopUrl, string[] itemUrls, int snatchType, string keyword, int pageCount, int maxCount);
        void CancelSnatchTask(int taskId);
        /// <summary>
        /// Returns a bool and reports the total, success, fail and wait counts through four out
        /// parameters.
        /// </summary>
        bool SnatchTaskIsFinish(int taskId, out int totalCount, out int successCount, out int failCount, out int waitCount);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Snatch_item> GetItemNoOperate(int taskId);
        /// <summary>
        /// Marks a single item by its own itemId, not by the taskId.
        /// </summary>
        void SetItemHasOperate(int itemId);
    }
}
