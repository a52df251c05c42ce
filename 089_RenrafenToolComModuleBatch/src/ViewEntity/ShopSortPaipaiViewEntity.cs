/*
 * Holds the data for a shop-sort batch view: the item entries to show, the system shop sort list
 * to choose from, and the id of the shop.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    public class ShopSortPaipaiViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 商品集合
        /// </summary>
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }

        /// <summary>
        /// 系统商铺分类集合
        /// </summary>
        public IList<Sys_shopSort> SysShopSortList { get; set; }

        /// <summary>
        /// 店铺ID
        /// </summary>
        public int ShopId { get; set; }
    }
}
