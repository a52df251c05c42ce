/*
 * Carries the data for a batch shop-sort edit: the selected item rows, the shop-sort entries to
 * choose from, and the shop id. All three are plain auto-properties with no checks, so the lists
 * default to null and ShopId defaults to zero until they are set.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 店铺分类批量处理
    /// </summary>
    public class ShopSortTaobaoViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 源数据
        /// </summary>
        public IList<BatchItemViewEntity> SourceViewEntityList
        {
            get;
            set;
        }
        /// <summary>
        /// 系统店铺分类
        /// </summary>
        public IList<Sys_shopSort> SysShopSortList
        {
            get;
            set;
        }
        /// <summary>
        /// 当前店铺编码
        /// </summary>
        public int ShopId
        {
            get;
            set;
        }
    }
}
