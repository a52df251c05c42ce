/*
 * Groups one item's row with its related stored records, such as pictures, content, category and
 * property data, so they travel together as one view object. It derives from ViewEntityBase and
 * adds only auto-properties, with no logic or initializers.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.TransDetail.ViewEntity
{
    public class TransDetailProViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 宝贝
        /// </summary>
        public Sp_item SpItem
        {
            // Single-record properties like this stay null until set, so a caller must check
            // before reading their fields.
            get;
            set;
        }
        /// <summary>
        /// 图片
        /// </summary>
        public IList<Sp_pictures> SpPicturesList
        {
            // Lists are typed as IList, so callers may assign any implementation; an assigned
            // array would throw on Add.
            get;
            set;
        }
        /// <summary>
        /// 图文信息
        /// </summary>
        public Sp_itemContent SpItemContent
        {
            get;
            set;
        }
        /// <summary>
        /// 食品安全
        /// </summary>
        public Sp_foodSecurity SpFoodSecurity
        {
            get;
            set;
        }
        /// <summary>
        /// 标准类目
        /// </summary>
        public Sp_sysSort SpSysSort
        {
            get;
            set;
        }
        /// <summary>
        /// 淘宝分类
        /// </summary>
        public IList<Sp_shopSort> SpShopSortList
        {
            get;
            set;
        }
        /// <summary>
        /// 类目属性
        /// </summary>
        public IList<Sp_property> SpPropertyList
        {
            get;
            set;
        }
        /// <summary>
        /// 基础属性
        /// </summary>
        public IList<Sp_sellProperty> SpSellPropertyList
        {
            get;
            set;
        }
        /// <summary>
        /// 自定义销售属性
        /// </summary>
        public IList<Sp_customProperty> SpCustomPropertyList
        {
            get;
            set;
        }
        /// <summary>
        /// 自定义销售属性值
        /// </summary>
        public IList<Sp_customPropertyValue> SpCustomPropertyValueList
        {
            // Nothing here links these values to SpCustomPropertyList, so matching each value to
            // its property is left to the code that reads them.
            get;
            set;
        }
    }
}
