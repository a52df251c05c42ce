using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 销售属性
    /// </summary>
    public class SellPropertyTaobaoViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 销售属性列表
        /// </summary>
        public List<PropertyItem> SellPropertyList { get; set; }

        /// <summary>
        /// 销售属性值，库存价格
        /// </summary>
        public List<SellPropertyItem> SellPropertyValueList { get; set; }

        /// <summary>
        /// 宝贝系统分类Id
        /// </summary>
        public int SysSortId { get; set; }
    }
}
