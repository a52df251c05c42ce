/*
 * Data access contract for Snatch_task records and their Snatch_item rows. Saving tasks and items
 * returns an int. Items are read and marked by operated state, and tasks are read, cancelled,
 * checked for finish or deleted with their items.
 */
namespace App.SnatchTaskDao
{
    using System.Collections.Generic;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;

    internal interface ISnatchTaskDao : IDaoBase
    {
        IList<Snatch_item> GetItemNoOperate(int p0);
        void SetItemHasOperate(int p0);
        int SaveTask(int p0, int p1, int p2, string p3, int p4, string p5);
        IList<Snatch_task> GetTaskListNeedDelete(string p0, int p1, int p2);
        void DeleteTaskAndItems(int p0);
        int SaveItems(int p0, int p1, int p2, string p3, string p4, int p5, string p6, int p7, int p8, int p9);
        bool GetTaskIsFinish(int p0);
        Snatch_task GetTask(int p0);
        void CancelTask(Snatch_task p0);
        /// <summary>
        /// Returns one int and hands three more back through out parameters.
        /// </summary>
        int GetItemCount(int p0, out int p1, out int p2, out int p3);
    }
}
