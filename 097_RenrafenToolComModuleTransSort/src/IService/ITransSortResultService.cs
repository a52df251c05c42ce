/*
 * Service contract behind the result grid: it assigns one sort to a set of items, reads an item's
 * system and shop ids, deletes items and loads result rows.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.TransSort.IService
{
    interface ITransSortResultService : ICommonServiceBase
    {
        Sys_sysSort AssignedItemsSort(IList<int> itemIds, int sysSortId);

        int GetSysIdFromItem(int itemId);
        /// <summary>
        /// 删除转化对象
        /// </summary>
        bool DeleteItem(int itemId);

        IList<AssignSortItemViewEntity> GetItemSortTransResultByIsNoTransEnd();

        IList<AssignSortItemViewEntity> GetItemSortTransResult();


        int GetShopIdFromItem(int p);
    }
}
