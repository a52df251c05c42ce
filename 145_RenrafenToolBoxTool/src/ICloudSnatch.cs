/*
 * Declares a cloud snatch task flow: SubmitSnatchTask returns the int task id that the cancel,
 * progress and item calls take; progress comes as four out counts, and items are marked singly by
 * item id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Snatch tasks run by the maker's cloud service.
    /// </summary>
    public interface ICloudSnatch
    {
        int SubmitSnatchTask(int sysId, string toolCode, string[] itemOnlineKeys, int snatchType, string shopNick, int isTmall);

        void CancelSnatchTask(int taskId);

        bool SnatchTaskIsFinish(int taskId, out int totalCount, out int finishCount, out int remainCount, out int failCount);

        IList<Snatch_item> GetItemNoOperate(int taskId);

        void SetItemHasOperate(int itemId);
    }
}
