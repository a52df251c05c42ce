using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 淘宝_宝贝卖点ViewEntity
    /// </summary>
    public class SellPointTaoboViewEntiy : ViewEntityBase
    {
        /// <summary>
        /// 更改卖点类型
        /// </summary>
        public enum ChangeTypeEnum
        {
            /// <summary>
            /// None is 0, the default of an unset ChangeType, so a fresh entity asks for no change.
            /// </summary>
            None = 0,
            Add = 1,
            /// <summary>
            /// FindText and ReplaceText below belong to this mode.
            /// </summary>
            FindAndReplace = 2,
            ReplaceAll = 3
        }

        /// <summary>
        /// 卖点数据源对像集合
        /// </summary>
        public IList<BatchSellPointViewEntity> SourceViewEntityList {get;set;}
        /// <summary>
        /// 卖点更改类型
        /// </summary>
        public ChangeTypeEnum ChangeType { get; set; }
        /// <summary>
        /// 前缀
        /// </summary>
        public string Prefix { get; set; }
        /// <summary>
        /// 后缀
        /// </summary>
        public string Suffix { get; set; }
        /// <summary>
        /// 查找文本
        /// </summary>
        public string FindText { get; set; }
        /// <summary>
        /// 替换文本
        /// </summary>
        public string ReplaceText { get; set; }
        /// <summary>
        /// 卖点
        /// </summary>
        public string NewItemSellPoint { get; set; }
    }
}
