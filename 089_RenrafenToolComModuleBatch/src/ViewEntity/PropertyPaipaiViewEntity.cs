/*
 * Carries the input for a batch property edit: the target item ids and a list of property entries.
 * Each entry pairs a property key and id with parallel name and value lists.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 属性条目批量
    /// </summary>
    public class PropertyPaipaiViewEntity : ViewEntityBase
    {        
        /// <summary>
        /// 商品条目ID list
        /// </summary>
        public IList<int> ItemIdList
        {
            // Null until assigned, because no constructor initializes it.
            get;
            set;
        }

        /// <summary>
        /// 属性集合
        /// </summary>
        public IList<PropertyValuePaipaiViewEntity> PropertyValueList
        {
            // Each entry describes one property to apply to every id in ItemIdList.
            get;
            set;
        }

    }

    /// <summary>
    /// 批量属性
    /// </summary>
    public class PropertyValuePaipaiViewEntity
    {
        /// <summary>
        /// 属性表主键
        /// </summary>
        public int PropertyId
        {
            get;
            set;
        }
        /// <summary>
        /// 属性key
        /// </summary>
        public string PropertyKey
        {
            get;
            set;
        }
        /// <summary>
        /// 内部进项
        /// </summary>
        public int SysId
        {
            get;
            set;
        }
        /// <summary>
        /// 属性List
        /// </summary>
        public IList<string> PropertyNames
        {
            // Nothing here keeps PropertyNames and PropertyValues the same length or pairs their
            // entries by index.
            get;
            set;
        }
        /// <summary>
        /// 属性值List
        /// </summary>
        public IList<string> PropertyValues
        {
            get;
            set;
        }

    }
}
