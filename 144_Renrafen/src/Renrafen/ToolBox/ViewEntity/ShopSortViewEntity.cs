/*
 * Holds one shop sort together with its first-level child sorts for display. The child list exists
 * from construction and grows only by appending.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 店铺类目（含一级子类目）
    /// </summary>
    public class ShopSortViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 类目
        /// </summary>
        public Sys_shopSort ShopSort { get; set; }

        /// <summary>
        /// Never null, because it is created here and has no setter. Null and duplicate children
        /// are not rejected.
        /// </summary>
        private IList<Sys_shopSort> childShopSorts = new List<Sys_shopSort>();

        /// <summary>
        /// 子类目
        /// </summary>
        public IList<Sys_shopSort> ChildShopSorts
        {
            // Returns the live list, so callers can also add to or remove from it directly.
            get { return childShopSorts; }
        }

        /// <summary>
        /// 添加子类目
        /// </summary>
        public void AddChildShopSort(Sys_shopSort childShopSort)
        {
            childShopSorts.Add(childShopSort);
        }
    }
}
