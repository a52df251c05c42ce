/*
 * Collects the data for the Alibaba item base-info view: the item, its content, the Alibaba item
 * record, pictures, sell properties, the shop sort list and the system category id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 基本信息视图实体
    /// </summary>
    public class BaseInfoAlibabaViewEntity:ViewEntityBase
    {
        public Renrafen.Tool.ComModule.DbEntity.Sp_item Sp_item { get; set; }
        public Renrafen.Tool.ComModule.DbEntity.Sp_itemContent SpItemContent { get; set; }
        public Renrafen.Tool.ComModule.DbEntity.Sp_alibabaItem sp_AlibabaItem { get; set; }
        /// <summary>
        /// One entry per picture, each with its id, key, index and full path.
        /// </summary>
        public List<PictureInfo> PictureInfoList { get; set; }
        public IList<Renrafen.Tool.ComModule.DbEntity.Sp_sellProperty> SpSellProList { get; set; }
        public IList<Renrafen.ToolBox.DbEntity.Sys_shopSort> NewShopSortList { get; set; }

        /// <summary>
        /// 系统分类Id
        /// </summary>
        public int SysSortId { get; set; }
    }
}
