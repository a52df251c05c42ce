/*
 * Implements ICloudSnatch over a SnatchTask.ISnatchTaskService passed to the constructor.
 * Submission is the only method with logic of its own: it derives a propChange flag from
 * snatchType before forwarding. Cancelling, polling progress, reading items not yet operated on
 * and marking an item as operated are passed straight through.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine.Entity;

namespace SnatchTasks
{
    class SnatchTaskService : ICloudSnatch
    {
        private SnatchTask.ISnatchTaskService _snatchTask;
        public SnatchTaskService(SnatchTask.ISnatchTaskService o)
        {
            _snatchTask = null;
            _snatchTask = o;
        }
              

        public int SubmitSnatchTask(int userId, string itemPlatformId, string[] crawlerUrls, int snatchType, string title, int reserveLinksCount)
        {
            // propChange stays 0 only when snatchType is 1; any other value, such as 2 or 0, sends
            // 1 as the extra last argument.
            int propChange = 0;
            if (snatchType != 1)
            {
                propChange = 1;
            }

            return _snatchTask.SubmitSnatchTask(userId, itemPlatformId, crawlerUrls, snatchType, title, reserveLinksCount,propChange);
        }

        public void CancelSnatchTask(int userId)
        {
			_snatchTask.CancelSnatchTask(userId);
        }

        /// <summary>
        /// All four out values are filled by the service call, and its bool result is returned as
        /// is.
        /// </summary>
        public bool SnatchTaskIsFinish(int userId, out int taskId, out int totalCount, out int completeCount, out int snatchStatus)
        {
			return _snatchTask.SnatchTaskIsFinish(userId, out taskId, out totalCount, out completeCount, out snatchStatus);
        }

        public IList<Snatch_item>  GetItemNoOperate(int taskId)
        {
			return _snatchTask.GetItemNoOperate(taskId);
        }

        public void SetItemHasOperate(int itemId)
        {
			_snatchTask.SetItemHasOperate(itemId);
        }


    }
}
