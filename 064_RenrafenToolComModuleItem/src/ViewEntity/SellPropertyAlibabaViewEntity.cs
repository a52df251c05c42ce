/*
 * Holds the Alibaba sell-property view data: the sell properties as PropertyItem entries, their
 * values as SellPropertyItem entries, and the system category id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 新增修改销售属性视图实体
    /// </summary>
    public class SellPropertyAlibabaViewEntity:ViewEntityBase
    {
        /// <summary>
        /// 属性集合
        /// </summary>
        public List<PropertyItem> SellPropertyList { get; set; }
        public List<SellPropertyItem> SellPropertyValueList { get; set; }
        /// <summary>
        /// 系统分类Id
        /// </summary>
        public int SysSortId { get; set; }
    }
}
