using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 功能描述：商品编码ViewEntity
    /// 创建日期：2013年3月8日
    /// </summary>
    public class CodePaipaiViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 功能描述：编码类型枚举
        /// </summary>
        public enum CodeChangeTypeEnum
        {
            /// <summary>
            /// 修改
            /// </summary>
            Edit,

            /// <summary>
            /// 追加
            /// </summary>
            Add,

            /// <summary>
            /// 查找替换
            /// </summary>
            FindAndReplace,

            /// <summary>
            /// 统一替换
            /// </summary>
            ReplaceAll
        }

        /// <summary>
        /// 功能描述：修改方式 属性
        /// </summary>
        public CodeChangeTypeEnum ChangeType { get; set; }

        /// <summary>
        /// 功能描述： 批量编辑实体 属性
        /// </summary>
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }

        /// <summary>
        /// 功能描述： 商品编码前缀 属性
        /// </summary>
        public string ItemCodePrefix { get; set; }

        /// <summary>
        /// 功能描述： 商品编码后缀 属性
        /// </summary>
        public decimal ItemCodeSuffix { get; set; }

        /// <summary>
        /// 功能描述： 商品编码后缀位数 属性
        /// </summary>
        public decimal ItemCodeSuffixCount { get; set; }

        /// <summary>
        /// 功能描述： 是否编辑规格编码 属性
        /// </summary>
        public bool EditSellProCode { get; set; }

        /// <summary>
        /// 功能描述： 规格编码分隔符 属性
        /// </summary>
        public string SellProCodeSeparator { get; set; }

        /// <summary>
        /// 功能描述： 规格编码后缀 属性
        /// </summary>
        public decimal SellProCodeSuffix { get; set; }

        /// <summary>
        /// 功能描述： 规格编码后缀位数 属性
        /// </summary>
        public decimal SellProCodeSuffixCount { get; set; }

        /// <summary>
        /// 功能描述： 商品编码前缀 属性
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>
        /// 功能描述： 商品编码后缀 属性
        /// </summary>
        public string Suffix { get; set; }

        /// <summary>
        /// 功能描述： 查找文字 属性
        /// </summary>
        public string FindText { get; set; }

        /// <summary>
        /// 功能描述： 替换文字 属性
        /// </summary>
        public string ReplaceText { get; set; }

        /// <summary>
        /// 功能描述： 忽略大小写 属性
        /// </summary>
        public bool IgnoreCase { get; set; }

        /// <summary>
        /// 功能描述： 统一替换编码 属性
        /// </summary>
        public string NewCode { get; set; }
    }
}
