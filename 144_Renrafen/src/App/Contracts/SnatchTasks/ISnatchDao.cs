/*
 * Declares the data-access calls made on snatch tasks and their items, on top of the IDaoBase
 * contract. The task operations take an int id, except GetTaskList, which takes a string.
 */
using Renrafen.ToolBox.Common;

namespace App.Contracts.SnatchTasks
{
    /// <summary>
    /// The contract of SnatchTaskProgressDao, as its callers use it.
    /// </summary>
    internal interface ISnatchDao : Renrafen.ToolBox.Common.IDaoBase
    {
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Snatch_task> GetTaskList(string id);
        void UpdateTask(int id, System.DateTime dt);
        void UpdateItem(int id, string itemId, string result, int hasoperate);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Snatch_item> GetItemListNoSuc(int taskId);
        void ChangeTaskToNet(int id, int netid);
        void ChangeTaskToLocal(int id);
        void SetTaskFinish(int id);
        /// <summary>
        /// One call yields four numbers: the return value plus three counts filled through out
        /// parameters.
        /// </summary>
        int GetItemCount(int id, out int acceptCount, out int unacceptCount, out int falseCount);
        void InsertNewItem(System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Snatch_item> items);
        bool IsSnatchItem(int id);
    }
}
