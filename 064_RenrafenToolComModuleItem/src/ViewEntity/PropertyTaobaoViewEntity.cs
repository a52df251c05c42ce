using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 类目属性
    /// </summary>
    public class PropertyTaobaoViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 类目属性性列表
        /// </summary>
        public List<PropertyItem> PropertyList { get; set; }

        /// <summary>
        /// 宝贝系统分类Id
        /// </summary>
        public int SysSortId { get; set; }
	}
}
