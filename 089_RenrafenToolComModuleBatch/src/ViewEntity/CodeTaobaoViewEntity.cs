using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// One object carries the settings for all four CodeChangeTypeEnum modes, plus the optional
    /// sellPro code numbering with its own separator, start and digit count.
    /// </summary>
    public class CodeTaobaoViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 编码修改类型
        /// </summary>
        public CodeChangeTypeEnum ChangeType { get; set; }

        /// <summary>
        /// 数据源列表
        /// </summary>
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }

        /// <summary>
        /// 编码前缀
        /// </summary>
        public String ItemCodePrefix { get; set; }

        /// <summary>
        /// 编码后缀起始
        /// </summary>
        public decimal ItemCodeSuffix { get; set; }

        /// <summary>
        /// 编码后缀位数
        /// </summary>
        public decimal ItemCodeSuffixCount { get; set; }

        /// <summary>
        /// sellPro编码修改
        /// </summary>
        public bool EditSellProCode { get; set; }

        /// <summary>
        /// sellPro编码间的分隔符
        /// </summary>
        public string SellProCodeSeparator { get; set; }

        /// <summary>
        /// sellPro编码后缀起始
        /// </summary>
        public decimal SellProCodeSuffix { get; set; }

        /// <summary>
        /// sellPro编码后缀位数
        /// </summary>
        public decimal SellProCodeSuffixCount { get; set; }

        /// <summary>
        /// 前缀
        /// </summary>
        public String Prefix { get; set; }

        /// <summary>
        /// 后缀
        /// </summary>
        public String Suffix { get; set; }

        /// <summary>
        /// 查找的字符串
        /// </summary>
        public String FindText { get; set; }

        /// <summary>
        /// 替换的字符串
        /// </summary>
        public String ReplaceText { get; set; }

        /// <summary>
        /// 忽略大小写
        /// </summary>
        public bool IgnoreCase { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public String NewCode { get; set; }

        /// <summary>
        /// Edit is the first member, so a new instance defaults to ChangeType Edit, unlike
        /// NameViewEntity, whose default is None.
        /// </summary>
        public enum CodeChangeTypeEnum
        {
            Edit,
            Add,
            FindAndReplace,
            ReplaceAll
        }
    }
}
