/*
 * Keeps a list of Sys_shopSort entries and one selected entry. The constructor starts the list
 * empty and AddSort appends to it. The selected entry is set separately and is not checked against
 * the list.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace Shopping
{
    class ShopSortPanel : Renrafen.ToolBox.Common.ViewEntityBase
    {
        IList<Sys_shopSort> sortItems;
        Sys_shopSort selectedSort;
        public ShopSortPanel()
        {
            sortItems = null;
            sortItems = new List<Sys_shopSort>();
        }

        public Sys_shopSort GetSelectedSort()
        {
            return selectedSort;
        }

        public void SetSelectedSort(Sys_shopSort value)
        {
            selectedSort = value;
        }

        /// <summary>
        /// Returns the list itself, so edits made by the caller change what GetSortCount reports.
        /// </summary>
        public IList<Sys_shopSort> GetSortItems()
        {
            return sortItems;
        }

        public int GetSortCount()
        {
            return sortItems.Count;
        }

        public void AddSort(Sys_shopSort currentEntity)
        {
            // Null entries are dropped, but duplicate entries are still appended.
            if (currentEntity == null) return;
            sortItems.Add(currentEntity);
        }
    }
}
