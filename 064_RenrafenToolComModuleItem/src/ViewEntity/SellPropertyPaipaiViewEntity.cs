using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 销售属性
    /// </summary>
    public class SellPropertyPaipaiViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 销售属性名称列表
        /// </summary>
        public List<PropertyItem> SellPropertyList { get; set; }

        /// <summary>
        /// 拍拍自定义属性
        /// </summary>
        public string[] CustomPropertyArray { get; set; }

        /// <summary>
        /// 拍拍类目属性
        /// </summary>
        public List<PropertyItem> CustomPropertyValueList { get; set; }

        /// <summary>
        /// 销售属性值，库存价格
        /// </summary>
        public List<SellPropertyItem> SellPropertyValueList { get; set; }

        /// <summary>
        /// 宝贝系统分类Id
        /// </summary>
        public int SysSortId { get; set; }

        /// <summary>
        /// 允许传送的图片属性值
        /// </summary>
        public string AllowPicProName { get; set; }
    }
}
